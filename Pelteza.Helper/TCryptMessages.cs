/*
 * Relays notifications between parts of the program through static events. A sender calls one of
 * the Send methods, which invokes the matching event with the same arguments if at least one
 * handler is attached and does nothing otherwise. Because the events and methods are static, every
 * subscriber in the process shares one handler list per event. Handlers run synchronously on the
 * sender's thread before the Send method returns. A handler must be attached before a message is
 * sent to receive it, because nothing is queued or replayed.
 */
using System;
using System.Security;


namespace Pelteza.Helper
{
    #region TCryptMessages
    /// <summary>
    /// Each notification is a delegate type, a static event of that type and a Send method that
    /// raises it, so adding a new message means adding all three.
    /// </summary>
    public class TcryptMessages
    {
        #region Delegates
        public delegate void CertificateExportMessageEventHandler(string certificate);
        public delegate void CertificateImportMessageEventHandler(string certificate);

        /// <summary>
        /// Decryption keys travel as a string, while passwords and the encryption key travel as
        /// SecureString; handlers receive the same reference the sender passed.
        /// </summary>
        public delegate void ChangeDecryptionKeyMessageHandlerEventHandler(string encryptedDecryptionKeys);
        public delegate void ChangeDecryptionPasswordMessageHandlerEventHandler(SecureString password);
        public delegate void ChangeEncryptionKeyMessageHandlerEventHandler(SecureString encryptionKey);
        public delegate void ChangeEncryptionPasswordMessageHandlerEventHandler(SecureString password);
        public delegate void ChangeKeySourceMessageEventHandler(Mode.KEYTYPE State);
        /// <summary>
        /// Carries a processed count, a total and a name for the running step; nothing here checks
        /// the counts, so a total of zero reaches handlers unchanged.
        /// </summary>
        public delegate void ProgressMessageEventHandler(long Processed, long ProcessedAll, string ProcessName);
        public delegate void StoreMessageEventHandler(Guid guid);
        public delegate void StoreMessageExEventHandler(Guid guid, bool ok);
        public delegate void StoreMessageUpdateEventHandler();
        public delegate void StoreMessageChangeEventHandler(int my, int friends);
        public delegate void CertificatesListMessageEventHandler(int State);
        public delegate void TextOutputModeMessageEventHandler(int Format, bool lineBreak, int lineSize);
        public delegate void AddMyToFriendsMessageEventHandler(bool add);
        public delegate void UsersMessageEventHandler(string Id, string Certificate);
        public delegate void UsersListMessageEventHandler(string Id, string Certificate);
        #endregion

        #region Events
                
        /// <summary>
        /// Static events hold a reference to each subscribed handler, and so to its target object,
        /// until it is removed with -=.
        /// </summary>
        public static event CertificateExportMessageEventHandler CertificateExportMessage;                          
        public static event CertificateImportMessageEventHandler CertificateImportMessage;

        public static event ChangeDecryptionKeyMessageHandlerEventHandler ChangeDecryptionKeyMessage;
        public static event ChangeDecryptionPasswordMessageHandlerEventHandler ChangeDecryptionPasswordMessage;
        public static event ChangeEncryptionKeyMessageHandlerEventHandler ChangeEncryptionKeyMessage;
        public static event ChangeEncryptionPasswordMessageHandlerEventHandler ChangeEncryptionPasswordMessage;
        public static event ChangeKeySourceMessageEventHandler ChangeSourceMessage;
        public static event ProgressMessageEventHandler ProgressMessage;
        public static event StoreMessageEventHandler StoreMessage;
        public static event StoreMessageExEventHandler StoreMessageEx;
        public static event StoreMessageUpdateEventHandler StoreMessageUpdate;
        public static event StoreMessageChangeEventHandler StoreMessageChange;
        public static event CertificatesListMessageEventHandler CertificateListMessage;
        public static event TextOutputModeMessageEventHandler TextOutputModeMessage;
        public static event AddMyToFriendsMessageEventHandler AddMyToFriendsMessage;
        public static event UsersMessageEventHandler UsersMessage;
        public static event UsersListMessageEventHandler UsersListMessage;

