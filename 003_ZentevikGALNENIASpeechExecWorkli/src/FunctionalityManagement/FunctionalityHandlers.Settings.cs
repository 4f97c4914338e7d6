using System;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The Settings menu: general settings, the system's sound devices, the worklist's folders,
    /// and the foot control and SpeechMike configuration wizards.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>
        /// The general settings; the toolbar follows the button text setting at once.
        /// </summary>
        internal static void showGeneralSettingsDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showGeneralSettingsDialog");

            try
            {
                using (FrmGeneralSettings frm = new FrmGeneralSettings())
                {
                    if (frm.ShowDialog(DialogOwner) == DialogResult.OK)
                        WorklistMainClass.I.MainToolbarVM.IsToolbarButtonTextVisible = UserSettController.QuickAccess.WL_ToolbarDisplayToolbarItemText;
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// The system's sound and audio devices (control panel).
        /// </summary>
        internal static void showSoundsAndAudioDevicesDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showSoundsAndAudioDevicesDialog");

            try
            {
                ObjectFactory.GetInstance<ProcessHelper>().Start("mmsys.cpl");
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// The worklist's folders: their names, paths, visibility in the tree and whether the list
        /// shows their sub-folders' dictations.
        /// </summary>
        internal static void showFolderSettings()
        {
            Trace.LogEnter("FunctionalityHandlers", "showFolderSettings");

            try
            {
                using (FrmFolderSettings frm = new FrmFolderSettings())
                {
                    if (frm.ShowDialog(DialogOwner) == DialogResult.OK)
                        refreshDictationList();
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void ShowFootControlSettings()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowFootControlSettings");
            showDeviceWizard(SpeechMikeDeviceType.FootControl);
        }

        internal static void ShowSpeechMikeSettings()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowSpeechMikeSettings");
            showDeviceWizard(SpeechMikeDeviceType.SpeechMike);
        }

        /// <summary>
        /// The device configuration wizard for the connected device of the type.
        /// </summary>
        private static void showDeviceWizard(SpeechMikeDeviceType deviceType)
        {
            try
            {
                new DCWizard().ShowWizard(DialogOwner, deviceType, false);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
    }
}
