using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Lets the user choose another name for a dictation whose name is taken.
    /// </summary>
    internal static partial class DictRenameHelper
    {
        /// <summary>
        /// The first free name "name_0002.ext", "name_0003.ext"... in the dictation's folder (free
        /// when neither the sound nor its properties file exists).
        /// </summary>
        internal static string GetUniqueDictationName(string sDictFileSpec)
        {
            string sSound = DictationProperty.GetSoundFileName(sDictFileSpec);
            string sBase = Path.Combine(Path.GetDirectoryName(sSound), Path.GetFileNameWithoutExtension(sSound));
            for (int i = 2; ; i++)
            {
                string s = sBase + "_" + i.ToString("0000") + Path.GetExtension(sSound);
                if (!File.Exists(s) && !File.Exists(s + ".xml"))
                    return s;
            }
        }

        /// <summary>
        /// Asks for a new name for the dictation (a free one is offered), in the same folder; asks
        /// again while the name is taken or not a file name. Returns the new sound file path, or
        /// null when the user cancels.
        /// </summary>
        internal static string ShowChooseNewDictationName(string sDictFileSpec)
        {
            Trace.LogEnter("DictRenameHelper", "ShowChooseNewDictationName", "{0}", sDictFileSpec);
            string sSound = DictationProperty.GetSoundFileName(sDictFileSpec);
            string sFolder = Path.GetDirectoryName(sSound);
            string sName = Path.GetFileName(GetUniqueDictationName(sSound));
            while (true)
            {
                sName = FrmTextInput.Ask("Rename dictation",
                    "The dictation " + Path.GetFileName(sSound) + " cannot be overwritten. Save it under this name:", sName, false);
                if (string.IsNullOrEmpty(sName))
                    return null;
                if (Path.GetExtension(sName) == "")
                    sName += Path.GetExtension(sSound);
                if (sName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                {
                    string sNew = Path.Combine(sFolder, sName);
                    if (!File.Exists(sNew) && !File.Exists(sNew + ".xml"))
                        return sNew;
                }
                MessageBox.Show("The name " + sName + " cannot be used. Choose another one.", "Rename dictation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
