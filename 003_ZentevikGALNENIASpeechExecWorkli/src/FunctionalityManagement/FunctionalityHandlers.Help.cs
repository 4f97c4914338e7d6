/*
 * Answers the Help commands. Each handler writes a trace entry, then either opens the help through
 * Help.I or builds a plain text and shows it in FrmTextViewer, owned by the form currently on top.
 * The texts are lines joined with Environment.NewLine. The about box, the legal text and the
 * system check take their version from this assembly, so all three report the same number. The
 * licence window and the system check catch any exception and show it through ErrorHelper; the
 * other handlers let exceptions reach their caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SpExec.Common.Environment;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpeechExec.Core.WinAPI;
using Zentevik.GALNENIA.SpeechExec.AudioManager;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.SR;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The Help menu and F1: the help, the about box, the licence, privacy and legal information
    /// and the system check.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        private static string ProgramVersion
        {
            get { return typeof(FunctionalityHandlers).Assembly.GetName().Version.ToString(); }
        }

        internal static void showHelpContents()
        {
            Trace.LogEnter("FunctionalityHandlers", "showHelpContents");
            // The help opens at its contents, with the main worklist window as owner, whichever
            // window is in front.
            Help.I.ShowContents(WLMainForm);
        }

        /// <summary>
        /// The help topic of the window in front (the worklist's when it is in front).
        /// </summary>
        internal static void showF1HelpForActiveWindow()
        {
            Trace.LogEnter("FunctionalityHandlers", "showF1HelpForActiveWindow");

            // Only windows that derive from FrmBase know their own help topic. Any other top form
            // gives null through the as-cast and falls back to the help contents, as does having
            // no top form at all.
            FrmBase form = FormManager.I.TopMostForm as FrmBase;
            if (form != null)
                form.ShowHelp();
            else
                Help.I.ShowContents(WLMainForm);
        }

        internal static void showAboutBox()
        {
            Trace.LogEnter("FunctionalityHandlers", "showAboutBox");

            // The licence line shows LicensingSettings.StoredLicensingMode as it is stored;
            // nothing here checks the licence again.
            FrmTextViewer.show(DialogOwner, "About", string.Join(Environment.NewLine,
                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                "Version " + ProgramVersion,
                "Edition: " + ApplicationInfo.I.Level,
                "Licence: " + LicensingSettings.StoredLicensingMode,
                "User: " + UserSettController.QuickAccess.User_DisplayedName));
        }

        internal static void showLicenseInfo()
        {
            Trace.LogEnter("FunctionalityHandlers", "showLicenseInfo");

            try
            {
                // A failure while the licence window opens becomes an error message instead of
                // escaping the menu command.
                LicenseInfoManager.I.ShowLicenseInfo(DialogOwner);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// What the program sends out: the update check and the usage data of finished
        /// dictations.
        /// </summary>
        internal static void ShowUpdateConsentAndPrivacyDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowUpdateConsentAndPrivacyDialog");

            // Fixed text. The empty strings in the list become blank lines between the paragraphs.
            FrmTextViewer.show(DialogOwner, "Updates and privacy", string.Join(Environment.NewLine,
                "Updates: at each start the program asks the update service whether a newer version of the program, " +
                "or of the connected dictation device's firmware, is available. It sends the version it has.",
                "",
                "Usage data: when a dictation is finished, the program sends its file format, its length, whether it " +
                "is encrypted and the speech recognition edition and version in use to the usage data service.",
                "",
                "The program sends no sound, no texts and no names of dictations. Dictations stay in your folders, or " +
                "in your cloud account when you use the cloud service."));
        }

        internal static void ShowEULA()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowEULA");

            // The first line repeats the title and version from the about box, so both windows
            // name the same build.
            FrmTextViewer.show(DialogOwner, "Legal information", string.Join(Environment.NewLine,
                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC + ", version " + ProgramVersion,
                "",
                "The program is licensed, not sold. It may be used only with a valid licence (Help, Licensing) and " +
                "only within the terms of that licence. It may not be copied, passed on, changed or taken apart " +
                "except as the law allows.",
                "",
                "The program is provided as it is, without any warranty, as far as the law allows."));
        }

        /// <summary>
        /// Checks what the worklist needs: the program, licence and system, the working folders and
        /// the worklist's folders, the devices, speech recognition, delivery and the cloud.
        /// </summary>
        internal static void showSystemInfoDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showSystemInfoDialog");

            try
            {
                // Lines are gathered in order and joined once at the end. Each empty string makes
                // a blank line between the program, folder and device groups.
                List<string> lines = new List<string>();
                lines.Add("Program: " + WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC + " " + ProgramVersion + ", edition " + ApplicationInfo.I.Level);
                lines.Add("Licence: " + LicensingSettings.StoredLicensingMode);
                // The system and the process are asked separately because a 32-bit process can run
                // on a 64-bit system, and the two lines can differ.
                lines.Add("Operating system: " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? ", 64-bit" : ", 32-bit"));
                lines.Add("Runtime: " + Environment.Version + (Environment.Is64BitProcess ? ", 64-bit process" : ", 32-bit process"));
                // Adds "(remote session)" only when the Windows API helper reports that the
                // program runs under Terminal Services.
                lines.Add("User: " + Environment.UserName + " on " + Environment.MachineName +
                    (ObjectFactory.GetInstance<WinApiFunctionality>().IsRunningInTerminalServices ? " (remote session)" : ""));
                lines.Add("");
                // The three working folders come first, each judged by folderCheck.
                lines.Add(folderCheck("Temporary folder", UserSettController.QuickAccess.USER_TEMP_PATH));
                lines.Add(folderCheck("Local work folder", UserSettController.QuickAccess.USER_LOCALWORK_PATH));
                lines.Add(folderCheck("Backup folder", UserSettController.QuickAccess.USER_BACKUP_PATH));
                // Every configured folder is listed, hidden ones included. Hidden ones get
                // "(hidden)" after their name, so a hidden folder that is missing still shows up
                // in the report.
                foreach (FolderItem folder in UserSettController.I.getFolderItems())
                    lines.Add(folderCheck(folder.DisplayName + (folder.Visible ? "" : " (hidden)"), folder.Path));
                lines.Add("");
                // The device counts are taken at the moment of the check; a device connected later
                // only appears in a new check.
                lines.Add("SpeechMike, foot control and headset devices connected: " + SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Any));
                lines.Add("Pocket dictation devices connected: " + SpeechMike2ConfigHelper.I.NumberOfDPMs);
                lines.Add("Speech recognition: " + (SRController.I.IsAnySREnabled ? "installed" : "not installed"));
                // Reports whether the delivery subsystem is present, not whether a delivery is
                // running.
                lines.Add("Delivery: " + (DeliveryController.IsDeliverySubsystemAvailable ? "available" : "not available"));
                // The cloud line prints the client state's text form.
                lines.Add("Cloud: " + ObjectFactory.GetInstance<ClientStateController>().ClientState);

                FrmTextViewer.show(DialogOwner, "System check", string.Join(Environment.NewLine, lines));
            }
            catch (Exception ex)
            {
                // Any probe above that throws, such as a device count, drops the whole report and
                // shows the error instead.
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Turns one folder into a report line with three states: a null or empty path gives "not
        /// set", an existing directory gives "OK", and anything else gives "missing".
        /// </summary>
        private static string folderCheck(string sName, string sPath)
        {
            string sState = string.IsNullOrEmpty(sPath) ? "not set" : Directory.Exists(sPath) ? "OK" : "missing";
            // For example, ("Backup folder", "D:\Backup") with no such directory gives "Backup
            // folder: D:\Backup - missing". A null path gives "Backup folder:  - not set", because
            // concatenation prints null as nothing.
            return sName + ": " + sPath + " - " + sState;
        }
    }
}
