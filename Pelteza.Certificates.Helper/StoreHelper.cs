/*
 * Lists, adds and removes X.509 certificates in the system certificate stores through X509Store:
 * the personal (My), AddressBook and TrustedPeople stores, in either the current-user or the
 * local-machine location. Every method builds a fresh X509Store, opens it, works on its
 * Certificates collection and closes it, so no state is kept between calls. Adds and removes first
 * check for the certificate by serial number with StoreIsInPersonal or StoreIsInAddressBook, which
 * opens and closes the same store once more before the write. The save and remove methods come in
 * pairs that differ only in how failures surface: one shows them through UserMessage.ErrorMessage
 * and returns, the other throws an Exception whose message is a resource prefix followed by the
 * inner message.
 */
namespace Pelteza.Certificates.Helper
{
    using System;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Permissions;

    public class StoreHelper
    {
        /// <summary>
        /// Returns a new collection holding the chosen certificates of the given store. The caller
        /// builds the store; this method opens and closes it. A null store throws
        /// ArgumentNullException before anything is opened, and any later failure comes back as a
        /// plain Exception carrying only the prefixed message text.
        /// </summary>
        public static X509Certificate2Collection StoreGetCertificates(X509Store store)
        {
            if (store == null)
            {
                throw new ArgumentNullException(Resources.ERROR_STORE_EMPTY);
            }
            X509Certificate2Collection certs = new X509Certificate2Collection();
            try
            {
                // OpenExistingOnly without a ReadWrite flag opens the store for reading and throws
                // instead of creating a store that does not exist yet.
                store.Open(OpenFlags.OpenExistingOnly);
                X509Certificate2Collection certificates = store.Certificates;
                foreach (X509Certificate2 certificate in certificates)
                {
                    // Only the personal store is filtered. A certificate there is kept only when
                    // CertificateHelper.CertificateCheckForDecrypt accepts it, while every
                    // certificate of any other store is kept. For example, a TrustedPeople store
                    // with three certificates gives all three back.
                    if (CertificateHelper.CertificateCheckForDecrypt(certificate) || (store.Name != StoreName.My.ToString()))
                    {
                        certs.Add(certificate);
                    }
                }
                store.Close();
            }
            catch (Exception exception)
            {
                throw new Exception(Resources.ERROR_STORE_GETLIST + exception.Message);
            }
            return certs;
        }

        /// <summary>
        /// The six wrappers below differ only in the StoreName and StoreLocation they pass to
        /// StoreGetCertificates, so the personal-store filter applies to the two My variants alone.
        /// </summary>
        public static X509Certificate2Collection StoreGetMyCertificates()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            return StoreGetCertificates(store);
        }

