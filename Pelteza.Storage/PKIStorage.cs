/*
 * Holds certificate records, password records, autoregistration entries and a header in memory,
 * and moves them to and from a file that stores a DataSet as XML, compressed and then encrypted
 * with a password. Open reads the file bytes, decrypts them with Core.DecryptBytes, decompresses
 * them with SECOMPRESS, loads the XML into the private DataSet and then fills the header, password
 * list and certificate list from its tables. Save first writes the lists back into the tables and
 * then runs the same path in reverse. Create copies a template file from the folder of the
 * executing assembly and opens it. Every State change is broadcast through StorageMessages, so
 * hosts see an IN* state during an operation and OPENED or NONE afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;

using Pelteza.Cryptography;

using Pelteza.Compress;

namespace Pelteza.Storage
{
    /// <summary>
    /// The storage is not bound to one path: StorageHeader.FileName records the path given to Open,
    /// while Save takes its own path argument, so the same data can be written to another file.
    /// </summary>
    public class PKIStorage
    {
        #region fields
        /// <summary>
        /// Null until the first Open, which Create also goes through; Save tests it to decide
        /// whether there is anything to write. Open replaces it with a new DataSet before reading,
        /// so a failed Open leaves a new, possibly partly filled set here.
        /// </summary>
        private DataSet _storage;
        /// <summary>
        /// Backing field for State; assign through the property so that hosts are notified.
        /// </summary>
        private STORAGESTATE _state;
        /// <summary>
        /// Fixed culture for every date written to or read from the tables, so a file saved on one
        /// machine parses on another whatever the local settings. With en-US a date is written
        /// month first with a 12-hour AM/PM time, and Convert.ToDateTime reads it back with the
        /// same culture.
        /// </summary>
        private CultureInfo _culture = new CultureInfo("en-US");
        #endregion

        #region constructor
        /// <summary>
        /// Конструктор
        /// </summary>
        public PKIStorage()
        {
            // The lists start empty rather than null, so callers can add records before any file
            // is opened; StorageHeader stays null until Open, Create or Reset sets it.
            CertificateList = new List<CertificateInfo>();
            CertificateGroups = new List<string>();
            PasswordList = new List<PasswordInfo>();
            PasswordGroups = new List<string>();
            AutoregistryList = new List<AutoregistryInfo>();
            // Goes through the setter, so a NONE notification is sent while the object is still
            // being constructed.
            State = STORAGESTATE.NONE;
        }
        #endregion
        #region properties
        /// <summary>
        /// Свойства хранилища
        /// </summary>
        public StorageInfo StorageHeader{ get; set; }

        /// <summary>
        /// Список сертификатов
        /// </summary>
        public List<CertificateInfo> CertificateList { get; set; }

        /// <summary>
        /// Список групп сертификатов
        /// </summary>
        public List<string> CertificateGroups { get; set; }

        /// <summary>
        /// Список паролей
        /// </summary>
        public List<PasswordInfo> PasswordList { get; set; }

        /// <summary>
        /// Список групп паролей
        /// </summary>
        public List<string> PasswordGroups { get; set; }

        /// <summary>
        /// Лист автоматической регистрации
        /// </summary>
        public List<AutoregistryInfo> AutoregistryList { get; set; }

        /// <summary>
        /// Состояние
        /// </summary>
        public STORAGESTATE State 
        { 
            get
            {
                return _state;
            }
            set
            {
                // The field is set before the notification, so anything that reads State during
                // SendStorageState sees the new value.
                _state = value;
                // Sent on every assignment, even when the value does not change, so one operation
                // can produce repeated notifications of the same state.
                StorageMessages.SendStorageState(_state);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Метод для чтения файла хранилища
        /// </summary>
        /// <param name="storageFile">Полный путь к файлу хранилища</param>
        /// <param name="password">Пароль к хранилищу</param>
        public void Open(string storageFile, SecureString password, int encryptionMethod)
        {
            // Each stage below has its own try that resets State to NONE and throws a message
            // naming the stage. The outer catch then wraps that message again in
            // ERROR_STORAGE_READ, so callers get the stage text nested inside the general read
            // error.
            try
            {
                // Set before any file access, so hosts see the operation start even if the very
                // first read fails.
                State = STORAGESTATE.INOPEN;
                // initialize
                _storage = new DataSet();
                // The three stages in order: raw file bytes, decrypted but still compressed bytes,
                // then XML bytes.
                byte[] encrypted, xml, compressed;

                // reading all file
                try
                {
                    // The whole file is loaded at once; a missing or locked file ends here with
                    // ERROR_LOAD.
                    encrypted = File.ReadAllBytes(storageFile);
                }
                catch (Exception exp)
                {
                    State = STORAGESTATE.NONE;
                    // The original exception is not kept as InnerException; only its Message is
                    // appended to the formatted text.
                    throw new Exception(String.Format(Resource.ERROR_LOAD, storageFile) + exp.Message);
                }

                // Save builds the same parameters, so a file written by Save is decrypted here
                // with the same settings.
                EncryptParameters enparams = new EncryptParameters();
                enparams.ExtPassword = true;

                // decrypt all file
                try
                {
                    // Both branches make the same DecryptBytes call, so encryptionMethod 0 and any
                    // other value give the same result.
                    switch (encryptionMethod)
                    {
                        case 0:
                            compressed = Core.DecryptBytes(encrypted, password, enparams);
                            break;
                        default:
                            compressed = Core.DecryptBytes(encrypted, password, enparams);
                            break;
                    }
                }
                catch
                {
                    // This catch takes no exception object, so unlike the other stages any failure
                    // inside DecryptBytes ends with the same text and no underlying message.
                    State = STORAGESTATE.NONE;
                    throw new Exception(string.Format(Resource.ERROR_DECRYPT, storageFile));
                }

                // decompress
                try
                {
                    SECOMPRESS compress = new SECOMPRESS();
                    // The decompressed bytes are expected to be the XML that Save produced with
                    // WriteXml.
                    xml = compress.DecompressBuffer(compressed);
                }
                catch (Exception exp)
                {
                    State = STORAGESTATE.NONE;
                    throw new Exception(string.Format(Resource.ERROR_DECOMPRESS, storageFile) + exp.Message);
                }

                // reading all xml structure
                try
                {
                    Stream stream = new MemoryStream(xml);
                    // ReadXml fills the DataSet created above; its tables are what the Read*
                    // helpers look up by name.
                    _storage.ReadXml(stream);
                }
                catch (Exception exp)
                {
                    State = STORAGESTATE.NONE;
                    throw new Exception(string.Format(Resource.ERROR_CONVERTTOXML, storageFile) + exp.Message);
                }

                // header
                try
                {
                    // ReadStorageInfo swallows errors from reading the table, so a missing Storage
                    // table or row gives a default header instead of failing. This catch covers
                    // creating the StorageInfo and setting FileName.
                    ReadStorageInfo();
                    // FileName comes from the path passed in, not from the file contents, and Save
                    // does not change it.
                    StorageHeader.FileName = storageFile;
                }
                catch (Exception exp)
                {
                    State = STORAGESTATE.NONE;
                    throw new Exception(string.Format(Resource.ERROR_HEADER, storageFile) + exp.Message);
                }
                // passwords
                try
                {
                    // Passwords are read before certificates, so if this step fails the
                    // certificate lists keep what they held before this Open.
                    ReadPasswordList();
                }
                catch (Exception exp)
                {
                    State = STORAGESTATE.NONE;
                    throw new Exception(string.Format(Resource.ERROR_PSWLIST, storageFile) + exp.Message);
                }
                // certificates
                try
                {
                    // This call also rebuilds AutoregistryList and CertificateGroups, so all three
                    // come from the same table.
                    ReadCertificateList();   
                }
                catch (Exception exp)
                {
                    State = STORAGESTATE.NONE;
                    throw new Exception(string.Format(Resource.ERROR_CERTLIST, storageFile) + exp.Message);
                }
            }
            catch (Exception exp)
            {
                State = STORAGESTATE.NONE;
                throw new Exception(string.Format(Resource.ERROR_STORAGE_READ, storageFile, exp.Message));
            }
            // Reached only when every stage succeeded; any failure has already rethrown with State
            // at NONE.
            State = STORAGESTATE.OPENED;
        }

        /// <summary>
        /// Метод для сохранения файла хранилища
        /// </summary>
        /// <param name="storageFile">Полный путь к файлу хранилища</param>
        /// <param name="password">Пароль к хранилищу</param>
        public void Save(string storageFile, SecureString password, int encryptionMethod)
        {
            // check if open
            if (_storage != null)
            {
                // The three Write* calls copy the header and lists into the DataSet tables before
                // serialising. They run outside the try, so their exceptions are not wrapped in
                // ERROR_STORAGE_SAVE.
                State = STORAGESTATE.INSAVE;
                
                // Header
                WriteStorageInfo();

                // Passwords
                WritePasswordsList();

                // Certificates
                WriteCertificatesList();

                // saving
                try
                {
                    byte[] xml, compressed, encrypted;
                    
                    // store all DataSet to memopystream
                    MemoryStream stream = new MemoryStream();
                    // WriteXml writes the current contents of every table, including the rows just
                    // rebuilt from the lists; ToArray then returns the bytes written.
                    _storage.WriteXml(stream);
                    xml = stream.ToArray();

                    //compress
                    try
                    {
                        SECOMPRESS compress = new SECOMPRESS();
                        // Compressing before encrypting mirrors Open, which decrypts first and
                        // then decompresses.
                        compressed = compress.CompressBuffer(xml);
                    }
                    catch (Exception exp)
                    {
                        // On failure State goes back to OPENED rather than NONE, because the
                        // loaded data is still in memory and can be saved again.
                        State = STORAGESTATE.OPENED;
                        StorageMessages.SendStorageState(State);
                        throw new Exception(string.Format(Resource.ERROR_COMPRESS, storageFile) + exp.Message);
                    }

                    EncryptParameters enparams = new EncryptParameters();
                    enparams.ExtPassword = true;

                    try
                    {
                        // As in Open, every encryptionMethod value leads to the same EncryptBytes
                        // call.
                        switch (encryptionMethod)
                        {
                            case 0:
                                encrypted = Core.EncryptBytes(compressed, password, enparams);
                                break;
                            default:
                                encrypted = Core.EncryptBytes(compressed, password, enparams);
                                break;
                        }
                    }
                    catch (Exception exp)
                    {
                        State = STORAGESTATE.OPENED;                        
                        throw new Exception(string.Format(Resource.ERROR_ENCRYPT, storageFile) + exp.Message);
                    }


                    // write all file        
                    try
                    {
                        // WriteAllBytes replaces any existing file at storageFile; the target need
                        // not be the file that was opened.
                        File.WriteAllBytes(storageFile, encrypted);
                    } 
                    catch (Exception exp)
                    {
                        State = STORAGESTATE.OPENED;                        
                        throw new Exception(string.Format(Resource.ERROR_SAVE, storageFile) + exp.Message);
                    }
                }
                catch (Exception exp)
                {
                    // Wraps the stage message again in ERROR_STORAGE_SAVE, so callers see it
                    // nested, as with Open.
                    State = STORAGESTATE.OPENED;                    
                    throw new Exception(String.Format(Resource.ERROR_STORAGE_SAVE, storageFile, exp.Message));
                }
                // A Save on a storage that was never opened skips the whole block, including this
                // line, and sends no notification.
                State = STORAGESTATE.OPENED;
            }
        }

        /// <summary>
        /// Метод создания нового файла хранилища
        /// </summary>
        /// <param name="newStorageFile">Полный путь к файлу хранилища</param>
        public void Create(string newStorageFile, int encryptionMethod)
        {
            string path = "";
            // Filled character by character from Resource.XML below and passed to Open, so the
            // template file must decrypt with that string.
            SecureString password = new SecureString();
            
            State = STORAGESTATE.INCREATE;

            // copy file
            try
            {
                // path for file
                path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // The template named by SOURCE_STORAGE is looked up in the folder of the executing
                // assembly, not the working directory. Because overwrite is true, any existing
                // file at newStorageFile is replaced.
                File.Copy(path + "\\" + Resource.SOURCE_STORAGE, newStorageFile, true);
            }
            catch (Exception exp)
            {
                // If the copy fails, nothing is opened and State goes back to NONE.
                State = STORAGESTATE.NONE;
                throw new Exception(String.Format(Resource.ERROR_COPY, newStorageFile) + exp.Message);
            }
            // open new storage
            try
            {
                foreach (char c in Resource.XML)
                {
                    password.AppendChar(c);
                }
                // Open replaces _storage and the lists with the template's contents and sets
                // StorageHeader.FileName to the new path. Its errors arrive here already wrapped
                // in ERROR_STORAGE_READ.
                Open(newStorageFile, password, encryptionMethod);
            }
            catch (Exception exp)
            {
                // A failure after the copy leaves the copied file on disk; only the state is
                // reset.
                State = STORAGESTATE.NONE;
                throw new Exception(String.Format(Resource.ERROR_STORAGE_CREATE, newStorageFile, exp.Message));
            }
            // Open has already set OPENED on success; assigning it again sends one more
            // notification with the same value.
            State = STORAGESTATE.OPENED;
        }

        /// <summary>
        /// Метод полного сброса хранилища
        /// </summary>
        public void Reset()
        {
            // Only the record lists and the header are reset; CertificateGroups, PasswordGroups
            // and _storage stay as they are until the next Open rebuilds them.
            CertificateList.Clear();
            PasswordList.Clear();
            AutoregistryList.Clear();
            
            // A new StorageInfo replaces the header, so StorageHeader is not null after Reset.
            StorageHeader = new StorageInfo();
            State = STORAGESTATE.NONE;
        }

        /// <summary>
        /// Чтение хедера хранилища
        /// </summary>
        private void ReadStorageInfo()
        {
            // A new header object is made on every read, so fields that fail to parse below keep
            // StorageInfo's own defaults rather than values from an earlier file.
            StorageHeader = new StorageInfo();
            try
            {
                // Only the first row of the Storage table is used. A missing table or an empty one
                // throws here and is swallowed by the outer catch, leaving the new header with no
                // values read.
                DataRow row = _storage.Tables[Resource.TBL_ST].Rows[0];
                StorageHeader.Name = row[Resource.RST_NAME].ToString();
                // new Version needs dotted numeric text such as "2.0"; anything else, including an
                // empty cell, throws and Version is left unset.
                try { StorageHeader.Version = new Version(row[Resource.RST_VER].ToString()); }
                catch { }
                StorageHeader.Comment = row[Resource.RST_COMMENT].ToString();
                // Parsed with the en-US culture to match the ToString(_culture) used when saving.
                try { StorageHeader.CreateDate = Convert.ToDateTime(row[Resource.RST_DATE], _culture); }
                catch { }
                try { StorageHeader.ChangeDate = Convert.ToDateTime(row[Resource.RST_CHDATE], _culture); }
                catch { }
                // Convert.ToBoolean on a string accepts "True" or "False" in any letter case,
                // which is what bool.ToString writes in WriteStorageInfo; other text throws and
                // the flag keeps its default.
                try { StorageHeader.PasswordsList = Convert.ToBoolean(row[Resource.RST_PSWLIST]); }
                catch { }
                try { StorageHeader.ReadOnly = Convert.ToBoolean(row[Resource.RST_READONLY]); }
                catch { }
            }
            catch { 
            }
        }

        /// <summary>
        /// Запись хедера хранилища
        /// </summary>
        private void WriteStorageInfo()
        {
            // The Storage table must already exist, as it does in a DataSet loaded by Open; unlike
            // the password and certificate tables, it is not created here. Clearing first keeps
            // exactly one header row.
            _storage.Tables[Resource.TBL_ST].Rows.Clear();
            DataRow row = _storage.Tables[Resource.TBL_ST].NewRow();
            row[Resource.RST_NAME] = StorageHeader.Name;
            row[Resource.RST_VER] = StorageHeader.Version;
            row[Resource.RST_COMMENT] = StorageHeader.Comment;
            row[Resource.RST_DATE] = StorageHeader.CreateDate.ToString(_culture);
            // The change date is the time of this save; StorageHeader.ChangeDate itself is not
            // updated, so it keeps the value read at Open.
            row[Resource.RST_CHDATE] = DateTime.Now.ToString(_culture);
            row[Resource.RST_PSWLIST] = StorageHeader.PasswordsList.ToString();
            row[Resource.RST_READONLY] = StorageHeader.ReadOnly.ToString();
            _storage.Tables[Resource.TBL_ST].Rows.Add(row);
            // Marks the new row as unchanged so the table holds no pending edits; WriteXml writes
            // the row either way.
            _storage.Tables[Resource.TBL_ST].AcceptChanges();
        }

        /// <summary>
        /// Чтение списка сертификатов
        /// </summary>
        private void ReadCertificateList()
        {

            // All three lists are cleared even when the table is absent, so a file without a
            // Certificates table ends with empty lists.
            CertificateList.Clear();
            AutoregistryList.Clear();
            CertificateGroups.Clear();

            //
            // reading user certificates
            DataTable list = _storage.Tables[Resource.TBL_CERT];
            if ((list != null)&&(list.Rows.Count>0))
            {
                foreach (DataRow row in list.Rows)
                {
                    CertificateInfo item = new CertificateInfo();
                    // These unguarded reads throw if a column is missing, which aborts the whole
                    // certificate read and makes Open fail with ERROR_CERTLIST; empty cells
                    // (DBNull) become empty strings.
                    item.Name = row[Resource.RC_NAME].ToString();
                    item.Email = row[Resource.RC_EMAIL].ToString();
                    item.Serial = row[Resource.RC_SERIAL].ToString();
                    item.Issuer = row[Resource.RC_ISSUER].ToString();
                    item.Comment = row[Resource.RC_COMMENT].ToString();
                    item.Group = row[Resource.RC_GROUP].ToString();
                    // Each try below guards one field: a missing column or an unparseable value
                    // leaves that field at its default while the rest of the row is still read.
                    try { item.Certificate = row[Resource.RC_CERT].ToString(); }
                    catch { }
                    try { item.HasPrivateKey = Convert.ToBoolean(row[Resource.RC_KEY]); }
                    catch { }
                    try { item.IsRevoked = Convert.ToBoolean(row[Resource.RC_REVOKED]); }
                    catch { }
                    try { item.Autoregistration = Convert.ToBoolean(row[Resource.RC_AUTOREG]); }
                    catch { }
                    try { item.IssueDate = Convert.ToDateTime(row[Resource.RC_ISSUEDATE], _culture); }
                    catch { }
                    try { item.ExpireDate = Convert.ToDateTime(row[Resource.RC_EXPIREDATE], _culture); }
                    catch { }
                    // Type is read without a guard, like the fields above, so a missing Type
                    // column fails the whole read.
                    item.Type = row[Resource.RC_TYPE].ToString();
                    try { item.CreateDate = Convert.ToDateTime(row[Resource.RC_DATE], _culture); }
                    catch { }
                    // The record is added before the autoregistration check, so every row appears
                    // in CertificateList whether or not it also gets an AutoregistryInfo.
                    CertificateList.Add(item);

                    // Entries are made only for rows whose Autoregistration flag parsed as true.
                    // Save does not write AutoregistryList, so it is rebuilt from this flag on
                    // every Open.
                    if (item.Autoregistration){
                        AutoregistryInfo ar = new AutoregistryInfo();
                        ar.Name = item.Name;
                        ar.Issuer = item.Issuer;
                        ar.Certificate = item.Certificate;
                        ar.PrivateKey = item.HasPrivateKey;
                        ar.Serial = item.Serial;
                        AutoregistryList.Add(ar);
                    }
                }
                // Groups are rebuilt from the records read.
                foreach (CertificateInfo item in CertificateList)
                {
                    // Keeps distinct groups in first-seen order: rows with groups "A", "B", "A",
                    // "" give "A", "B", "", with the empty group kept as a group of its own.
                    // Groups are not stored separately, so a group with no certificate does not
                    // survive Save and Open.
                    if (!CertificateGroups.Contains(item.Group))
                    {
                        CertificateGroups.Add(item.Group);
                    }
                }
            }
        }

        /// <summary>
        /// Сохранение списка сертификатов
        /// </summary>
        private void WriteCertificatesList()
        {
            DataTable list = _storage.Tables[Resource.TBL_CERT];

            // An existing table keeps all its columns, including any not listed below; only its
            // rows are replaced.
            if (list != null)
                list.Rows.Clear();
            else
            {
                // table not existing - create it
                _storage.Tables.Add(Resource.TBL_CERT);
                // Every column is created as string; booleans and dates are stored as text and
                // parsed back on read.
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_NAME, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_EMAIL, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_SERIAL, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_ISSUER, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_COMMENT, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_CERT, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_KEY, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_REVOKED, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_AUTOREG, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_ISSUEDATE, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_EXPIREDATE, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_TYPE, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_GROUP, typeof(string));
                _storage.Tables[Resource.TBL_CERT].Columns.Add(Resource.RC_DATE, typeof(string));
            }

            // Rows are written in list order, so the order of CertificateList is kept in the file.
            foreach (CertificateInfo cert in CertificateList)
            {
                DataRow row = _storage.Tables[Resource.TBL_CERT].NewRow();
                row[Resource.RC_NAME] = cert.Name;
                row[Resource.RC_EMAIL] = cert.Email;
                row[Resource.RC_SERIAL] = cert.Serial;
                row[Resource.RC_ISSUER] = cert.Issuer;
                row[Resource.RC_COMMENT] = cert.Comment;
                row[Resource.RC_CERT] = cert.Certificate;
                row[Resource.RC_KEY] = cert.HasPrivateKey.ToString();
                row[Resource.RC_REVOKED] = cert.IsRevoked.ToString();
                row[Resource.RC_AUTOREG] = cert.Autoregistration.ToString();
                // Dates use _culture so that ReadCertificateList can parse them back on any
                // machine.
                row[Resource.RC_ISSUEDATE] = cert.IssueDate.ToString(_culture);
                row[Resource.RC_EXPIREDATE] = cert.ExpireDate.ToString(_culture);
                row[Resource.RC_TYPE] = cert.Type;
                row[Resource.RC_GROUP] = cert.Group;
                row[Resource.RC_DATE] = cert.CreateDate.ToString(_culture);
                _storage.Tables[Resource.TBL_CERT].Rows.Add(row);
            }
            _storage.Tables[Resource.TBL_CERT].AcceptChanges();
        }

        /// <summary>
        /// Чтение паролей
        /// </summary>
        private void ReadPasswordList()
        {
            PasswordList.Clear();
            PasswordGroups.Clear();

            //
            // reading user passwords
            DataTable list = _storage.Tables[Resource.TBL_PSW];
            // Without the table or without rows, both lists stay empty after the clear above.
            if ((list != null) && (list.Rows.Count > 0))
            {
                foreach (DataRow row in list.Rows)
                {
                    PasswordInfo item = new PasswordInfo();
                    // One try covers all fields, so the first missing column stops filling this
                    // item, yet the item is still added. For example, if the Question column is
                    // absent, each item keeps Resource, Id, Password and Phrase and leaves
                    // Question, Answer, Comment, Group and CreateDate at their defaults.
                    try 
                    {
                        // Resource is paired with the RPSW_URL column; WritePasswordsList uses the
                        // same pairing, so the value round-trips.
                        item.Resource = row[Resource.RPSW_URL].ToString();
                        item.Id = row[Resource.RPSW_ID].ToString();
                        item.Password = row[Resource.RPSW_PSW].ToString();
                        item.Phrase = row[Resource.RPSW_PHRASE].ToString();
                        item.Question = row[Resource.RPSW_QUESTION].ToString();
                        item.Answer = row[Resource.RPSW_ANSWER].ToString();
                        item.Comment = row[Resource.RPSW_COMMENT].ToString();
                        item.Group = row[Resource.RPSW_GROUP].ToString();
                        try { item.CreateDate = Convert.ToDateTime(row[Resource.RPSW_DATE], _culture); }
                        catch { }
                    }
                    catch { }
                    // Added even when the try above failed, so a row is never dropped, only partly
                    // read.
                    PasswordList.Add(item);
                }
                // As with certificates, groups are rebuilt from the records read.
                foreach (PasswordInfo item in PasswordList)
                {
                    // Same rule as for certificate groups: distinct values in first-seen order,
                    // with the empty group included.
                    if (!PasswordGroups.Contains(item.Group))
                    {
                        PasswordGroups.Add(item.Group);
                    }
                }
            }
        }

        /// <summary>
        /// Сохранение паролей
        /// </summary>
        private void WritePasswordsList()
        {
            DataTable list = _storage.Tables[Resource.TBL_PSW];

            // As with certificates, an existing table keeps its columns and loses its rows.
            if (list != null)
                list.Rows.Clear();
            else
            {
                // table not existing - create it
                _storage.Tables.Add(Resource.TBL_PSW);
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_URL, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_ID, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_PSW, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_PHRASE, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_QUESTION, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_ANSWER, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_COMMENT, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_GROUP, typeof(string));
                _storage.Tables[Resource.TBL_PSW].Columns.Add(Resource.RPSW_DATE, typeof(string));
            }

            foreach (PasswordInfo item in PasswordList)
            {
                DataRow row = _storage.Tables[Resource.TBL_PSW].NewRow();
                row[Resource.RPSW_URL] = item.Resource;
                row[Resource.RPSW_ID] = item.Id;
                row[Resource.RPSW_PSW] = item.Password;
                row[Resource.RPSW_PHRASE] = item.Phrase;
                row[Resource.RPSW_QUESTION] = item.Question;
                row[Resource.RPSW_ANSWER] = item.Answer;
                row[Resource.RPSW_COMMENT] = item.Comment;
                row[Resource.RPSW_GROUP] = item.Group;
                // Only the creation date is stored for passwords, in the en-US form that
                // ReadPasswordList parses.
                row[Resource.RPSW_DATE] = item.CreateDate.ToString(_culture);
                _storage.Tables[Resource.TBL_PSW].Rows.Add(row);
            }
            // Leaves the rebuilt rows marked unchanged, the same as for the other two tables.
            _storage.Tables[Resource.TBL_PSW].AcceptChanges();
        }
        #endregion

        #region states
        /// <summary>
        /// These values are what the host receives through StorageMessages. The IN* values mark an
        /// operation in progress. OPENED follows a successful Open, Create or Save, and NONE
        /// follows a failed Open or Create or a Reset. OPENED_RESTORED is the name the host
        /// reads for OPENED.
        /// </summary>
        public enum STORAGESTATE
        {
            NONE            =   0,
            OPENED          =   1,
            /// <summary>
            /// Shares the value 1 with OPENED, so a comparison against either name matches the same
            /// state, and ToString of that value may return either name.
            /// </summary>
            OPENED_RESTORED =   OPENED,
            INOPEN          =   2,
            INSAVE          =   3,
            INCREATE        =   4
        }
        #endregion
    }
}
