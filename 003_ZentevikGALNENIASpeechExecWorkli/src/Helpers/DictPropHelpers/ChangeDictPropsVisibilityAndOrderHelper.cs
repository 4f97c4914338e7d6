using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.DictPropHelpers
{
    /// <summary>
    /// Lets the user choose, from the dictation properties dialog, which properties it shows and
    /// in what order: a list of all properties, checked when shown, moved with Up and Down. OK
    /// stores the order and the unchecked ones in the user's settings, which the dialog reads
    /// each time it opens.
    /// </summary>
    internal sealed partial class ChangeDictPropsVisibilityAndOrderHelper
    {
        internal static ChangeDictPropsVisibilityAndOrderHelper I { get; } = new ChangeDictPropsVisibilityAndOrderHelper();

        /// <summary>
        /// Handles the request of the properties dialog's controller (the sender), starting from
        /// the properties it hides and its order.
        /// </summary>
        internal void OnEditDictationPropertiesVisibilityAndOrder(object sender, EventArgs e)
        {
            Trace.LogEnter("ChangeDictPropsVisibilityAndOrderHelper", "OnEditDictationPropertiesVisibilityAndOrder");

            DictPropUIController controller = (DictPropUIController)sender;
            string[] hidden = controller.HiddenPropertyIDs ?? new string[0];
            string[] order = controller.PropertiesOrder ?? new string[0];

            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "DisplayName" };
            foreach (IDictationPropertyInformation info in DictContWrapper.AllDictPropInfos
                .Where(i => i.PropertyIdentifier != "AttachedDocuments")
                .OrderBy(i => DictPropUIController.orderIndex(order, i)))
            {
                list.Items.Add(info, !hidden.Contains(info.PropertyIdentifier, StringComparer.OrdinalIgnoreCase));
            }

            using (Form frm = new Form { Text = "Properties shown", ClientSize = new Size(360, 320), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                Button btnUp = new Button { Text = "Up" };
                Button btnDown = new Button { Text = "Down" };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                btnUp.Click += (s, a) => FrmColumnSettings.moveSelected(list, -1);
                btnDown.Click += (s, a) => FrmColumnSettings.moveSelected(list, 1);
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnDown, btnUp });
                frm.Controls.AddRange(new Control[] { list, buttons });
                frm.AcceptButton = btnOK;
                frm.CancelButton = btnCancel;

                if (frm.ShowDialog(FormManager.I.TopMostForm) != DialogResult.OK)
                    return;

                IDictationPropertyInformation[] infos = list.Items.Cast<IDictationPropertyInformation>().ToArray();
                UserSettController.I.setStringItemValue(SettingIDs.Dict_DictPropsOrder, string.Join(";", infos.Select(i => i.PropertyIdentifier)), false);
                UserSettController.I.setStringItemValue(SettingIDs.Dict_HiddenDictPropIDs,
                    string.Join(";", infos.Where(i => !list.CheckedItems.Contains(i)).Select(i => i.PropertyIdentifier)), true);
            }
        }
    }
}
