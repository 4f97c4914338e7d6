using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;
using Zentevik.GALNENIA.SpeechExec.Recorder.Types;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The player/recorder: opens a dictation's sound in the player window (modal) as the simple
    /// player, the player of a transcription or the recorder, raises Finish/Suspend/Close (which
    /// handlers may veto) and the properties button, and returns how the session ended.
    /// </summary>
    internal partial class PlayRecController
    {
        private static PlayRecController s_instance;
        private FrmPlayer m_window;
        private bool m_bCloseAccepted;

        internal static PlayRecController I
        {
            get
            {
                if (s_instance == null)
                    s_instance = new PlayRecController();
                return s_instance;
            }
        }

        /// <summary>Closes the player and drops the instance (at shutdown).</summary>
        internal static void deinitialize()
        {
            Trace.LogEnter("PlayRecController", "deinitialize");
            if (s_instance == null)
                return;
            if (s_instance.m_window != null)
                s_instance.m_window.Close();
            s_instance.Dictation.Close();
            s_instance = null;
        }

        internal readonly SpeechExecDictation Dictation = new SpeechExecDictation();

        internal event PlayRecCancelEventHandler CloseClicked;
        internal event PlayRecCancelEventHandler FinishClicked;
        internal event PlayRecCancelEventHandler SuspendClicked;
        /// <summary>The properties button; e is an EventArg&lt;bool&gt; whose Value a handler sets false to abort.</summary>
        internal event EventHandler DictPropertyClicked;

        internal HotkeySettingItem[] Hotkeys { get; private set; } = new HotkeySettingItem[0];
        internal enUIMode UIMode { get; private set; } = enUIMode.Standard;
        /// <summary>The dictation device's buttons go to the player.</summary>
        internal bool DeviceControlActive { get; private set; }

        internal bool IsFileOpen
        {
            get { return Dictation.IsOpen; }
        }

        internal bool IsPlayerVisible
        {
            get { return m_window != null && m_window.Visible; }
        }

        internal bool IsSimplePlayer
        {
            get { return Dictation.SimplePlayer; }
        }

        internal string OpenedFileName
        {
            get { return Dictation.IsOpen ? Dictation.FileName : ""; }
        }

        /// <summary>The user's hotkeys; a hotkey whose setting ID names a player command (Play, Stop, Rewind, Record) runs it.</summary>
        internal void UpdateHotkeys(HotkeySettingItem[] hotkeys)
        {
            Hotkeys = hotkeys ?? new HotkeySettingItem[0];
        }

        /// <summary>
        /// True when property changes made in the player are invalid, which vetoes Finish/Suspend.
        /// The player edits no properties itself (the properties dialog saves them), so there are none.
        /// </summary>
        internal bool ValidateDictationPropertyChanges()
        {
            return false;
        }

        internal void activateDeviceControl()
        {
            DeviceControlActive = true;
        }

        /// <summary>The player stops at the end of the sound.</summary>
        internal void registerEventHandlers()
        {
            Dictation.Stopped -= onDictationStopped;
            Dictation.Stopped += onDictationStopped;
        }

        private void onDictationStopped(object sender, EventArgs e)
        {
            if (m_window != null && m_window.IsHandleCreated)
                m_window.BeginInvoke(new Action(m_window.RefreshState));
        }

        internal void showAsStandardWindow()
        {
            UIMode = enUIMode.Standard;
            if (m_window != null) m_window.ApplyMode();
        }

        internal void showAsCompactWindow()
        {
            UIMode = enUIMode.Compact;
            if (m_window != null) m_window.ApplyMode();
        }

        /// <summary>Repairs the sound file of a recording cut off by a crash.</summary>
        internal void recoverFile(string sSoundFile)
        {
            Trace.LogEnter("PlayRecController", "recoverFile", "{0}", sSoundFile);
            SpeechExecDictation.RepairSoundFile(sSoundFile);
        }

        internal void openSimplePlayer(PlayRecStartingInfo info)
        {
            Trace.LogEnter("PlayRecController", "openSimplePlayer", "{0}", info.DictationFileSpec);
            run(info, true, false);
        }

        internal PlayRecResult playFileVisible(PlayRecStartingInfo info)
        {
            Trace.LogEnter("PlayRecController", "playFileVisible", "{0}", info.DictationFileSpec);
            return run(info, false, false);
        }

        internal PlayRecResult recordFile(PlayRecStartingInfo info)
        {
            Trace.LogEnter("PlayRecController", "recordFile", "{0}", info.DictationFileSpec);
            return run(info, false, true);
        }

        private PlayRecResult run(PlayRecStartingInfo info, bool bSimplePlayer, bool bRecord)
        {
            PlayRecResult result = new PlayRecResult();
            result.Recording = bRecord;
            result.DSSPassword = info.DSSPassword ?? "";
            if (DictContWrapper.DictFileMan.IsFileDSSEncrypted(info.DictationFileSpec))
            {
                while (!DictContWrapper.DictFileMan.CheckPassword(info.DictationFileSpec, result.DSSPassword))
                {
                    result.DSSPassword = FrmTextInput.Ask("Password", "Password of " + Path.GetFileName(info.DictationFileSpec) + ":", "", true);
                    if (result.DSSPassword == null)
                    {
                        result.PasswordCanceled = true;
                        return result;
                    }
                }
            }
            string sExchangeFile = info.CreateDataExchangeFileAtStart ? writeDataExchangeFile(info) : null;
            try
            {
                Dictation.SimplePlayer = bSimplePlayer;
                Dictation.Open(info.DictationFileSpec, bSimplePlayer);
                if (info.UseStartingFilePosition)
                    Dictation.Position = info.StartingFilePosition;
                registerEventHandlers();
                m_bCloseAccepted = false;
                using (m_window = new FrmPlayer(this, info, bRecord))
                {
                    m_window.TopMost = UserSettController.QuickAccess.PR_PlayerAlwaysOnTop;
                    m_window.ShowDialog();
                }
                Dictation.Stop();
                result.FilePositionWhenStopped = Dictation.Position;
            }
            finally
            {
                m_window = null;
                Dictation.Close();
                if (sExchangeFile != null)
                    try { File.Delete(sExchangeFile); } catch (IOException) { }
            }
            return result;
        }

        /// <summary>Where other programs find which dictation is open.</summary>
        internal static string DataExchangeFileSpec
        {
            get { return Path.Combine(Path.GetTempPath(), "SpeechExec", "DataExchange.xml"); }
        }

        private static string writeDataExchangeFile(PlayRecStartingInfo info)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DataExchangeFileSpec));
            new XElement("DataExchange",
                new XElement("DictationFileSpec", info.DictationFileSpec),
                new XElement("OriginalDictationFileSpec", info.OriginalDictationFileSpec),
                new XElement("WorkflowStep", info.WorkflowStep.ToString())).Save(DataExchangeFileSpec);
            return DataExchangeFileSpec;
        }

        /// <summary>Called by the window for Finish, Suspend and Close; returns true when the window may close.</summary>
        internal bool OnWorkflowButton(PlayRecCancelEventHandler handlers)
        {
            if (IsRecordingSpecialInstruction)
                ToggleSpecialInstruction();
            else
                Stop();
            PlayRecCancelEventArgs e = new PlayRecCancelEventArgs(Dictation);
            if (handlers != null)
                handlers(e);
            m_bCloseAccepted = !e.Cancel;
            return m_bCloseAccepted;
        }

        internal bool OnFinish() { return OnWorkflowButton(FinishClicked); }
        internal bool OnSuspend() { return OnWorkflowButton(SuspendClicked); }
        internal bool OnClose() { return m_bCloseAccepted || OnWorkflowButton(CloseClicked); }

        internal void OnProperties()
        {
            Stop();
            if (DictPropertyClicked != null)
                DictPropertyClicked(this, new EventArg<bool>(true));
        }

        /// <summary>Runs the function a hotkey is set for (the hotkey's setting ID is the function's ID); true when the key has one.</summary>
        internal bool OnKey(Keys key)
        {
            HotkeySettingItem item = Hotkeys.FirstOrDefault(h => h.Hotkey == key);
            if (item == null)
                return false;
            FunctionalityController.executeFunctionality(item.ID);
            return true;
        }
    }
}
