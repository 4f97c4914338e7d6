/*
 * Copies a MailTemplateClass into a Simple MAPI message and hands it to MAPISendMail. The
 * recipients and attachments go into blocks of unmanaged memory, which the message points at, and
 * a finally block frees them whatever the call returns. The flags let the mail program ask for a
 * logon and show the mail for editing. A cancel by the user counts as success, and any other
 * nonzero result throws.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Delivery.Templates;

namespace Zentevik.GALNENIA.SpeechExec.Delivery
{
    /// <summary>
    /// Hands a mail to the default mail program through Simple MAPI (MAPISendMail), which opens it in its
    /// compose window for the user to send.
    /// </summary>
    public static partial class SendMailWithDefaultProgramWrapper
    {
        /// <summary>
        /// MAPI_LOGON_UI lets the mail program show its logon dialog when needed, and MAPI_DIALOG
        /// makes it show the message to the user rather than send it at once.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        private const int SUCCESS_SUCCESS = 0;
        /// <summary>
        /// The value returned when the user cancels; SendMail treats it like success.
        /// </summary>
        private const int MAPI_USER_ABORT = 1;

        /// <summary>
        /// The fields mirror the native MapiMessage in order and type, and strings are marshalled
        /// as ANSI pointers. Because it is a class, passing it by value hands MAPISendMail a
        /// pointer to the structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        /// <summary>
        /// The layout of one native recipient entry; the recipients array is made of consecutive
        /// copies of it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        /// <summary>
        /// The layout of one native attachment entry; SendMail sets position -1 so the attachment
        /// is not tied to a place in the text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr fileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hWnd, MapiMessage message, int flags, int reserved);

        /// <summary>Throws ExBaseDeliveryException when the mail program refuses the mail; cancelling is no error.</summary>
        public static void SendMail(MailTemplateClass template)
        {
            MapiMessage msg = new MapiMessage();
            msg.subject = template.Subject;
            msg.noteText = template.BodyText;
            // Each count is set together with its pointer; a null or empty array gives IntPtr.Zero
            // and 0.
            msg.recips = toNative(template.To, s => new MapiRecipDesc { recipClass = MAPI_TO, name = s, address = "SMTP:" + s }, out msg.recipCount);
            msg.files = toNative(template.Attachments, s => new MapiFileDesc { position = -1, path = s, name = Path.GetFileName(s) }, out msg.fileCount);

            try
            {
                // No existing session and no parent window are passed.
                int iResult = MAPISendMail(IntPtr.Zero, IntPtr.Zero, msg, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                if (iResult != SUCCESS_SUCCESS && iResult != MAPI_USER_ABORT)
                    throw new ExBaseDeliveryException(string.Format("The default mail program did not take the mail (MAPI error {0}).", iResult));
            }
            finally
            {
                // This runs even after a throw, so the copied strings and blocks are always
                // released.
                freeNative(msg.recips, typeof(MapiRecipDesc), msg.recipCount);
                freeNative(msg.files, typeof(MapiFileDesc), msg.fileCount);
            }
        }

        /// <summary>
        /// Writes the items one after another, each at p plus i times the structure size; for two
        /// recipients of size s, they sit at p and p+s. StructureToPtr allocates native copies of
        /// the strings, and freeNative must release them later.
        /// </summary>
        private static IntPtr toNative<T>(string[] items, Func<string, T> make, out int iCount)
        {
            iCount = items == null ? 0 : items.Length;
            if (iCount == 0)
                return IntPtr.Zero;

            int iSize = Marshal.SizeOf(typeof(T));
            IntPtr p = Marshal.AllocHGlobal(iSize * iCount);
            for (int i = 0; i < iCount; i++)
                Marshal.StructureToPtr(make(items[i]), p + i * iSize, false);
            return p;
        }

        /// <summary>
        /// For each element, DestroyStructure frees the strings StructureToPtr allocated, then the
        /// block itself is freed. The count must be the one toNative returned.
        /// </summary>
        private static void freeNative(IntPtr p, Type type, int iCount)
        {
            if (p == IntPtr.Zero)
                return;

            int iSize = Marshal.SizeOf(type);
            for (int i = 0; i < iCount; i++)
                Marshal.DestroyStructure(p + i * iSize, type);
            Marshal.FreeHGlobal(p);
        }
    }
}
