/*
 * Shows the user's general settings as text boxes, a minutes box and check boxes, and writes back
 * those the user may change. Two static tables pair each setting ID with its label. The
 * constructor walks both tables, reads each item from UserSettController, and keeps the created
 * control in a dictionary keyed by that ID; saveSettings walks the same dictionaries back. A
 * locked item gets a disabled control, and saveSettings treats a disabled control as a setting to
 * leave alone. All values are set first and the settings are saved once at the end.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The general settings of the worklist (Settings, General): the user's name, working
    /// folders, automatic receiving, start and close behaviour, toolbar texts, player and
    /// dictation handling. A setting locked by the administrator is shown but cannot be changed.
    /// OK stores the settings and saves them once.
    /// </summary>
    internal partial class FrmGeneralSettings : Form
    {
        /// <summary>
        /// Text settings, shown as label and text box pairs in this order; an entry added here gets
        /// its row and its save through the loops without other changes.
        /// </summary>
        private static readonly KeyValuePair<SettingID, string>[] s_textSettings =
        {
            new KeyValuePair<SettingID, string>(SettingIDs.User_DisplayedName, "Displayed user name"),
            new KeyValuePair<SettingID, string>(SettingIDs.User_TempPath, "Folder for temporary files"),
            new KeyValuePair<SettingID, string>(SettingIDs.User_LocalWorkPath, "Local work folder"),
            new KeyValuePair<SettingID, string>(SettingIDs.User_BackupPath, "Backup folder"),
        };

        /// <summary>
        /// Boolean settings, shown as check boxes in this order; each ID here is read with
        /// getBoolItem and written with setBoolItemValue.
        /// </summary>
        private static readonly KeyValuePair<SettingID, string>[] s_flagSettings =
        {
            new KeyValuePair<SettingID, string>(SettingIDs.WL_AutoSendEnabled, "Receive automatically"),
            new KeyValuePair<SettingID, string>(SettingIDs.WL_StartupHiddenMode, "Start hidden in the notification area"),
            new KeyValuePair<SettingID, string>(SettingIDs.WL_StartupNewUserWizard, "Show the new user wizard at the next start"),
            new KeyValuePair<SettingID, string>(SettingIDs.WL_CloseAppWhenClickingX, "Close the program with the window's close button"),
            new KeyValuePair<SettingID, string>(SettingIDs.WL_ToolbarDisplayToolbarItemText, "Show the texts of the toolbar buttons"),
            new KeyValuePair<SettingID, string>(SettingIDs.WL_AutoResolveFilenameConflicts, "Give a dictation a new name when its name is taken"),
            new KeyValuePair<SettingID, string>(SettingIDs.PR_PlayerAlwaysOnTop, "Keep the player on top of other windows"),
            new KeyValuePair<SettingID, string>(SettingIDs.PR_UseTempPathForDictationEnabled, "Work on a copy in the temporary folder while a dictation is open"),
            new KeyValuePair<SettingID, string>(SettingIDs.Dict_MoveSuspDictToDictSuspFolder, "Move suspended dictations to the suspended folder"),
            new KeyValuePair<SettingID, string>(SettingIDs.Dict_BackupWhenDictFinished, "Back up finished dictations to the backup folder"),
            new KeyValuePair<SettingID, string>(SettingIDs.Notif_NotificationDisabled, "Do not notify about new dictations"),
        };

        /// <summary>
        /// Keyed by setting ID, so each control is written back to the item it was read from; an ID
        /// listed twice in the tables would make Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<SettingID, TextBox> m_texts = new Dictionary<SettingID, TextBox>();
        private readonly Dictionary<SettingID, CheckBox> m_flags = new Dictionary<SettingID, CheckBox>();
        /// <summary>
        /// The box accepts 1 to 1440 minutes.
        /// </summary>
        private readonly NumericUpDown m_autoSendMinutes = new NumericUpDown { Minimum = 1, Maximum = 1440, Width = 80 };

        internal FrmGeneralSettings()
        {
            Text = "General settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            foreach (KeyValuePair<SettingID, string> setting in s_textSettings)
            {
                // The item's Locked flag becomes the box's Enabled state, which saveSettings later
                // checks.
                StringSettingItem item = UserSettController.I.getStringItem(setting.Key);
                TextBox text = new TextBox { Width = 320, Text = item.Value, Enabled = !item.Locked };
                m_texts.Add(setting.Key, text);
                table.Controls.Add(new Label { Text = setting.Value + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(text);
            }

            IntSettingItem autoSendMinutes = UserSettController.I.getIntItem(SettingIDs.WL_AutoSendMinutes);
            // The stored value is clamped into the box's range before assigning, because
            // NumericUpDown.Value throws when given a value out of range. Example: a stored 0
            // shows as 1 and 2000 shows as 1440; if the box is enabled, the shown value is what OK
            // writes back.
            m_autoSendMinutes.Value = System.Math.Max(m_autoSendMinutes.Minimum, System.Math.Min(m_autoSendMinutes.Maximum, autoSendMinutes.IntValue));
            m_autoSendMinutes.Enabled = !autoSendMinutes.Locked;
            table.Controls.Add(new Label { Text = "Receive every (minutes):", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(m_autoSendMinutes);

            foreach (KeyValuePair<SettingID, string> setting in s_flagSettings)
            {
                BoolSettingItem item = UserSettController.I.getBoolItem(setting.Key);
                CheckBox check = new CheckBox { Text = setting.Value, AutoSize = true, Checked = item.BoolValue, Enabled = !item.Locked };
                m_flags.Add(setting.Key, check);
                table.Controls.Add(check);
                // Spanning both columns puts each check box on a row of its own.
                table.SetColumnSpan(check, 2);
            }

            // OK carries DialogResult.OK, so the dialog closes after the Click handler returns;
            // saveSettings has no check that could keep it open.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => saveSettings();
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, 2);

            Controls.Add(table);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Stores the values shown (the locked settings stay as they are) and saves once.
        /// </summary>
        private void saveSettings()
        {
            foreach (KeyValuePair<SettingID, TextBox> text in m_texts)
            {
                // A disabled box belongs to a locked item and is not written.
                if (text.Value.Enabled)
                    UserSettController.I.setStringItemValue(text.Key, text.Value.Text.Trim(), false);
            }
            if (m_autoSendMinutes.Enabled)
                UserSettController.I.setIntItemValue(SettingIDs.WL_AutoSendMinutes, (int)m_autoSendMinutes.Value, false);
            foreach (KeyValuePair<SettingID, CheckBox> flag in m_flags)
            {
                if (flag.Value.Enabled)
                    UserSettController.I.setBoolItemValue(flag.Key, flag.Value.Checked, false, false);
            }
            // One save after all the items have been set.
            UserSettController.I.save();
        }
    }
}
