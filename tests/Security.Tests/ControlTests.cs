/*
 * Drives a pkiStorageControl inside a shown Form the way the main window drives it. Each test
 * creates and opens a new vault file, adds password or certificate records, and often saves,
 * closes and reopens the vault to see what was kept. Dialogs the control raises are answered by
 * TestData helpers, and each answer must be queued before the call that shows its dialog. Records
 * are read back from ListViews found by name in the control's tree, through each item's Tag.
 * StorageControlMessages events are static, so tests that subscribe remove their handler in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Pelteza.Certificates.Helper;
using Pelteza.Controls;
using Pelteza.Storage;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Pelteza.Controls: the vault's main control, driven as mainForm drives it.
    /// </summary>
    public class ControlTests : IDisposable
    {
        /// <summary>
        /// Every test vault is created with this password. CertificatesFromFilesKeepTheirDataAndKey
        /// also expects a stored pfx to open with it after a save.
        /// </summary>
        private const string VaultPassword = "vault password";
        private Form _host = new Form();
        private pkiStorageControl _control = new pkiStorageControl();
        private string _file;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own host, control and
        /// file. BackupMode NONE keeps saves from writing backup copies unless a test turns backups
        /// on. The 1500 ms check in PasswordViewShowsThePasswordInClearForAWhile is expected to
        /// outlast a PasswordTime of 1.
        /// </summary>
        public ControlTests()
        {
            TestData.EnsureStores();
            _control.Parameters = new StorageParameters();
            _control.Parameters.BackupMode = pkiStorageControl.BACKUPMODE.NONE;
            _control.Parameters.PasswordTime = 1;
            _control.Dock = DockStyle.Fill;
            _host.Size = new System.Drawing.Size(1000, 600);
            _host.Controls.Add(_control);
            // The host is shown before Init, so the control is initialised inside a visible
            // window.
            _host.Show();
            _control.Init();
        }

        public void Dispose()
        {
            // Changed is cleared before Exit, so the exit treats the vault as unchanged whatever
            // the test left in it.
            _control.Changed = false;
            _control.Exit();
            _host.Dispose();
        }

        private ListView List(string name)
        {
            // Searches all nested controls. A name that is not found makes the [0] throw
            // IndexOutOfRangeException.
            return (ListView)_control.Controls.Find(name, true)[0];
        }

        private void CreateAndOpen()
        {
            // Keeps the path in _file for Reopen and for the Save calls.
            _file = TestData.CreateAndOpen(_control, VaultPassword);
            Assert.Equal(PKIStorage.STORAGESTATE.OPENED, _control.State);
        }

        private void Reopen(string password)
        {
            // The password answer is queued after Close and before Open, because Open shows the
            // prompt that it answers.
            _control.Close();
            TestData.AnswerPassword(password);
            _control.Open(_file, true);
        }

        private void AddFile(string name)
        {
            TestData.AnswerOpenFile(TestData.File(name));
            // Importing a pfx also asks for the pfx password, so a second answer is queued. A .cer
            // needs only the file dialog answer.
            if (name.EndsWith(".pfx")) TestData.AnswerPassword(TestData.PfxPassword);
            _control.CertificatesAddFromFile();
        }

        private CertificateInfo Select(string name)
        {
            ListView list = List("lvCertificates");
            // Selects the item whose text matches and deselects every other, so SelectedItems[0]
            // is the match. If nothing matches, that index throws.
            foreach (ListViewItem item in list.Items) item.Selected = (item.Text == name);
            return (CertificateInfo)list.SelectedItems[0].Tag;
        }

        [Fact]
        public void CreatedStorageOpensAndKeepsAPasswordRecord()
        {
            CreateAndOpen();
            // The confirmation differs from the password, and the check below shows that no record
            // was added.
            TestData.AddPassword(_control, "typo.example.com", "letmein", "letmein!");
            Assert.Empty(List("lvPasswords").Items);
            TestData.AddPassword(_control, "mail.example.com", "letmein", "letmein");
            Assert.True(_control.Changed);
            // Saving with false keeps the vault password, so Reopen can use VaultPassword. Compare
            // Save with true, which asks for a new one.
            _control.Save(_file, false);

            Reopen(VaultPassword);
            ListViewItem item = Assert.Single(List("lvPasswords").Items.Cast<ListViewItem>());
            Assert.Equal("mail.example.com", item.Text);
            Assert.Equal("letmein", ((PasswordInfo)item.Tag).Password);
        }

        [Fact]
        public void OpenWithAWrongPasswordLeavesNothingOpen()
        {
            CreateAndOpen();
            _control.Close();
            TestData.AnswerPassword("wrong");
            // A wrong password makes Open throw an Exception that names the file. The control is
            // left with nothing open and an empty password list.
            Exception e = Assert.Throws<Exception>(() => _control.Open(_file, true));
            Assert.Contains(_file, e.Message);
            Assert.Equal(PKIStorage.STORAGESTATE.NONE, _control.State);
            Assert.Empty(List("lvPasswords").Items);
        }

        [Fact]
        public void SaveCopiesTheOldFileToTheBackupFolderAndRefusesReadOnly()
        {
            CreateAndOpen();
            // The constructor set NONE. Switching to DEFAULT with a fresh folder makes this save
            // copy the existing file there, leaving exactly one vault_*.pkist, and records _file
            // as LastSaved.
            _control.Parameters.BackupMode = pkiStorageControl.BACKUPMODE.DEFAULT;
            _control.Parameters.BackupFolder = TestData.NewFolder();
            _control.Save(_file, false);
            Assert.Single(Directory.GetFiles(_control.Parameters.BackupFolder, "vault_*.pkist"));
            Assert.Equal(_file, _control.Parameters.LastSaved);

            // A read-only header makes Save throw instead of writing.
            _control.StorageHeader.ReadOnly = true;
            Assert.Throws<Exception>(() => _control.Save(_file, false));
        }

        [Fact]
        public void SelectionAndTabsAreReportedToTheHost()
        {
            CreateAndOpen();
            AddFile("friend.cer");
            FormStateInfo last = null;
            // Keeps only the latest report, so each assertion sees the state after the step before
            // it.
            StorageControlMessages.StorageFormEventHandler handler = info => last = info;
            StorageControlMessages.StorageForm += handler;
            try
            {
                Select("Friend One");
                Assert.Equal(1, last.CertificateCount);
                Assert.Equal(pkiStorageControl.VIEWMODE.CERTIFICATES, last.ViewMode);
                ((TabControl)_control.Controls.Find("tabRecords", true)[0]).SelectedIndex = 1;
                // Index 1 is the passwords tab. Switching to it raises a report in PASSWORDS mode
                // with a count of 0, because no password was added.
                Assert.Equal(pkiStorageControl.VIEWMODE.PASSWORDS, last.ViewMode);
                Assert.Equal(0, last.PasswordsCount);
            }
            finally
            {
                StorageControlMessages.StorageForm -= handler;
            }
        }

        [Fact]
        public void PasswordViewShowsThePasswordInClearForAWhile()
        {
            CreateAndOpen();
            TestData.AddPassword(_control, "mail.example.com", "letmein", "letmein");
            ((TabControl)_control.Controls.Find("tabRecords", true)[0]).SelectedIndex = 1;
            List("lvPasswords").Items[0].Selected = true;
            // Reads the PasswordPropertyText attribute of PasswordInfo.Password through the
            // TypeDescriptor. The check therefore sees how the property grid is told to show the
            // password at that moment, not what the dialog draws.
            Func<bool> masked = () => ((System.ComponentModel.PasswordPropertyTextAttribute)System.ComponentModel.TypeDescriptor.GetProperties(typeof(PasswordInfo))["Password"].Attributes[typeof(System.ComponentModel.PasswordPropertyTextAttribute)]).Password;
            bool clearAtFirst = false, maskedLater = false;
            // Runs when the propertiesForm appears. The password must be in clear right away, and
            // a timer 1500 ms later must find it masked before it closes the form.
            TestData.Answer<propertiesForm>(form =>
            {
                clearAtFirst = !masked();
                Timer later = new Timer();
                later.Interval = 1500;
                later.Tick += (s, e) => { later.Stop(); maskedLater = masked(); form.Close(); };
                later.Start();
            });
            _control.PasswordView();
            Assert.True(clearAtFirst);
            Assert.True(maskedLater);
        }

        [Fact]
        public void CertificatesFromFilesKeepTheirDataAndKey()
        {
            CreateAndOpen();
            AddFile("friend.cer");
            AddFile("jo.pfx");
            CertificateInfo friend = Select("Friend One");
            Assert.Equal("friend@example.com", friend.Email);
            Assert.Equal("1A2B3C02", friend.Serial);
            Assert.Equal("friend@example.com", friend.Issuer);
            Assert.Equal(new DateTime(2120, 1, 1), friend.ExpireDate.ToUniversalTime());
            Assert.False(friend.HasPrivateKey);
            Assert.NotNull(Select("Jo Test").Type);
            Assert.True(Select("Jo Test").HasPrivateKey);

            _control.Save(_file, false);
            Reopen(VaultPassword);
            // After a save and reopen, the stored Base64 pfx opens with the vault password and
            // still has its key. So the key is kept under the vault password.
            Assert.True(new X509Certificate2(Convert.FromBase64String(Select("Jo Test").Certificate), VaultPassword).HasPrivateKey);

            // Save with true asks for a new vault password, and the stored pfx must then open with
            // that one.
            TestData.AnswerPassword("second password");
            _control.Save(_file, true);
            Reopen("second password");
            Assert.True(new X509Certificate2(Convert.FromBase64String(Select("Jo Test").Certificate), "second password").HasPrivateKey);
        }

        [Fact]
        public void RegistrationAndAutoregistrationUseTheStore()
        {
            CreateAndOpen();
            AddFile("friend.cer");
            // Removed first, so the address book starts without this serial whatever an earlier
            // run left there.
            StoreHelper.StoreRemoveFriendCertificate("1A2B3C02");
            Select("Friend One");
            _control.CertificatesRegistration();
            Assert.True(StoreHelper.StoreIsInAddressBook("1A2B3C02"));
            _control.CertificatesDeregistration();
            Assert.False(StoreHelper.StoreIsInAddressBook("1A2B3C02"));

            // With Autoregistration set and saved, opening the vault puts the certificate into the
            // address book, and closing the vault takes it out again.
            Select("Friend One").Autoregistration = true;
            _control.Save(_file, false);
            Reopen(VaultPassword);
            Assert.True(StoreHelper.StoreIsInAddressBook("1A2B3C02"));
            _control.Close();
            Assert.False(StoreHelper.StoreIsInAddressBook("1A2B3C02"));
        }

        [Fact]
        public void SendAttachesTheSelectedCertificates()
        {
            CreateAndOpen();
            AddFile("jo.pfx");
            string outbox = TestData.NewFolder();
            // Mail output goes to files in this folder, and exactly one message naming the
            // attachment must be written.
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
            Select("Jo Test");
            _control.CertificatesSend();
            Assert.Contains("Attachment: Jo Test.CER (", File.ReadAllText(Assert.Single(Directory.GetFiles(outbox))));
        }

        [Fact]
        public void StatusReportsTimeAndCopyPutsTheContentOnTheClipboard()
        {
            CreateAndOpen();
            AddFile("expired.cer");
            string report = null;
            // Keeps the message text of the latest tray report.
            StorageControlMessages.StorageTrayEventHandler handler = (message, title) => report = message;
            StorageControlMessages.StorageTray += handler;
            try
            {
                CertificateInfo old = Select("Old Timer");
                _control.CertificatesStatus();
                Assert.Contains("Old Timer: ", report);
                // The status report for expired.cer carries NotTimeValid from its chain check.
                Assert.Contains("NotTimeValid", report);
                _control.CertificateCopyToClipboard();
                // The clipboard receives the record's Certificate string, which is the Base64 form
                // stored in the vault.
                Assert.Equal(old.Certificate, Clipboard.GetText());
            }
            finally
            {
                StorageControlMessages.StorageTray -= handler;
            }
        }
    }
}
