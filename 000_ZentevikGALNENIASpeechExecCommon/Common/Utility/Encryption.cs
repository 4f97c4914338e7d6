using System;
using System.Security.Cryptography;
using System.Text;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Encrypts the secrets kept in the settings (passwords, session data) for the current Windows
    /// user, as Base64 text. An empty text stays empty both ways.
    /// </summary>
    public partial class Encryption
    {
        private static readonly byte[] s_entropy = Encoding.UTF8.GetBytes("Zentevik.GALNENIA.SpeechExec");

        public static Encryption I { get; } = new Encryption();

        public string EncryptString(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return string.Empty;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), s_entropy, DataProtectionScope.CurrentUser));
        }

        public string DecryptString(string encryptedText)
        {
            if (string.IsNullOrEmpty(encryptedText))
                return string.Empty;
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(encryptedText), s_entropy, DataProtectionScope.CurrentUser));
        }
    }
}