        #endregion

        /// <summary>
        /// Being protected, the constructor cannot be called from outside the class or its
        /// subclasses, so callers use the static members.
        /// </summary>
        protected TcryptMessages()
        {
        }

        #region Messages
        public static void SendCertificateExportMessage(string certificate)
        {
            // The null test skips the call when no handler is attached, since invoking a null
            // delegate throws NullReferenceException. If a handler throws, the exception reaches
            // the caller of this method and later handlers in the list are not run.
            if (CertificateExportMessage != null) CertificateExportMessage(certificate);
        }

        public static void SendCertificateImportMessage(string certificate)
        {
            if (CertificateImportMessage != null) CertificateImportMessage(certificate);
        }


        public static void SendDecryptionKeyMessage(string encryptedDecryptionKeys)
        {
            if (ChangeDecryptionKeyMessage != null) ChangeDecryptionKeyMessage(encryptedDecryptionKeys);
        }

        public static void SendDecryptionPasswordMessage(SecureString password)
        {
            if (ChangeDecryptionPasswordMessage != null) ChangeDecryptionPasswordMessage(password);
        }

        public static void SendEncryptionKeyMessage(SecureString encryptionKey)
        {
            if (ChangeEncryptionKeyMessage != null) ChangeEncryptionKeyMessage(encryptionKey);
        }

        public static void SendEncryptionPasswordMessage(SecureString password)
        {
            if (ChangeEncryptionPasswordMessage != null) ChangeEncryptionPasswordMessage(password);
        }

        public static void SendChangeSourceMessage(Mode.KEYTYPE state)
        {
            if (ChangeSourceMessage != null) ChangeSourceMessage(state);
        }

        public static void SendProgressMessage(long Processed, long ProcessedAll, string ProcessName)
        {
            if (ProgressMessage != null) ProgressMessage(Processed, ProcessedAll, ProcessName);
        }

        public static void SendStoreMessage(Guid guid)
        {
            if (StoreMessage != null) StoreMessage(guid);
        }

        public static void SendStoreMessageEx(Guid guid, bool ok)
        {
            if (StoreMessageEx != null) StoreMessageEx(guid, ok);
        }       

        /// <summary>
        /// Raises the event with no arguments, so handlers learn only that an update happened.
        /// </summary>
        public static void SendStoreUpdate()
        {
            if (StoreMessageUpdate != null) StoreMessageUpdate();
        }

        public static void SendStoreChange(int my, int friends)
        {
            if (StoreMessageChange != null) StoreMessageChange(my, friends);
        }

        public static void SendCertificateListMessage(int state)
        {
            if (CertificateListMessage != null) CertificateListMessage(state);
        }

        /// <summary>
        /// Format is passed as a plain int rather than as Mode.OUTPUTFORMAT, so senders and
        /// handlers must agree on what each number means.
        /// </summary>
        public static void SendTextOutputModeMessage(int Format, bool lineBreak, int lineSize)
        {
            if (TextOutputModeMessage != null) TextOutputModeMessage(Format, lineBreak, lineSize);
        }

        public static void SendAddMyToFriendsMessage(bool add)
        {
            if (AddMyToFriendsMessage != null) AddMyToFriendsMessage(add);
        }

        public static void SendUsersMessage(string Id, string Certificate)
        {
            if (UsersMessage != null) UsersMessage(Id, Certificate);
        }

        /// <summary>
        /// Has the same signature as SendUsersMessage but raises the separate UsersListMessage
        /// event, so a handler on one never sees messages sent through the other.
        /// </summary>
        public static void SendUsersListMessage(string Id, string Certificate)
        {
            if (UsersListMessage != null) UsersListMessage(Id, Certificate);
        }
        #endregion

    }

    #endregion
}