        public static X509Certificate2Collection StoreGetMyCertificatesMachine()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            return StoreGetCertificates(store);
        }

        public static X509Certificate2Collection StoreGetAddressBookCertificates()
        {
            X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            return StoreGetCertificates(store);
        }

        public static X509Certificate2Collection StoreGetAddressBookCertificatesMachine()
        {
            X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.LocalMachine);
            return StoreGetCertificates(store);
        }

        /// <summary>
        /// "Other" here means the TrustedPeople store.
        /// </summary>
        public static X509Certificate2Collection StoreGetOtherCertificates()
        {
            X509Store store = new X509Store(StoreName.TrustedPeople, StoreLocation.CurrentUser);
            return StoreGetCertificates(store);
        }

        public static X509Certificate2Collection StoreGetOtherCertificatesMachine()
        {
            X509Store store = new X509Store(StoreName.TrustedPeople, StoreLocation.LocalMachine);
            return StoreGetCertificates(store);
        }

        /// <summary>
        /// Adds the certificate to the current user's personal store. An existing certificate with
        /// the same serial, or any failure while adding, is shown to the user rather than thrown,
        /// so the caller cannot tell from the return whether the add happened. Only a null
        /// certificate throws.
        /// </summary>
        public static void StoreSaveCertificateInPersonal(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (!StoreIsInPersonal(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.AddToStore;
                    // Assert lets this add go ahead even when callers higher up the stack do not
                    // hold the store permission, since a stack walk for it stops at this frame.
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    // MaxAllowed opens with the highest access the current account is granted, so
                    // a read-only store fails at Add, not at Open. ReadWrite is asked for too, since
                    // Mono opens a store read-only unless that flag is set.
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Add(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    // The error is shown and swallowed, so execution returns normally after a
                    // failed add.
                    Pelteza.Helper.UserMessage.ErrorMessage(Resources.ERROR_CERT_SAVE + exception.Message);
                }
            }
            else
            {
                Pelteza.Helper.UserMessage.ErrorMessage(Resources.ERROR_CERT_EXIST);
            }
        }

        /// <summary>
        /// Same add as StoreSaveCertificateInPersonal, except that a duplicate serial or a failed
        /// add throws an Exception, which suits callers that must react to the failure.
        /// </summary>
        public static void StoreSaveMyCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (!StoreIsInPersonal(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.AddToStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Add(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    throw new Exception(Resources.ERROR_MYCERT_SAVE + exception.Message);
                }
            }
            else
            {
                throw new Exception(Resources.ERROR_MYCERT_EXIST);
            }
        }

        /// <summary>
        /// Takes a base64 string holding a PFX and its password. Convert.FromBase64String throws
        /// FormatException on bad input before the inner overload runs and outside its try block,
        /// so that error propagates even though this variant otherwise reports errors through
        /// UserMessage.
        /// </summary>
        public static void StoreSaveCertificateInPersonal(string certificate, System.Security.SecureString password)
        {
            if (string.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_PFX_EMPTY);
            }
            // PersistKeySet keeps the imported private key in the key store after this
            // X509Certificate2 object is gone, which the personal-store copy needs in order to
            // keep using that key.
            StoreSaveCertificateInPersonal(new X509Certificate2(Convert.FromBase64String(certificate), Pelteza.Helper.Convertor.ToUnsecureString(password), X509KeyStorageFlags.PersistKeySet));
        }

        public static void StoreSaveMyCertificate(string certificate, System.Security.SecureString password)
        {
            if (string.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_PFX_EMPTY);
            }
            // Same import as the string StoreSaveCertificateInPersonal, but it reaches the
            // throwing StoreSaveMyCertificate, so duplicates and add failures throw here.
            StoreSaveMyCertificate(new X509Certificate2(Convert.FromBase64String(certificate), Pelteza.Helper.Convertor.ToUnsecureString(password), X509KeyStorageFlags.PersistKeySet));
        }

        /// <summary>
        /// Adds the certificate to the current user's AddressBook store, skipping it when
        /// StoreIsInAddressBook already finds its serial there. Failures and duplicates go to
        /// UserMessage.ErrorMessage, and only a null certificate throws.
        /// </summary>
        public static void StoreSaveCertificateInAddressBook(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (!StoreIsInAddressBook(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.AddToStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Add(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    Pelteza.Helper.UserMessage.ErrorMessage(Resources.ERROR_CERT_SAVE + exception.Message);
                }
            }
            else
            {
                Pelteza.Helper.UserMessage.ErrorMessage(Resources.ERROR_CERT_EXIST);
            }
        }

        /// <summary>
        /// Throwing counterpart of StoreSaveCertificateInAddressBook, with its own FRIENDCERT
        /// resource prefixes for the two errors.
        /// </summary>
        public static void StoreSaveFriendCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (!StoreIsInAddressBook(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.AddToStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Add(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    throw new Exception(Resources.ERROR_FRIENDCERT_SAVE + exception.Message);
                }
            }
            else
            {
                throw new Exception(Resources.ERROR_FRIENDCERT_EXIST);
            }
        }

        /// <summary>
        /// The base64 text is decoded and loaded without a password or key flags, so a certificate
        /// without a private key is what this expects. Decoding errors throw before the UserMessage
        /// handling is reached.
        /// </summary>
        public static void StoreSaveCertificateInAddressBook(string certificate)
        {
            if (string.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_CER_EMPTY);
            }
            StoreSaveCertificateInAddressBook(new X509Certificate2(Convert.FromBase64String(certificate)));
        }

        public static void StoreSaveFriendCertificate(string certificate)
        {
            if (string.IsNullOrEmpty(certificate))
            {
                throw new ArgumentNullException(Resources.ERROR_CER_EMPTY);
            }
            StoreSaveFriendCertificate(new X509Certificate2(Convert.FromBase64String(certificate)));
        }

        /// <summary>
        /// Removes the certificate from the current user's personal store. When StoreIsInPersonal
        /// returns false, nothing happens and nothing is reported. A failure during removal is
        /// shown to the user and not thrown.
        /// </summary>
        public static void StoreRemoveCertificateFromPersonal(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (StoreIsInPersonal(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    // RemoveFromStore is the permission flag needed for Remove, in place of the
                    // AddToStore used by the save methods.
                    permission.Flags = StorePermissionFlags.RemoveFromStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Remove(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    Pelteza.Helper.UserMessage.ErrorMessage(Resources.ERROR_CERT_REMOVE + exception.Message);
                }
            }
        }

        /// <summary>
        /// Throwing counterpart of StoreRemoveCertificateFromPersonal. An absent certificate is
        /// still a silent no-op.
        /// </summary>
        public static void StoreRemoveMyCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (StoreIsInPersonal(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.RemoveFromStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Remove(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    throw new Exception(Resources.ERROR_CERT_REMOVE + exception.Message);
                }
            }
        }

        /// <summary>
        /// Looks the serial up in the personal store first, so the certificate passed to Remove is
        /// the store's own copy. A serial with no match returns without error.
        /// </summary>
        public static void StoreRemoveMyCertificate(string serial)
        {
            if (string.IsNullOrEmpty(serial))
            {
                throw new ArgumentNullException(Resources.ERROR_SERIAL_EMPTY);
            }
            X509Certificate2 certificate = StoreGetPersonalBySerial(serial);
            if (certificate != null)
            {
                StoreRemoveMyCertificate(certificate);
            }
        }

        public static void StoreRemoveCertificateFromAddressBook(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (StoreIsInAddressBook(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.RemoveFromStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Remove(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    Pelteza.Helper.UserMessage.ErrorMessage(Resources.ERROR_CERT_REMOVE + exception.Message);
                }
            }
        }

        public static void StoreRemoveFriendCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(Resources.ERROR_CERT_EMPTY);
            }
            if (StoreIsInAddressBook(certificate))
            {
                try
                {
                    StorePermission permission = new StorePermission(PermissionState.Unrestricted);
                    permission.Flags = StorePermissionFlags.RemoveFromStore;
                    permission.Assert();
                    X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite | OpenFlags.MaxAllowed);
                    store.Remove(certificate);
                    store.Close();
                }
                catch (Exception exception)
                {
                    throw new Exception(Resources.ERROR_CERT_REMOVE + exception.Message);
                }
            }
        }

        /// <summary>
        /// Resolves the serial in the AddressBook store and removes the match. It goes through
        /// StoreRemoveCertificateFromAddressBook, so a failed removal is shown to the user, whereas
        /// StoreRemoveMyCertificate(string) reaches a variant that throws.
        /// </summary>
        public static void StoreRemoveFriendCertificate(string serial)
        {
            if (string.IsNullOrEmpty(serial))
            {
                throw new ArgumentNullException(Resources.ERROR_SERIAL_EMPTY);
            }
            X509Certificate2 certificate = StoreGetAddressBookBySerial(serial);
            if (certificate != null)
            {
                StoreRemoveCertificateFromAddressBook(certificate);
            }
        }

        /// <summary>
        /// Uses only the serial number of the given certificate, so another certificate with the
        /// same serial from a different issuer also counts as present. Passing null throws
        /// NullReferenceException when SerialNumber is read.
        /// </summary>
        public static bool StoreIsInAddressBook(X509Certificate2 certificate)
        {
            return StoreIsInAddressBook(certificate.SerialNumber);
        }

        public static bool StoreIsInAddressBook(string serial)
        {
            X509Store store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            // validOnly is false, so expired or untrusted certificates are matched as well.
            X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
            // Exactly one match is required. If two certificates in the store share the serial,
            // this returns false, while StoreGetBySerial would still return the first of them.
            if (certificates.Count == 1)
            {
                store.Close();
                return true;
            }
            store.Close();
            return false;
        }

        public static bool StoreIsInPersonal(X509Certificate2 certificate)
        {
            return StoreIsInPersonal(certificate.SerialNumber);
        }

        /// <summary>
        /// Same rule as StoreIsInAddressBook(string), applied to the current user's My store. The
        /// store is opened with OpenExistingOnly, so a missing store throws here instead of
        /// returning false.
        /// </summary>
        public static bool StoreIsInPersonal(string serial)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
            if (certificates.Count == 1)
            {
                store.Close();
                return true;
            }
            store.Close();
            return false;
        }

        /// <summary>
        /// HasPrivateKey is read from the passed object, not from the store's copy. So a
        /// public-only certificate whose serial is in the personal store gives false, even when the
        /// stored copy has a key.
        /// </summary>
        public static bool StoreInMyAndSecretKey(X509Certificate2 certificate)
        {
            if (StoreIsInPersonal(certificate) && certificate.HasPrivateKey)
            { 
                return true; 
            }
            return false;
        }

        /// <summary>
        /// Walks the serials in array order and returns the first one whose personal-store
        /// certificate has a private key. The value returned is the store certificate's
        /// SerialNumber, so its text can differ in format from the input. For example, with { "A1",
        /// "B2" }, where only B2 has a key, the result is B2's serial. An empty array or no match
        /// gives null.
        /// </summary>
        public static string StoreInMyAndSecretKey(string[] serials)
        {
            foreach (string serial in serials)
            {
                X509Certificate2 certificate = StoreGetPersonalBySerial(serial);
                if (certificate != null)
                {
                    if (certificate.HasPrivateKey)
                    {
                        return certificate.SerialNumber;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first certificate in the given store whose serial matches, or null when
        /// there is none. Unlike StoreIsInPersonal, more than one match is accepted here. Open or
        /// search failures are rethrown as an Exception with the ERROR_STORE_GETCERT prefix.
        /// </summary>
        public static X509Certificate2 StoreGetBySerial(X509Store store, string serial)
        {
            X509Certificate2 item = null;
            if (store == null)
            {
                throw new ArgumentNullException(Resources.ERROR_STORE_EMPTY);
            }
            try
            {
                store.Open(OpenFlags.OpenExistingOnly);
                X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindBySerialNumber, serial, false);
                // Index 0 is the first match in store enumeration order. No further rule chooses
                // among duplicates.
                if (certificates.Count > 0)
                {
                    item = certificates[0];
                }
                store.Close();
            }
            catch (Exception exception)
            {
                throw new Exception(Resources.ERROR_STORE_GETCERT + exception.Message);
            }
            return item;
        }

        /// <summary>
        /// The string names "My" and "AddressBook" used below select the same stores as
        /// StoreName.My and StoreName.AddressBook.
        /// </summary>
        public static X509Certificate2 StoreGetPersonalBySerial(string serial)
        {
            X509Store store = new X509Store("My", StoreLocation.CurrentUser);
            return StoreGetBySerial(store, serial);
        }

        public static X509Certificate2 StoreGetAddressBookBySerial(string serial)
        {
            X509Store store = new X509Store("AddressBook", StoreLocation.CurrentUser);
            return StoreGetBySerial(store, serial);
        }

        /// <summary>
        /// Searches four stores in a fixed order and returns the first hit: My for the current
        /// user, My for the local machine, AddressBook for the local machine, then AddressBook for
        /// the current user. A null result means none of the four has the serial.
        /// </summary>
        public static X509Certificate2 StoreGetBySerial(string serial)
        {
            X509Certificate2 item = null;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            item = StoreGetBySerial(store, serial);
            if (item != null)
            {
                return item;
            }
            // Each later store is searched only when the earlier ones returned null. Because
            // StoreGetBySerial(store, serial) throws when a store cannot be opened, such a failure
            // ends the whole search instead of moving on to the next store.
            store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            item = StoreGetBySerial(store, serial);
            if (item != null)
            {
                return item;
            }
            store = new X509Store(StoreName.AddressBook, StoreLocation.LocalMachine);
            item = StoreGetBySerial(store, serial);
            if (item != null)
            {
                return item;
            }
            store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            item = StoreGetBySerial(store, serial);
            return item;
        }
    }
}
