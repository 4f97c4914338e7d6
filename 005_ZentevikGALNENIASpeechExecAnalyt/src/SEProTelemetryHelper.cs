using System;
using System.Security.Cryptography;
using Zentevik.GALNENIA.SpeechExec.Recognition.Helpers;
using Zentevik.GALNENIA.SpeechExec.Containers;
using System.IO;

namespace Zentevik.GALNENIA.SpeechExec.Analytics
{
    /// <summary>
    /// Helper class for creating telemetry arguments 
    /// to store telemetry data about the dictation
    /// </summary>
    public static class SEProTelemetryHelper
    {
        /// <summary>
        /// Creates the telemetry arguments.
        /// </summary>
        /// <param name="dictationPath">The dictation path.</param>
        /// <param name="dictationLength">Length of the dictation.</param>
        /// <param name="isEncrypted">The _dictation is encrypted.</param>
        /// <param name="withRecognition">if set to <c>true</c> [with recognition].</param>
        /// <returns>
        /// Fills telemetry arguments
        /// </returns>
        public static SEProTelemetryArguments GetTelemetryArguments(string dictationPath, int dictationLength, bool isEncrypted, bool withRecognition)
        {
            string dragonEdition = null;
            string dragonVersion = null;

            // Both values stay null unless recognition was used and the recognizer is installed,
            // so the product and version properties are left null for plain recordings.
            if (withRecognition && SingletonManager.DragonEnvironment.IsDragonInstalled)
            {
                // The product goes into the edition property and the major.minor string into the
                // version property, e.g. major 15, minor 3 gives "15.3".
                dragonEdition = string.Format("{0}", SingletonManager.DragonEnvironment.DragonProductInfo.DragonProduct);
                dragonVersion = string.Format("{0}.{1}", SingletonManager.DragonEnvironment.DragonMajorVersion, SingletonManager.DragonEnvironment.DragonMinorVersion);
            }

            // The extension loses its dot and is lowercased, so ".WAV" gives "wav". The length in
            // milliseconds is rounded up to whole seconds: 1001 ms gives "2" and 0 ms gives "0".
            return new SEProTelemetryArguments
            {
                FileExtension = Path.GetExtension(dictationPath).Replace(".", "").ToLower(),
                DictationLength = ((int)Math.Ceiling(dictationLength/1000.0)).ToString(),
                IsEncrypted = isEncrypted ? "yes" : "no",
                DragonNaturallySpeakingEdition = dragonEdition,
                DragonNaturallySpeakingVersion = dragonVersion
            };
        }

        /// <summary>
        /// These are public mutable fields, so any caller can change the event names.
        /// </summary>
        public static string SEProTelemetryEvent_DeviceConnected = "Device connected";
        public static string SEProTelemetryEvent_TranscriptionFinished = "Transcription finished";
    }
}
