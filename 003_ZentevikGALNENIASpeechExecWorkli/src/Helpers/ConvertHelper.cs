using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Converts dictations to another sound format: M4A is decoded to WAV by the external decoder
    /// (M4AConvertHelper), PCM WAV is converted by WaveFileConverter. The properties file goes
    /// along, with the new length.
    /// </summary>
    internal static partial class ConvertHelper
    {
        /// <summary>
        /// Converts one dictation into the folder as "&lt;name&gt;.wav" (sDestFileSpec gets the path).
        /// The conversion runs on its own thread while this one keeps the windows answering;
        /// progress (0 and 100) goes to the callback if there is one.
        /// </summary>
        internal static void ConvertDictationAsynchronously(string sSourceFileSpec, string sDestFolder, WAVEFORMATEX targetFormat,
            ref string sDestFileSpec, bool bDeleteSource, Action<int> progress)
        {
            Trace.LogEnter("ConvertHelper", "ConvertDictationAsynchronously", "{0}, {1}", sSourceFileSpec, sDestFolder);
            string sDest = Path.Combine(sDestFolder, Path.GetFileNameWithoutExtension(sSourceFileSpec) + ".wav");
            Exception error = null;
            if (progress != null) progress(0);
            Thread worker = new Thread(() =>
            {
                try { convertDictation(sSourceFileSpec, sDest, targetFormat, bDeleteSource); }
                catch (Exception ex) { error = ex; }
            });
            worker.Start();
            while (!worker.Join(50))
                Application.DoEvents();
            if (error != null)
                throw error;
            if (progress != null) progress(100);
            sDestFileSpec = sDest;
        }

        /// <summary>
        /// Converts the dictations in their folders; a dictation whose name does not change is
        /// replaced. Returns the source and the converted file for each one converted.
        /// </summary>
        internal static NameValueCollection convertDictations(string[] arrDictFileSpecs, bool bDeleteSourceFiles, bool bShowErrors,
            WAVEFORMATEX targetFormat, bool bIgnoreDssProModeCheck, enWebDriveSynchronizationMode webDriveSyncMode)
        {
            Trace.LogEnter("ConvertHelper", "convertDictations", "{0}, {1}", bDeleteSourceFiles, bIgnoreDssProModeCheck);
            NameValueCollection result = new NameValueCollection();
            foreach (string sSource in arrDictFileSpecs)
            {
                try
                {
                    string sDest = Path.Combine(Path.GetDirectoryName(sSource), Path.GetFileNameWithoutExtension(sSource) + ".wav");
                    if (string.Equals(sDest, sSource, StringComparison.OrdinalIgnoreCase))
                    {
                        string sTmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".wav");
                        convertDictation(sSource, sTmp, targetFormat, false);
                        DictContWrapper.deleteDictation(sSource);
                        DictContWrapper.moveDictation(sTmp, sDest);
                    }
                    else
                        convertDictation(sSource, sDest, targetFormat, bDeleteSourceFiles);
                    result.Add(sSource, sDest);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    if (bShowErrors)
                        ErrorHelper.ShowErrorMessage(ex);
                    else
                        throw;
                }
            }
            return result;
        }

        private static void convertDictation(string sSource, string sDest, WAVEFORMATEX targetFormat, bool bDeleteSource)
        {
            if (M4AConvertHelper.IsM4aFile(sSource))
            {
                new M4AConvertHelper().ConvertM4AToWav(sSource, sDest);
                if (targetFormat != WAVEFORMATEX.Empty)
                    WaveFileConverter.Convert(sDest, sDest, targetFormat);
            }
            else
                WaveFileConverter.Convert(sSource, sDest, targetFormat);
            if (File.Exists(sSource + ".xml"))
            {
                File.Copy(sSource + ".xml", sDest + ".xml", true);
                DictContWrapper.DictFileMan.UpdateDictationPropertiesWithSoundfileInformation(sDest + ".xml", sDest, false);
            }
            if (bDeleteSource)
                DictContWrapper.deleteDictation(sSource);
        }
    }
}
