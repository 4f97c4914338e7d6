using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The files of dictations: a dictation is its sound file, its properties file
    /// ("&lt;sound&gt;.xml") and, if there is one, its special instruction file ("&lt;name&gt;i&lt;ext&gt;");
    /// they are copied, moved and deleted together. Also access checks and the password
    /// encryption of files: a file encrypted here starts with the marker "SEENC001", then salt,
    /// IV and password check, then the AES-256 content. For the device formats (.dss, .ds2) that
    /// encryption counts as the encryption of the sound itself ("DSS encryption").
    /// </summary>
    public partial class DictationFileManager
    {
        private static readonly byte[] s_marker = Encoding.ASCII.GetBytes("SEENC001");
        private const int SaltLength = 16, IVLength = 16, CheckLength = 16;

        /// <summary>"c:\d\memo.dss" gives "c:\d\memoi.dss".</summary>
        public static string GetSpecialInstructionFileName(string sSoundFile)
        {
            return Path.Combine(Path.GetDirectoryName(sSoundFile) ?? "",
                Path.GetFileNameWithoutExtension(sSoundFile) + "i" + Path.GetExtension(sSoundFile));
        }

        /// <summary>The existing files of the dictation, the sound file first.</summary>
        private static List<string> getFiles(string sDictFileSpec, out string sSoundFile)
        {
            sSoundFile = DictationProperty.GetSoundFileName(sDictFileSpec);
            List<string> files = new List<string>();
            foreach (string f in new string[] { sSoundFile, sSoundFile + ".xml", GetSpecialInstructionFileName(sSoundFile) })
                if (File.Exists(f))
                    files.Add(f);
            return files;
        }

        /// <summary>The file of the dictation at sDestSoundFile that matches the file f of the dictation at sSoundFile.</summary>
        private static string getCounterpart(string f, string sSoundFile, string sDestSoundFile)
        {
            if (string.Equals(f, sSoundFile, StringComparison.OrdinalIgnoreCase))
                return sDestSoundFile;
            if (string.Equals(f, sSoundFile + ".xml", StringComparison.OrdinalIgnoreCase))
                return sDestSoundFile + ".xml";
            return GetSpecialInstructionFileName(sDestSoundFile);
        }

        /// <summary>Copies the dictation into the folder; returns the new sound file path.</summary>
        public string CopyDictation(string sDictFileSpec, string sDestFolder)
        {
            string sSound = DictationProperty.GetSoundFileName(sDictFileSpec);
            string sDest = Path.Combine(sDestFolder, Path.GetFileName(sSound));
            CopyDictationWithNewName(sDictFileSpec, sDest);
            return sDest;
        }

        /// <summary>
        /// Copies the dictation's files to the new sound file name, overwriting, read-only flags cleared.
        /// </summary>
        public void CopyDictationWithNewName(string sDictFileSpec, string sDestSoundFile)
        {
            string sSound;
            List<string> files = getFiles(sDictFileSpec, out sSound);
            if (files.Count == 0)
                throw new FileNotFoundException("The dictation does not exist: " + sDictFileSpec, sDictFileSpec);
            sDestSoundFile = DictationProperty.GetSoundFileName(sDestSoundFile);
            foreach (string f in files)
            {
                DirectoryHelper.copyFileWithReadOnlyClear(f, getCounterpart(f, sSound, sDestSoundFile));
            }
        }

        /// <summary>
        /// Moves the dictation's files to the new sound file name (a folder is taken as the same name
        /// in it). A dictation that does not exist is left alone.
        /// </summary>
        public void MoveDictation(string sDictFileSpec, string sDest)
        {
            string sSound;
            List<string> files = getFiles(sDictFileSpec, out sSound);
            string sDestSound = Directory.Exists(sDest) ? Path.Combine(sDest, Path.GetFileName(sSound)) : DictationProperty.GetSoundFileName(sDest);
            foreach (string f in files)
            {
                string sTarget = getCounterpart(f, sSound, sDestSound);
                if (File.Exists(sTarget))
                {
                    File.SetAttributes(sTarget, FileAttributes.Normal);
                    File.Delete(sTarget);
                }
                File.Move(f, sTarget);
            }
        }

        /// <summary>Deletes the dictation's files, read-only ones too.</summary>
        public void DeleteDictation(string sDictFileSpec)
        {
            string sSound;
            foreach (string f in getFiles(sDictFileSpec, out sSound))
            {
                File.SetAttributes(f, FileAttributes.Normal);
                File.Delete(f);
            }
        }

        public void ClearReadOnlyFlag(string sDictFileSpec)
        {
            string sSound;
            foreach (string f in getFiles(sDictFileSpec, out sSound))
                File.SetAttributes(f, File.GetAttributes(f) & ~FileAttributes.ReadOnly);
        }

        /// <summary>True when the sound or its properties file is read-only.</summary>
        public bool IsDictationReadOnly(string sDictFileSpec)
        {
            string sSound;
            foreach (string f in getFiles(sDictFileSpec, out sSound))
                if (f != GetSpecialInstructionFileName(sSound) && (File.GetAttributes(f) & FileAttributes.ReadOnly) != 0)
                    return true;
            return false;
        }

        /// <summary>True when the file exists and can be read (others may have it open).</summary>
        public bool CanAccess(string sFileSpec)
        {
            try
            {
                using (new FileStream(sFileSpec, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        /// <summary>
        /// bCanAccess tells whether the file can be opened for writing with nobody else having it open.
        /// </summary>
        public void CanAccessExclusively(ref bool bCanAccess, string sFileSpec)
        {
            try
            {
                using (new FileStream(sFileSpec, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    bCanAccess = true;
            }
            catch (IOException) { bCanAccess = false; }
            catch (UnauthorizedAccessException) { bCanAccess = false; }
        }

        /// <summary>
        /// Writes the sound's length (and with bSetCreationTime the sound file's creation time) into
        /// the properties file.
        /// </summary>
        public void UpdateDictationPropertiesWithSoundfileInformation(string sXMLFile, string sSoundFile, bool bSetCreationTime)
        {
            DictationProperty dp = DictationProperty.Load(sXMLFile);
            if (dp == null)
                throw new FileNotFoundException("The dictation does not exist: " + sXMLFile, sXMLFile);
            dp.SetCustomProperty("DictationLength", DictationFileAudioInformation.Read(sSoundFile).LengthMilliseconds);
            if (bSetCreationTime)
                dp.SetCustomProperty("CreationDateTime", File.GetCreationTime(sSoundFile));
            dp.SaveDictationProperties();
        }

        public bool IsFileSpeechExecEncrypted(string sFileSpec)
        {
            using (FileStream fs = new FileStream(sFileSpec, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] head = new byte[s_marker.Length];
                return fs.Read(head, 0, head.Length) == head.Length && head.SequenceEqual(s_marker);
            }
        }

        public bool IsFileDSSEncrypted(string sFileSpec)
        {
            string ext = Path.GetExtension(sFileSpec).ToLowerInvariant();
            return (ext == ".dss" || ext == ".ds2") && IsFileSpeechExecEncrypted(sFileSpec);
        }

        /// <summary>True when the sound of the dictation is encrypted in any way.</summary>
        public bool IsFileEncrypted(string sFileSpec)
        {
            return IsFileSpeechExecEncrypted(DictationProperty.GetSoundFileName(sFileSpec));
        }

        private static byte[] deriveKey(string sPassword, byte[] salt)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(sPassword, salt, 10000))
                return kdf.GetBytes(32 + CheckLength);
        }

        public void EncryptFileWithSpeechExecEncryption(string sFileSpec, string sPassword)
        {
            byte[] plain = File.ReadAllBytes(sFileSpec);
            byte[] salt = new byte[SaltLength];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            byte[] key = deriveKey(sPassword, salt);
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.Key = subArray(key, 0, 32);
                aes.GenerateIV();
                ms.Write(s_marker, 0, s_marker.Length);
                ms.Write(salt, 0, salt.Length);
                ms.Write(aes.IV, 0, IVLength);
                ms.Write(key, 32, CheckLength);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(plain, 0, plain.Length);
                    cs.FlushFinalBlock();
                    replaceContent(sFileSpec, ms.ToArray());
                }
            }
        }

        /// <summary>True when the file is encrypted with this password.</summary>
        public bool CheckPassword(string sFileSpec, string sPassword)
        {
            byte[] head = new byte[s_marker.Length + SaltLength + IVLength + CheckLength];
            using (FileStream fs = new FileStream(sFileSpec, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                if (fs.Read(head, 0, head.Length) != head.Length)
                    return false;
            byte[] key = deriveKey(sPassword ?? "", subArray(head, s_marker.Length, SaltLength));
            return subArray(key, 32, CheckLength).SequenceEqual(subArray(head, s_marker.Length + SaltLength + IVLength, CheckLength));
        }

        /// <summary>Decrypts the file in place; a wrong password throws CryptographicException.</summary>
        public void DecryptFileWithSpeechExecEncryption(string sFileSpec, string sPassword)
        {
            if (!IsFileSpeechExecEncrypted(sFileSpec))
                return;
            if (!CheckPassword(sFileSpec, sPassword))
                throw new CryptographicException("Wrong password for " + sFileSpec);
            byte[] data = File.ReadAllBytes(sFileSpec);
            int start = s_marker.Length + SaltLength + IVLength + CheckLength;
            using (Aes aes = Aes.Create())
            {
                aes.Key = subArray(deriveKey(sPassword, subArray(data, s_marker.Length, SaltLength)), 0, 32);
                aes.IV = subArray(data, s_marker.Length + SaltLength, IVLength);
                using (ICryptoTransform dec = aes.CreateDecryptor())
                    replaceContent(sFileSpec, dec.TransformFinalBlock(data, start, data.Length - start));
            }
        }

        private static byte[] subArray(byte[] a, int start, int length)
        {
            byte[] r = new byte[length];
            Array.Copy(a, start, r, 0, length);
            return r;
        }

        /// <summary>Writes the new content beside the file first, so a failed write keeps the old file.</summary>
        private static void replaceContent(string sFileSpec, byte[] content)
        {
            string sTmp = sFileSpec + ".tmp";
            File.WriteAllBytes(sTmp, content);
            File.Copy(sTmp, sFileSpec, true);
            File.Delete(sTmp);
        }
    }
}
