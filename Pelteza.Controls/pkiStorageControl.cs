/*
 * Keeps one vault open at a time: a PKIStorage plus its password as a SecureString. It mirrors the
 * storage's certificate and password records into two list views, with property grids for the
 * selected record and for the storage header. The host must set Parameters before calling Init,
 * which subscribes to storage state changes; Exit later unsubscribes. Most commands wrap their
 * work in Run, which turns exceptions into error messages. Create, Open, Save and Close let
 * exceptions reach the caller. Every structural change ends in FillLists, which rebuilds both
 * lists and reports the selection to the host through SendForm. The held password is shared by
 * opening, saving, PFX export and import, and store registration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

using Pelteza.Certificates.Check;
using Pelteza.Certificates.Helper;
using Pelteza.Helper;
using Pelteza.Storage;

namespace Pelteza.Controls
{
    /// <summary>
    /// The vault's main control. It owns one PKIStorage and its password, lists the certificate
    /// and password records in two tabs and shows the selected record's and the storage's
    /// properties beside them. States go to the host through StorageControlMessages.
    /// </summary>
    public partial class pkiStorageControl : UserControl
    {
        #region Enums

        /// <summary>
        /// Only SAVED is declared; Init compares Parameters.LoadMode with it to decide whether to
        /// reopen the last saved file.
        /// </summary>
        public enum LOADMODE { SAVED }

        public enum ENCRYPTIONMETHOD { AES }

        public enum USBMODE { FIRST }

        public enum USBFOLDERMODE { ROOT }

        /// <summary>
        /// NONE makes no backup copy, FOLDER copies into the chosen folder, DEFAULT into the
        /// program's default backup folder.
        /// </summary>
        public enum BACKUPMODE { NONE = 0, FOLDER = 1, DEFAULT = 2 }

        /// <summary>
        /// SendForm reports PASSWORDS while the Passwords tab is selected and CERTIFICATES
        /// otherwise.
        /// </summary>
        public enum VIEWMODE { CERTIFICATES, PASSWORDS }

        #endregion

        #region Texts

        /// <summary>
        /// Caption for the save prompt and for most tray messages.
        /// </summary>
        private const string TITLE = "pkiStorage";
        private const string MSG_READONLY = "The storage is read only: switch Read Only off to save it.";
        private const string MSG_SAVE_CHANGES = "The storage has changed. Save it?";
        private const string MSG_SAVED = "The storage is saved.";
        private const string MSG_PASSWORDS_DIFFER = "The password and its confirmation differ: the record is not added.";
        private const string MSG_REGISTERED = "The certificates are registered in the store.";
        private const string MSG_DEREGISTERED = "The certificates are removed from the store.";
        /// <summary>
        /// Used in the status report instead of the chain status list when VerifyChain returns
        /// true.
        /// </summary>
        private const string MSG_VALID = "valid";
        private const string TITLE_STATUS = "Certificate status";
        private const string TITLE_CERTIFICATE = "Certificate record";
        private const string TITLE_PASSWORD = "Password record";
        /// <summary>
        /// Two OpenFileDialog entries: pfx and cer files together, then all files.
        /// </summary>
        private const string FILTER_CERTIFICATES = "Certificates (*.pfx;*.cer)|*.pfx;*.cer|All files (*.*)|*.*";

        #endregion

        #region Fields

        /// <summary>
        /// Created once for the control's life. Close and a failed Open call Reset on it rather
        /// than replacing it, so StorageHeader and the lists always read the same instance.
        /// </summary>
        private PKIStorage _storage = new PKIStorage();
        /// <summary>
        /// Null until a password is given, and again after Close. Besides opening and saving, it
        /// protects each private-key record's PFX in CertificatesAdd and unlocks it in Certificate
        /// and Register, so it must match the password those records were exported under.
        /// </summary>
        private SecureString _password;

        #endregion

        public pkiStorageControl()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Set by adds, removals, record edits and header edits; cleared only by Save and Close.
        /// Close reads it to decide whether to offer saving.
        /// </summary>
        public bool Changed { get; set; }

        public StorageParameters Parameters { get; set; }

        /// <summary>
        /// Updated only through StorageMessages_StorageState when the storage reports a state, not
        /// by the control's own commands.
        /// </summary>
        public PKIStorage.STORAGESTATE State { get; set; }

        /// <summary>
        /// Target used when Close saves pending changes; set by Open and Save, cleared by Close.
        /// </summary>
        public string StorageFile { get; set; }

        /// <summary>
        /// Passes straight through to the storage; pgStorage edits this same object while a storage
        /// is open.
        /// </summary>
        public StorageInfo StorageHeader
        {
            get { return _storage.StorageHeader; }
            set { _storage.StorageHeader = value; }
        }

        #endregion

        #region Storage

        /// <summary>
        /// Wires the storage messages and, in LoadMode SAVED, opens the last saved storage.
        /// </summary>
        public void Init()
        {
            // Each Init adds another handler, so pair each call with one Exit.
            StorageMessages.StorageState += StorageMessages_StorageState;
            // The lists and the storage grid start empty before any file is read.
            _storage.Reset();
            FillLists();
            // Parameters is read here, so it must be assigned first. The reopen asks for the
            // password, and Run turns a wrong password or unreadable file into an error message.
            if ((Parameters.LoadMode == LOADMODE.SAVED) && File.Exists(Parameters.LastSaved))
            {
                Run(() => Open(Parameters.LastSaved, true));
            }
        }

        /// <summary>
        /// Creates a storage from the template and saves it with a new password asked twice.
        /// </summary>
        public void Create(string file)
        {
            // Closing first lets Close offer to save the current storage and deregister its
            // autoregistered certificates.
            if (_storage.State == PKIStorage.STORAGESTATE.OPENED) Close();
            // The answer goes straight into _password; a cancel leaves it null and nothing is
            // created.
            _password = AskPassword(true);
            if (_password == null) return;
            _storage.Create(file, (int)Parameters.EncryptionMode);
            // The new storage is written right away, so Changed is left as it is.
            _storage.Save(file, _password, (int)Parameters.EncryptionMode);
        }

        /// <summary>
        /// Opens a storage with a password asked now, or with the one held when askPassword is
        /// false; then registers its Autoregistration certificates.
        /// </summary>
        public void Open(string file, bool askPassword)
        {
            // With askPassword false the held password is reused; if none is held, the method
            // returns without doing anything.
            SecureString password = askPassword ? AskPassword(false) : _password;
            if (password == null) return;
            // The password is known before closing, so a cancelled prompt leaves the current
            // storage open.
            if (_storage.State == PKIStorage.STORAGESTATE.OPENED) Close();
            // Named before the storage reports OPENED, as the host then reads StorageFile
            StorageFile = file;
            try
            {
                _storage.Open(file, password, (int)Parameters.EncryptionMode);
            }
            catch
            {
                // A failed read never stays on screen. _password is replaced only after a
                // successful open.
                _storage.Reset();
                FillLists();
                throw;
            }
            _password = password;
            Parameters.LastOpened = file;
            // An entry is registered only when its serial is missing from the matching store:
            // Personal for entries with a private key, the address book otherwise. Each entry runs
            // in its own Run, so one failure shows an error and the loop goes on.
            foreach (AutoregistryInfo item in _storage.AutoregistryList)
            {
                Run(() =>
                {
                    if (!(item.PrivateKey ? StoreHelper.StoreIsInPersonal(item.Serial) : StoreHelper.StoreIsInAddressBook(item.Serial)))
                    {
                        Register(item.Certificate, item.PrivateKey);
                    }
                });
            }
            FillLists();
        }

        /// <summary>
        /// Saves the storage; with askPassword under a new password, to which each stored PFX is
        /// re-protected. The file that is replaced is first copied to the backup folder.
        /// </summary>
        public void Save(string file, bool askPassword)
        {
            // Checked before the password prompt, so a read-only storage throws to the caller
            // without asking anything.
            if (StorageHeader.ReadOnly) throw new Exception(MSG_READONLY);
            SecureString password = askPassword ? AskPassword(true) : _password;
            if (password == null) return;
            // Re-protection happens before the backup and the write. A record for which
            // CertificateChangePassword returns null keeps its previous content.
            if (askPassword)
            {
                foreach (CertificateInfo item in _storage.CertificateList)
                {
                    if (item.HasPrivateKey)
                    {
                        item.Certificate = CertificateHelper.CertificateChangePassword(item.Certificate, _password, password) ?? item.Certificate;
                    }
                }
            }
            // Backup runs only when the mode is not NONE and the target already exists. FOLDER and
            // DEFAULT both copy to Parameters.BackupFolder here. For keys.pks the copy is named
            // keys_ plus the local time as yyyyMMdd_HHmmss, then .pks. A copy from the same second
            // is overwritten.
            if ((Parameters.BackupMode != BACKUPMODE.NONE) && File.Exists(file))
            {
                File.Copy(file, Path.Combine(Parameters.BackupFolder, Path.GetFileNameWithoutExtension(file) + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + Path.GetExtension(file)), true);
            }
            // Set before the write, so StorageFile names the target even if writing throws.
            StorageFile = file;
            _storage.Save(file, password, (int)Parameters.EncryptionMode);
            // The held password and LastSaved change only after a successful write; LastSaved is
            // what Init reopens.
            _password = password;
            Parameters.LastSaved = file;
            Changed = false;
            StorageControlMessages.SendStorageTray(MSG_SAVED, TITLE);
        }

        /// <summary>
        /// Closes the storage, offering to save it when changed, and removes its Autoregistration
        /// certificates from the store.
        /// </summary>
        public void Close()
        {
            // Only Yes saves. The save reuses the held password and throws for a read-only
            // storage, which ends Close before anything is reset.
            if (Changed && (MessageBox.Show(MSG_SAVE_CHANGES, TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                Save(StorageFile, false);
            }
            // Autoregistered certificates leave the store on every close, each in its own Run so
            // one failure does not stop the rest.
            foreach (AutoregistryInfo item in _storage.AutoregistryList)
            {
                Run(() => Deregister(item.Certificate, item.Serial, item.PrivateKey));
            }
            // After this, Open(file, false) returns without opening, since no password is held.
            _storage.Reset();
            _password = null;
            StorageFile = null;
            Changed = false;
            FillLists();
        }

        public void Exit()
        {
            // Close may still prompt to save before the state handler is detached.
            Close();
            StorageMessages.StorageState -= StorageMessages_StorageState;
        }

        /// <summary>
        /// Asks the storage password and tells whether it is the one held.
        /// </summary>
        public bool CheckPassword()
        {
            // Both passwords are turned back into plain strings to compare them. Cancelling, an
            // empty entry or no held password each give false.
            SecureString password = AskPassword(false);
            return (password != null) && (_password != null) && (Convertor.ToUnsecureString(password) == Convertor.ToUnsecureString(_password));
        }

        #endregion

        #region Certificates

        public void CertificatesAddFromFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = FILTER_CERTIFICATES;
                // Every chosen file name goes to CertificatesListImport in one call, and Run
                // reports any failure.
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Run(() => CertificatesAdd(CertificateHelper.CertificatesListImport(dialog.FileNames)));
                }
            }
        }

        public void CertificatesAddFromUserStore()
        {
            CertificatesAddFromStore(Store.STORETYPE.CURRENTUSER);
        }

        public void CertificatesAddFromSystemStore()
        {
            CertificatesAddFromStore(Store.STORETYPE.LOCALMACHINE);
        }

        public void CertificatesRemove()
        {
            RemoveSelected(lvCertificates, _storage.CertificateList);
        }

        public void CertificateCopyToClipboard()
        {
            // Each SetText replaces the last, so with several rows selected the clipboard ends
            // with the last record's stored Base64 text, a PFX for private-key records.
            foreach (CertificateInfo item in Selected<CertificateInfo>(lvCertificates))
            {
                Clipboard.SetText(item.Certificate);
            }
        }

        public void CertificatesSend()
        {
            Run(() =>
            {
                // Private-key records are imported with the held password so the collection
                // carries their keys. The second argument is an empty collection.
                X509Certificate2Collection certificates = new X509Certificate2Collection();
                foreach (CertificateInfo item in Selected<CertificateInfo>(lvCertificates))
                {
                    certificates.Add(Certificate(item.Certificate, item.HasPrivateKey));
                }
                CertificateHelper.CertificatesSendByEmail(certificates, new X509Certificate2Collection());
            });
        }

        public void CertificateView()
        {
            ViewRecord(lvCertificates, TITLE_CERTIFICATE);
        }

        /// <summary>
        /// Verifies each selected certificate's chain, marks the revoked ones and shows the
        /// statuses in the tray.
        /// </summary>
        public void CertificatesStatus()
        {
            Run(() =>
            {
                StringBuilder report = new StringBuilder();
                using (CertificateUserControl check = new CertificateUserControl())
                {
                    foreach (CertificateInfo item in Selected<CertificateInfo>(lvCertificates))
                    {
                        // ChainStatus holds status names as strings. IsRevoked is set when the
                        // Revoked flag's name is among them. Example: an invalid chain with
                        // statuses Revoked and OfflineRevocation sets IsRevoked and reports "Name:
                        // Revoked, OfflineRevocation".
                        bool valid = check.VerifyChain(Certificate(item.Certificate, item.HasPrivateKey));
                        item.IsRevoked = Array.IndexOf(check.ChainStatus, X509ChainStatusFlags.Revoked.ToString()) >= 0;
                        report.AppendLine(item.Name + ": " + (valid ? MSG_VALID : String.Join(", ", check.ChainStatus)));
                    }
                }
                // Shows the new IsRevoked value when a checked record is the one in pgRecord.
                pgRecord.Refresh();
                StorageControlMessages.SendStorageTray(report.ToString(), TITLE_STATUS);
            });
        }

        public void CertificatesRegistration()
        {
            Run(() =>
            {
                // The tray message comes after the loop, even when nothing was selected. An
                // exception skips it and the remaining records.
                foreach (CertificateInfo item in Selected<CertificateInfo>(lvCertificates))
                {
                    Register(item.Certificate, item.HasPrivateKey);
                }
                StorageControlMessages.SendStorageTray(MSG_REGISTERED, TITLE);
            });
        }

        public void CertificatesDeregistration()
        {
            Run(() =>
            {
                foreach (CertificateInfo item in Selected<CertificateInfo>(lvCertificates))
                {
                    Deregister(item.Certificate, item.Serial, item.HasPrivateKey);
                }
                StorageControlMessages.SendStorageTray(MSG_DEREGISTERED, TITLE);
            });
        }

        private void CertificatesAddFromStore(Store.STORETYPE storeType)
        {
            using (storeForm form = new storeForm(storeType))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The other people's certificates come first, then the personal one if any, so
                    // records are added in that order.
                    X509Certificate2Collection certificates = new X509Certificate2Collection(form.StoreList.OtherPeopleCertificates);
                    if (form.StoreList.PersonalCertificate != null) certificates.Add(form.StoreList.PersonalCertificate);
                    Run(() => CertificatesAdd(certificates));
                }
            }
        }

        /// <summary>
        /// Adds a record for each certificate; one with a private key is kept as a PFX protected
        /// with the storage password, any other as the plain certificate.
        /// </summary>
        private void CertificatesAdd(X509Certificate2Collection certificates)
        {
            foreach (X509Certificate2 certificate in certificates)
            {
                CertificateInfo item = new CertificateInfo();
                // Display fields come from the certificate itself; Group and other fields keep
                // CertificateInfo's defaults.
                item.Name = CertificateHelper.GetCertificateOwnerName(certificate);
                item.Email = CertificateHelper.GetCertificateEmail(certificate);
                item.Issuer = CertificateHelper.GetCertificateIssuerName(certificate);
                item.Type = CertificateHelper.GetCertificateKeyUsage(certificate);
                item.Serial = certificate.SerialNumber;
                item.HasPrivateKey = certificate.HasPrivateKey;
                item.IssueDate = certificate.NotBefore;
                item.ExpireDate = certificate.NotAfter;
                // The PFX uses the held password, which Save re-protects whenever the storage
                // password changes.
                item.Certificate = Convert.ToBase64String(certificate.HasPrivateKey
                    ? certificate.Export(X509ContentType.Pfx, _password)
                    : certificate.Export(X509ContentType.Cert));
                _storage.CertificateList.Add(item);
            }
            // Set once, with a single refresh, after the whole batch.
            Changed = true;
            FillLists();
        }

        private X509Certificate2 Certificate(string content, bool privateKey)
        {
            // Rebuilds an X509Certificate2 from a record's Base64 content; private-key content
            // needs the held password.
            return privateKey ? CertificateHelper.CertificateImportPersonal(content, _password) : CertificateHelper.CertificateImport(content);
        }

        private void Register(string content, bool privateKey)
        {
            if (privateKey)
                StoreHelper.StoreSaveCertificateInPersonal(content, _password);
            else
                StoreHelper.StoreSaveCertificateInAddressBook(content);
        }

        private void Deregister(string content, string serial, bool privateKey)
        {
            // Removal goes by serial. The stored content is needed only to rebuild the certificate
            // whose key container is deleted next.
            if (privateKey)
                StoreHelper.StoreRemoveMyCertificate(serial);
            else
                StoreHelper.StoreRemoveFriendCertificate(serial);
            try
            {
                PrivateKeyHelper.DeleteContainer(Certificate(content, privateKey));
            }
            catch
            {
                // The key container is found through Windows-only calls (crypt32.dll, the user's
                // SID); where they fail the certificate is still out of the store.
            }
        }

        #endregion

        #region Passwords

        /// <summary>
        /// Asks a new password record; it is kept when its password and confirmation agree.
        /// </summary>
        public void PasswordAdd()
        {
            // ConfirmPassword starts empty so the form shows a blank confirmation. PasswordGroups
            // hands the form the storage's existing groups.
            PasswordInfo item = new PasswordInfo();
            item.ConfirmPassword = "";
            item.PasswordGroups = _storage.PasswordGroups;
            using (propertiesForm form = new propertiesForm(item, TITLE_PASSWORD))
            {
                // On cancel the record is dropped; it was never added to the list.
                if (form.ShowDialog() != DialogResult.OK) return;
            }
            // Ordinal string equality. On a mismatch the record is discarded, not shown again.
            if (item.Password != item.ConfirmPassword)
            {
                StorageControlMessages.SendStorageTray(MSG_PASSWORDS_DIFFER, TITLE_PASSWORD);
                return;
            }
            // After the check, ConfirmPassword is set to a fixed non-empty value and kept with the
            // record.
            item.ConfirmPassword = "-";
            _storage.PasswordList.Add(item);
            Changed = true;
            FillLists();
        }

        public void PasswordsRemove()
        {
            RemoveSelected(lvPasswords, _storage.PasswordList);
        }

        /// <summary>
        /// Shows the selected password record with the password in clear for PasswordTime
        /// seconds, then masked again.
        /// </summary>
        public void PasswordView()
        {
            foreach (PasswordInfo item in Selected<PasswordInfo>(lvPasswords))
            {
                // False shows the password in clear. The timer and the line after the dialog both
                // set it back to true.
                item.PasswordMode = false;
                using (propertiesForm form = new propertiesForm(item, TITLE_PASSWORD))
                using (Timer timer = new Timer())
                {
                    // PasswordTime 10 gives 10000 ms; 0 or less is raised to 1 second. This
                    // Windows Forms timer ticks on the UI thread during ShowDialog, so the handler
                    // can refresh the open form.
                    timer.Interval = Math.Max(1, Parameters.PasswordTime) * 1000;
                    timer.Tick += (sender, e) =>
                    {
                        timer.Stop();
                        item.PasswordMode = true;
                        form.RefreshRecord();
                    };
                    timer.Start();
                    // OK marks the storage changed and refreshes the selected rows. With several
                    // rows selected, the dialogs open one after another.
                    if (form.ShowDialog() == DialogResult.OK) RecordChanged();
                }
                item.PasswordMode = true;
            }
        }

        #endregion

        #region View

        /// <summary>
        /// Rebuilds both lists from the storage and tags each row with its record so a selection
        /// maps back to it. Clearing the lists drops any selection, so the record grid is emptied.
        /// The storage grid shows the header only while the storage itself reports OPENED.
        /// </summary>
        private void FillLists()
        {
            lvCertificates.Items.Clear();
            lvPasswords.Items.Clear();
            foreach (CertificateInfo item in _storage.CertificateList)
            {
                // Add returns the new row, which gets its record as Tag.
                lvCertificates.Items.Add(new ListViewItem(Texts(item))).Tag = item;
            }
            foreach (PasswordInfo item in _storage.PasswordList)
            {
                lvPasswords.Items.Add(new ListViewItem(Texts(item))).Tag = item;
            }
            pgRecord.SelectedObject = null;
            pgStorage.SelectedObject = (_storage.State == PKIStorage.STORAGESTATE.OPENED) ? StorageHeader : null;
            SendForm();
        }

        /// <summary>
        /// Texts follow the list column order: six for a certificate, four for a password record.
        /// Anything that is not a CertificateInfo is cast to PasswordInfo, which throws
        /// InvalidCastException for other types.
        /// </summary>
        private static string[] Texts(object record)
        {
            CertificateInfo cert = record as CertificateInfo;
            if (cert != null)
            {
                return new[] { cert.Name, cert.Email, cert.Serial, cert.Issuer, cert.ExpireDate.ToShortDateString(), cert.Group };
            }
            PasswordInfo psw = (PasswordInfo)record;
            return new[] { psw.Resource, psw.Id, psw.Group, psw.Comment };
        }

        /// <summary>
        /// Casts each selected row's Tag, so T must be the record type FillLists put in that list.
        /// </summary>
        private static List<T> Selected<T>(ListView list)
        {
            List<T> items = new List<T>();
            foreach (ListViewItem lvi in list.SelectedItems)
            {
                items.Add((T)lvi.Tag);
            }
            return items;
        }

        /// <summary>
        /// Records are removed by reference. Changed is set and the lists are rebuilt even when
        /// nothing was selected.
        /// </summary>
        private void RemoveSelected<T>(ListView list, List<T> records)
        {
            foreach (T item in Selected<T>(list))
            {
                records.Remove(item);
            }
            Changed = true;
            FillLists();
        }

        private void ViewRecord(ListView list, string title)
        {
            // Only a single selection opens the dialog; none or several do nothing.
            if (list.SelectedItems.Count != 1) return;
            using (propertiesForm form = new propertiesForm(list.SelectedItems[0].Tag, title))
            {
                if (form.ShowDialog() == DialogResult.OK) RecordChanged();
            }
        }

        /// <summary>
        /// Marks the storage changed and shows the selected records' new values.
        /// </summary>
        private void RecordChanged()
        {
            Changed = true;
            // Both lists are checked because the edited record can be in either. Sub-item i gets
            // Texts entry i, which relies on the column order.
            foreach (ListView list in new[] { lvCertificates, lvPasswords })
            {
                foreach (ListViewItem lvi in list.SelectedItems)
                {
                    string[] texts = Texts(lvi.Tag);
                    for (int i = 0; i < texts.Length; i++) lvi.SubItems[i].Text = texts[i];
                }
            }
            pgRecord.Refresh();
        }

        private void SendForm()
        {
            FormStateInfo formInfo = new FormStateInfo();
            // Counts both lists' selections, not only the visible one.
            formInfo.CertificateCount = lvCertificates.SelectedItems.Count;
            formInfo.PasswordsCount = lvPasswords.SelectedItems.Count;
            formInfo.ViewMode = (tabRecords.SelectedTab == pagePasswords) ? VIEWMODE.PASSWORDS : VIEWMODE.CERTIFICATES;
            StorageControlMessages.SendStorageForm(formInfo);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Asks a password through passwordForm (twice with confirm); null when cancelled.
        /// </summary>
        private static SecureString AskPassword(bool confirm)
        {
            // The dialog writes its result to CertificateHelper._password when it closes, so the
            // value is read only after the dialog is gone.
            using (passwordForm form = new passwordForm(confirm))
            {
                form.ShowDialog();
            }
            // Cancel leaves an empty string, so cancelling and an empty entry both return null.
            if (String.IsNullOrEmpty(CertificateHelper._password)) return null;
            SecureString password = new SecureString();
            foreach (char c in CertificateHelper._password) password.AppendChar(c);
            // Emptied after copying so the plain text does not stay in the shared field.
            CertificateHelper._password = "";
            return password;
        }

        /// <summary>
        /// Runs a command, showing its error to the user.
        /// </summary>
        private static void Run(Action action)
        {
            // Only the exception's message reaches UserMessage.ErrorMessage, and the caller goes
            // on as if the action had finished.
            try
            {
                action();
            }
            catch (Exception e)
            {
                UserMessage.ErrorMessage(e.Message);
            }
        }

        #endregion

        #region Event handlers

        private void StorageMessages_StorageState(PKIStorage.STORAGESTATE state)
        {
            // Keeps the state and forwards it to the host unchanged.
            State = state;
            StorageControlMessages.SendStorageState(state);
        }

        private void lvRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;
            // A record is shown only for a single selection; none or several clear the grid.
            pgRecord.SelectedObject = (list.SelectedItems.Count == 1) ? list.SelectedItems[0].Tag : null;
            SendForm();
        }

        private void tabRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-runs the selection handler for the list now visible, so pgRecord and the host
            // follow the active tab.
            lvRecords_SelectedIndexChanged((tabRecords.SelectedTab == pagePasswords) ? lvPasswords : lvCertificates, e);
        }

        private void pgRecord_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            RecordChanged();
        }

        private void pgStorage_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid edits StorageHeader in place, so only the flag needs setting; the lists are
            // not affected.
            Changed = true;
        }

        private void lvCertificates_DoubleClick(object sender, EventArgs e)
        {
            CertificateView();
        }

        private void lvPasswords_DoubleClick(object sender, EventArgs e)
        {
            PasswordView();
        }

        #endregion
    }
}
