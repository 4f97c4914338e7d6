/*
 * Builds the dialog in code from a DictPropUIController. For each of the controller's
 * VisibleProperties it adds a label and an editor chosen by the property's type, filled with the
 * dictation's current value. Only the editors of editable properties go into m_editors, keyed by
 * property ID, and EnteredValues reads them back as typed values. OK and Cancel both pass the
 * pressed button and these values to the controller. The dialog closes only when the controller
 * returns true, so the controller decides whether it stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictPropUI;
using Zentevik.GALNENIA.SpeechExec.PropertyControls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The dictation properties dialog: one row per property, an editor for those the user may
    /// change (mandatory ones marked with *), the others as text.
    /// </summary>
    internal partial class FrmDictProperties : Form
    {
        private readonly DictPropUIController m_controller;
        /// <summary>
        /// Keys are property IDs. Dictionary.Add throws if two visible properties share an ID.
        /// </summary>
        private readonly Dictionary<string, Control> m_editors = new Dictionary<string, Control>();

        internal FrmDictProperties(DictPropUIController controller, IDictationProperty dict)
        {
            m_controller = controller;
            // The title shows the sound file's name, without its folder, derived from the
            // dictation's XML file name.
            Text = "Dictation properties - " + System.IO.Path.GetFileName(DictationProperty.GetSoundFileName(dict.XMLFileName));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // With two columns, the table fills its cells row by row: each label goes left and its
            // editor right. The help text and the buttons span both columns.
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            if (controller.ShowWelcomeHelp)
            {
                Label help = new Label { Text = "Check the properties of the dictation and fill in the ones marked with *.", AutoSize = true, MaximumSize = new Size(420, 0) };
                table.Controls.Add(help);
                table.SetColumnSpan(help, 2);
            }
            foreach (IDictationPropertyInformation info in controller.VisibleProperties)
            {
                object value = null;
                // value starts null and is filled by reference with the property's current value.
                dict.GetCustomProperty(info.PropertyIdentifier, ref value);
                table.Controls.Add(new Label { Text = info.DisplayName + (controller.IsMandatory(info) ? " *" : "") + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                Control editor = createEditor(info, value, controller.IsEditable(info));
                editor.Width = 260;
                editor.Name = info.PropertyIdentifier;
                table.Controls.Add(editor);
                // Read-only properties are shown but kept out of m_editors, so EnteredValues never
                // returns them.
                if (controller.IsEditable(info))
                    m_editors.Add(info.PropertyIdentifier, editor);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            // DialogResult None keeps Cancel from closing the dialog by itself. Cancel, and Esc
            // through CancelButton, go through close like OK, so the controller decides.
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.None };
            Button btnOK = new Button { Text = controller.OKButtonCaption ?? "OK" };
            LinkLabel lnkOrder = new LinkLabel { Text = "Properties shown...", AutoSize = true, Anchor = AnchorStyles.Left };
            btnOK.Click += (s, e) => close(enDictPropDialogPressedButtonEnum.OK);
            btnCancel.Click += (s, e) => close(enDictPropDialogPressedButtonEnum.CANCEL);
            // The link hands the editing of which properties are shown, and their order, to the
            // controller. This dialog stays open.
            lnkOrder.LinkClicked += (s, e) => m_controller.OnEditVisibilityAndOrder();
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, lnkOrder });
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private static Control createEditor(IDictationPropertyInformation info, object value, bool bEditable)
        {
            // A property the user may not change is shown as formatted text in a read-only box,
            // whatever its type.
            if (!bEditable)
                return new TextBox { Text = PropertyCollectionValueFormatter.I.Format(info, value), ReadOnly = true };
            switch (info.Type)
            {
                case enBasicTypes.eBool:
                    return new CheckBox { Checked = Convert.ToBoolean(value) };
                case enBasicTypes.eShort:
                    // The list holds the IEnumDescription objects, shown by Text and preselected
                    // by matching Value. With no match nothing is selected, and EnteredValues then
                    // leaves the property out.
                    ComboBox cbEnum = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
                    cbEnum.Items.AddRange(info.EnumValues.Cast<object>().ToArray());
                    cbEnum.SelectedItem = info.EnumValues.FirstOrDefault(ed => ed.Value == Convert.ToInt32(value));
                    return cbEnum;
                case enBasicTypes.eLong:
                    // A null value converts to 0 through Convert.ToInt32, within the int range the
                    // box allows.
                    return new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Value = Convert.ToInt32(value) };
                case enBasicTypes.eDateTime:
                    // A null value converts to DateTime.MinValue, which lies below the picker's
                    // minimum, so the picker shows the current time instead.
                    return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Value = Convert.ToDateTime(value) < DateTimePicker.MinimumDateTime ? DateTime.Now : Convert.ToDateTime(value) };
                default:
                    if (info.StringSimpleEdit == enStringEditTypes.Combobox)
                    {
                        // The editable DropDown offers the enum identifiers but accepts any text.
                        // Because only DropDownList combos are read as enum values, EnteredValues
                        // returns this box's Text.
                        ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                        cb.Items.AddRange(info.EnumValues.Select(ed => (object)ed.Identifier).ToArray());
                        cb.Text = Convert.ToString(value);
                        return cb;
                    }
                    return new TextBox { Text = Convert.ToString(value) };
            }
        }

        /// <summary>The values now in the editors, by property ID.</summary>
        internal Dictionary<string, object> EnteredValues
        {
            get
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (KeyValuePair<string, Control> kv in m_editors)
                {
                    Control c = kv.Value;
                    // The editor's type decides the value's type: CheckBox gives bool,
                    // NumericUpDown an int cast from its decimal, DateTimePicker a DateTime, a
                    // DropDownList combo the selected enum Value, and anything else its Text
                    // string.
                    if (c is CheckBox) values[kv.Key] = ((CheckBox)c).Checked;
                    else if (c is NumericUpDown) values[kv.Key] = (int)((NumericUpDown)c).Value;
                    else if (c is DateTimePicker) values[kv.Key] = ((DateTimePicker)c).Value;
                    else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        IEnumDescription ed = ((ComboBox)c).SelectedItem as IEnumDescription;
                        if (ed != null) values[kv.Key] = ed.Value;
                    }
                    else values[kv.Key] = c.Text;
                }
                return values;
            }
        }

        private void close(enDictPropDialogPressedButtonEnum button)
        {
            // Setting DialogResult closes the modal dialog: OK gives OK and Cancel gives Cancel.
            // When the controller returns false, the dialog stays open with the entered values.
            if (m_controller.OnButtonPressed(button, EnteredValues))
                DialogResult = button == enDictPropDialogPressedButtonEnum.OK ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
