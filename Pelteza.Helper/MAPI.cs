/*
 * Builds one mail message and hands it to the system mail client through MAPISendMail.
 * AddRecipientTo and AddAttachment only append to two instance lists. SendMailPopup copies those
 * lists into unmanaged arrays, makes the call with the compose window shown, and frees the arrays
 * afterwards. Nothing here clears the lists, so calling SendMailPopup again on the same instance
 * reuses every recipient and attachment added so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Pelteza.MAPI.Helper
{
    /// <summary>
    /// Simple MAPI wrapper: hands a message to the system's mail client through MAPISendMail of
    /// MAPI32.DLL. Recipients and attachments are collected first, then one call sends them.
    /// </summary>
    public class MAPI
    {
        #region Constants

        /// <summary>
        /// MAPI_LOGON_UI allows the client to prompt for a logon if needed, and MAPI_DIALOG shows
        /// the compose window instead of sending silently.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;
        /// <summary>
        /// SendMailPopup treats any result above this value as an error, so only 0 (success) and 1
        /// (user abort) are returned.
        /// </summary>
        private const int MAPI_USER_ABORT = 1;

        #endregion

        #region Fields

        private List<MapiRecipDesc> _recipients = new List<MapiRecipDesc>();
        private List<string> _attachments = new List<string>();

        #endregion

        #region Public methods

        public void AddRecipientTo(string email)
        {
            // The address is used both as the display name and as the address; the recipient class
            // MAPI_TO puts it on the To line.
            MapiRecipDesc recipient = new MapiRecipDesc();
            recipient.recipClass = MAPI_TO;
            recipient.name = email;
            recipient.address = email;
            _recipients.Add(recipient);
        }

        public void AddAttachment(string fileName)
        {
            _attachments.Add(fileName);
        }

        /// <summary>
        /// Opens the mail client's compose window with the message; returns the MAPI result code
        /// (0 sent, 1 cancelled by the user) and throws on any other code.
        /// </summary>
        public int SendMailPopup(string subject, string body)
        {
            MapiMessage message = new MapiMessage();
            message.subject = subject;
            message.noteText = body;
            message.recipCount = _recipients.Count;
            message.recips = ToUnmanaged(_recipients);
            List<MapiFileDesc> files = new List<MapiFileDesc>();
            foreach (string fileName in _attachments)
            {
                MapiFileDesc file = new MapiFileDesc();
                // A position of -1 tells the client not to place the attachment at a character
                // position in the note text.
                file.position = -1;
                file.path = fileName;
                // Only the file name without its directory is given as the attachment's display
                // name; the full path stays in path.
                file.name = Path.GetFileName(fileName);
                files.Add(file);
            }
            message.fileCount = files.Count;
            // An empty list yields IntPtr.Zero with a count of 0, so a message without attachments
            // or recipients still goes through.
            message.files = ToUnmanaged(files);
            try
            {
                // The session and window handles are zero, so MAPI opens its own session and the
                // dialog has no owner window.
                int error = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                if (error > MAPI_USER_ABORT)
                {
                    throw new Exception(String.Format(Pelteza.Helper.Resources.ERROR_MAPI, error));
                }
                return error;
            }
            finally
            {
                // Runs whether the call succeeds, returns an abort, throws on an error code or
                // fails to load the DLL, so the unmanaged arrays and their strings are never left
                // allocated.
                FreeUnmanaged<MapiRecipDesc>(message.recips, message.recipCount);
                FreeUnmanaged<MapiFileDesc>(message.files, message.fileCount);
            }
        }

        #endregion

        #region Marshalling

        /// <summary>
        /// Lays the items out back to back in one HGlobal block. For three items of size s, the
        /// block holds 3s bytes and item 2 starts at offset 2s.
        /// </summary>
        private static IntPtr ToUnmanaged<T>(List<T> items)
        {
            if (items.Count == 0) return IntPtr.Zero;
            int size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                // false because the fresh block holds no earlier structure to free. The strings
                // are copied into unmanaged memory that FreeUnmanaged releases.
                Marshal.StructureToPtr(items[i], new IntPtr(block.ToInt64() + i * size), false);
            }
            return block;
        }

        /// <summary>
        /// It must be called with the same T and count used in ToUnmanaged, so the offsets match
        /// the layout written there.
        /// </summary>
        private static void FreeUnmanaged<T>(IntPtr block, int count)
        {
            if (block == IntPtr.Zero) return;
            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < count; i++)
            {
                // Frees the unmanaged strings inside each element before the block itself is
                // released.
                Marshal.DestroyStructure(new IntPtr(block.ToInt64() + i * size), typeof(T));
            }
            Marshal.FreeHGlobal(block);
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Declared as a class, so it is passed to MAPISendMail as a pointer. The field order must
        /// match the native message structure.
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

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        #endregion
    }
}
