using System;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Plays the dictation selected in the worklist without opening the player; the play/stop
    /// function toggles it. The toolbar's play/stop button is checked while it plays.
    /// </summary>
    internal static partial class PlayStopToggleHelper
    {
        private static readonly object s_lock = new object();
        private static SpeechExecDictation s_player;

        internal static bool IsPlaying
        {
            get
            {
                lock (s_lock)
                {
                    return s_player != null && s_player.IsPlaying;
                }
            }
        }

        /// <summary>
        /// Stops the playback when it runs; else plays the selected dictation (its special
        /// instruction with bSpecialInstruction), when there is one.
        /// </summary>
        internal static void playSelectedDictation(bool bSpecialInstruction)
        {
            Trace.LogEnter("PlayStopToggleHelper", "playSelectedDictation", "{0}", bSpecialInstruction);

            if (IsPlaying)
            {
                stop();
                return;
            }

            FileListController fileList = MainGridController.ActiveController as FileListController;
            string soundFile = (fileList != null) ? fileList.SelectedDictationFileSpec : null;

            if (string.IsNullOrEmpty(soundFile))
            {
                return;
            }

            if (bSpecialInstruction)
            {
                soundFile = DictationFileManager.GetSpecialInstructionFileName(soundFile);
            }

            if (!File.Exists(soundFile))
            {
                return;
            }

            lock (s_lock)
            {
                closePlayer();

                s_player = new SpeechExecDictation { SimplePlayer = true };
                s_player.Stopped += onPlayerStopped;
                s_player.Open(soundFile, true);
                s_player.Play();
            }

            FunctionalityController.UpdateToolbarItemCheckedState(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.ID, true);
        }

        /// <summary>Stops the playback, if one runs, and closes its file.</summary>
        internal static void stop()
        {
            Trace.LogEnter("PlayStopToggleHelper", "stop");

            bool wasOpen;

            lock (s_lock)
            {
                wasOpen = (s_player != null);
                closePlayer();
            }

            if (wasOpen)
            {
                FunctionalityController.UpdateToolbarItemCheckedState(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.ID, false);
            }
        }

        private static void closePlayer()
        {
            if (s_player != null)
            {
                s_player.Stopped -= onPlayerStopped;
                s_player.Stop();
                s_player.Close();
                s_player = null;
            }
        }

        /// <summary>At the end of the sound the button is unchecked; the file is closed by the next play or stop.</summary>
        private static void onPlayerStopped(object sender, EventArgs e)
        {
            FunctionalityController.UpdateToolbarItemCheckedState(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE.ID, false);
        }
    }
}
