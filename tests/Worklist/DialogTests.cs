// Tests of the worklist's dialogs that hold a rule (part 003, with its dialogs in 000): the name
// the new-user wizard stores, the exit question that answers itself, and the choice of the
// dictation properties shown and their order.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NewUserWizard;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.DictPropHelpers;
using static Tests.Workflow.WorklistTestFolders;

namespace Tests.Worklist
{
    /// <summary>
    /// In the UserSettings collection, with the other tests that replace UserSettController.I.
    /// </summary>
    [Collection("UserSettings")]
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// The folder is not created here; the settings file path points into it, and a missing
        /// folder on delete throws DirectoryNotFoundException, an IOException, which Dispose
        /// ignores.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "dialogtests-" + Guid.NewGuid().ToString("N"));

        public DialogTests()
        {
            // Each test starts from settings that nothing has written yet.
            UserSettController.Initialize(SettingsFile);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private string SettingsFile => Path.Combine(m_dir, "UserSettings.xml");

        [Fact]
        public void NewUserWizard_StoresTheWindowsUserNameOrTheUsersOwn()
        {
            using (FrmNewUserWizard form = new FrmNewUserWizard())
            {
                // The wizard control is found on the form by its control name.
                NewUserWizard wizard = (NewUserWizard)form.Controls["newUserWizard"];
                form.SettingsObject = UserSettController.I.SettingsObject;
                // With no name of the user's own stored, the wizard starts on the Windows user
                // name choice.
                Assert.False(wizard.UseCustomUserNameRadioButtonChecked);
                wizard.ShowNextPage();
                Assert.True(wizard.IsUserNamePage);
                // ApplyChanges must save to the file, since the settings are read again from it
                // before the check.
                wizard.ApplyChanges();
                UserSettController.Initialize(SettingsFile);
                Assert.Equal(Environment.UserName, UserSettController.QuickAccess.User_DisplayedName);

                // A name of the user's own is shown as such and kept.
                UserSettController.I.setStringItemValue(SettingIDs.User_DisplayedName, "Dr. Miller", false);
                // Assigning the settings object again makes the wizard reload from it and show the
                // stored name as one of the user's own.
                form.SettingsObject = UserSettController.I.SettingsObject;
                Assert.True(wizard.UseCustomUserNameRadioButtonChecked);
                Assert.Equal("Dr. Miller", wizard.UserNameText);
            }
        }

        [Fact]
        public void AskQuestion_AnswersWithTheDefaultWhenTheSecondsRunOut()
        {
            // A one-second timeout with Yes as the default: the dialog closes by itself and
            // returns Yes without any input.
            Assert.Equal(DialogResult.Yes, FrmAskQuestion.showDialog("Exit", "Exit now?", SystemIcons.Warning, 1, DialogResult.Yes, "{0}"));
        }

        [Fact]
        public void DictPropsVisibilityAndOrder_OKStoresTheOrderAndTheUncheckedProperties()
        {
            // The controller starts with Comment hidden and Author, then Worktype, first in the
            // order.
            DictPropUIController controller = new DictPropUIController { HiddenPropertyIDs = new[] { "Comment" }, PropertiesOrder = new[] { "Author", "Worktype" } };
            string[] shown = null;
            // The user moves the second property up, unchecks it and clicks OK.
            answerDialogs<Form>(() => ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder(controller, EventArgs.Empty), form =>
            {
                CheckedListBox list = form.Controls.OfType<CheckedListBox>().First();
                // Records the first three entries as shown, each unchecked one with a trailing
                // minus, before anything is changed.
                shown = list.Items.Cast<IDictationPropertyInformation>().Take(3).Select(i => i.PropertyIdentifier + (list.GetItemChecked(list.Items.IndexOf(i)) ? "" : "-")).ToArray();
                list.SelectedIndex = 1;
                // The Up button is looked up by its text in the form's flow panels; if it is not
                // found the click is skipped and the order check below fails.
                form.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).FirstOrDefault(b => b.Text == "Up")?.PerformClick();
                // After the move Worktype is at index 0, so unchecking index 0 hides Worktype.
                list.SetItemChecked(0, false);
                form.AcceptButton.PerformClick();
            });

            // Comment was listed third and unchecked because it was in HiddenPropertyIDs.
            Assert.Equal(new[] { "Author", "Worktype", "Comment-" }, shown);
            UserSettController.Initialize(SettingsFile);
            // Read back from the file: OK saved Worktype before Author, and the hidden list holds
            // the newly unchecked Worktype and Comment, which stayed unchecked.
            Assert.Equal(new[] { "Worktype", "Author", "Comment" }, UserSettController.QuickAccess.Dict_DictPropsOrder.Take(3));
            Assert.Equal(new[] { "Worktype", "Comment" }, UserSettController.QuickAccess.Dict_HiddenDictPropIDs);
        }
    }
}
