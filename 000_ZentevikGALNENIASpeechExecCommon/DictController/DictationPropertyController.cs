using System;
using System.Collections.Generic;
using System.IO;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// Reads dictation properties, and keeps a cache of them by sound file. A cached entry is used
    /// only while its properties file is unchanged on disk.
    /// </summary>
    public partial class DictationPropertyController : IDictationPropertyControl
    {
        /// <summary>Extensions of the sound files that are dictations.</summary>
        public static readonly string[] SoundFileExtensions = { ".dss", ".ds2", ".wav", ".mp3", ".m4a", ".wma", ".dra" };

        private readonly Dictionary<string, KeyValuePair<DateTime, DictationProperty>> m_cache =
            new Dictionary<string, KeyValuePair<DateTime, DictationProperty>>(StringComparer.OrdinalIgnoreCase);

        private static DateTime xmlTime(string sSoundFile)
        {
            return File.Exists(sSoundFile + ".xml") ? File.GetLastWriteTimeUtc(sSoundFile + ".xml") : DateTime.MinValue;
        }

        /// <summary>
        /// The properties of the dictation (given by its sound or properties file), or null when it
        /// does not exist. With bUseCache an unchanged cached copy is handed out.
        /// </summary>
        public IDictationProperty GetDictationProperty(string sDictFileSpec, bool bUseCache)
        {
            string sSound = DictationProperty.GetSoundFileName(sDictFileSpec);
            lock (m_cache)
            {
                KeyValuePair<DateTime, DictationProperty> entry;
                if (bUseCache && m_cache.TryGetValue(sSound, out entry) && entry.Key == xmlTime(sSound))
                    return entry.Value.Clone();
            }
            DictationProperty dp = DictationProperty.Load(sSound);
            if (dp != null && bUseCache)
                SaveFileToCache(dp);
            return dp;
        }

        /// <summary>Puts the (saved) properties into the cache.</summary>
        public void SaveFileToCache(IDictationProperty dict)
        {
            DictationProperty dp = dict as DictationProperty;
            if (dp == null)
                return;
            string sSound = DictationProperty.GetSoundFileName(dp.XMLFileName);
            lock (m_cache)
                m_cache[sSound] = new KeyValuePair<DateTime, DictationProperty>(xmlTime(sSound), dp.Clone());
        }

        public void RemoveFromCache(string sDictFileSpec)
        {
            lock (m_cache)
                m_cache.Remove(DictationProperty.GetSoundFileName(sDictFileSpec));
        }

        public void GetDictationPropertiesOfAllFiles(string sPath, ref IDictationProperty[] arrDictationProperties)
        {
            arrDictationProperties = GetDictationPropertiesOfAllFiles(sPath, false, false, false).DictationProperties;
        }

        /// <summary>
        /// The properties of the dictations in the folder: every sound file with a dictation
        /// extension (not the special instruction files), and with bIncludePropertiesOnly also the properties files whose sound is missing.
        /// </summary>
        public GetDictationPropertiesOfAllFilesResult GetDictationPropertiesOfAllFiles(string sPath, bool bIncludeSubFolders, bool bUseCache,
            bool bIncludePropertiesOnly)
        {
            GetDictationPropertiesOfAllFilesResult result = new GetDictationPropertiesOfAllFilesResult();
            List<IDictationProperty> list = new List<IDictationProperty>();
            SearchOption option = bIncludeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string f in Directory.GetFiles(sPath, "*", option))
            {
                string ext = Path.GetExtension(f).ToLowerInvariant();
                bool bSound = Array.IndexOf(SoundFileExtensions, ext) >= 0;
                bool bXmlOnly = bIncludePropertiesOnly && ext == ".xml" && !File.Exists(f.Substring(0, f.Length - 4)) &&
                    Array.IndexOf(SoundFileExtensions, Path.GetExtension(f.Substring(0, f.Length - 4)).ToLowerInvariant()) >= 0;
                if ((!bSound && !bXmlOnly) || isSpecialInstructionFile(f))
                    continue;
                try
                {
                    IDictationProperty dp = GetDictationProperty(f, bUseCache);
                    if (dp != null)
                        list.Add(dp);
                }
                catch (Exception ex)
                {
                    result.FailedFiles.Add(f, ex.Message);
                }
            }
            result.DictationProperties = list.ToArray();
            return result;
        }

        /// <summary>"memoi.dss" beside "memo.dss" is the special instruction file of that dictation.</summary>
        private static bool isSpecialInstructionFile(string sFile)
        {
            string name = Path.GetFileNameWithoutExtension(sFile);
            return name.Length > 1 && name.EndsWith("i") &&
                File.Exists(Path.Combine(Path.GetDirectoryName(sFile), name.Substring(0, name.Length - 1) + Path.GetExtension(sFile)));
        }
    }

    /// <summary>
    /// The dictations read from a folder, and the files that could not be read with the reason.
    /// </summary>
    public partial class GetDictationPropertiesOfAllFilesResult
    {
        public IDictationProperty[] DictationProperties = new IDictationProperty[0];
        public Dictionary<string, string> FailedFiles = new Dictionary<string, string>();
    }
}
