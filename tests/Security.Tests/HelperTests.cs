/*
 * Calls the helper libraries directly, without a vault control. The tests cover reading owner,
 * e-mail, issuer and address from certificates, importing from files and Base64, and changing a
 * pfx password. They also cover the address-book store, SECOMPRESS on buffers and files, the
 * TcryptMessages event, and the check and store-list controls. Tests that touch the certificate
 * stores call TestData.EnsureStores and remove the certificates they put there. Password prompts
 * are answered by a timer that TestData.AnswerPassword starts before the import runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Pelteza.Certificates.Check;
using Pelteza.Certificates.Helper;
using Pelteza.Compress;
using Pelteza.Helper;
using Pelteza.TCrypt.Controls;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The libraries Pelteza.Certificates.Check, Pelteza.TCrypt.Controls, Pelteza.Helper,
    /// Pelteza.Certificates.Helper and Pelteza.Compress.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void CertificateHelperReadsOwnerAndEmail()
        {
            X509Certificate2 cert = TestData.Certificate("friend.cer");
            Assert.Equal("Friend One", CertificateHelper.GetCertificateOwnerName(cert));
            Assert.Equal("friend@example.com", CertificateHelper.GetCertificateEmail(cert));
            // For this certificate the issuer name comes back as its e-mail, not as the owner
            // name.
            Assert.Equal("friend@example.com", CertificateHelper.GetCertificateIssuerName(cert));

            // A subject written with its CN first and its e-mail or address last.
            X509Certificate2 first = TestData.Certificate("first.cer");
            Assert.Equal("First Name", CertificateHelper.GetCertificateOwnerName(first));
            Assert.Equal("first@example.com", CertificateHelper.GetCertificateEmail(first));
            Assert.Equal("First Name", CertificateHelper.GetCertificateIssuerName(first));
            // The address is returned as comma-separated parts, with an absent part left empty
            // between two commas.
            Assert.Equal("Riga,,LV", CertificateHelper.GetCertificateAddress(TestData.Certificate("town.cer")));
        }

        [Fact]
        public void CertificateHelperImportsCerFileAndBase64()
        {
            // The second path is not a certificate and is left out, so exactly one certificate
            // comes back.
            X509Certificate2Collection certs = CertificateHelper.CertificatesListImport(new[] { TestData.File("friend.cer"), TestData.File("../xunit.runner.json") });
            Assert.Single(certs);
            Assert.Equal("1A2B3C02", certs[0].SerialNumber);
            // Importing the Base64 of the raw DER bytes gives back the same certificate, checked
            // by thumbprint.
            X509Certificate2 fromBase64 = CertificateHelper.CertificateImport(Convert.ToBase64String(certs[0].RawData));
            Assert.Equal(certs[0].Thumbprint, fromBase64.Thumbprint);
        }

        [Fact]
        public void CertificateHelperImportsPfxWithTheTypedPassword()
        {
            // The test takes a disabled timer after the call as proof that the prompt came up and
            // was answered.
            Timer answer = TestData.AnswerPassword(TestData.PfxPassword);
            X509Certificate2 cert = CertificateHelper.CertificateImportFromFile(TestData.File("jo.pfx"));
            Assert.False(answer.Enabled);
            Assert.True(cert.HasPrivateKey);

            // A null answer cancels the prompt, and the import returns null instead of throwing.
            TestData.AnswerPassword(null);
            Assert.Null(CertificateHelper.CertificateImportFromFile(TestData.File("jo.pfx")));
        }

        [Fact]
        public void CertificateHelperNamesAMissingFile()
        {
            // A GUID makes the name unique, so no such file exists, and the thrown message must
            // name the path.
            string missing = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid() + ".cer");
            Exception e = Assert.Throws<Exception>(() => CertificateHelper.CertificatesListImport(new[] { missing }));
            Assert.Contains(missing, e.Message);
        }

        [Fact]
        public void CertificateHelperChangesThePfxPassword()
        {
            string pfx = Convert.ToBase64String(File.ReadAllBytes(TestData.File("jo.pfx")));
            // The pfx goes in and comes out as Base64, with SecureString passwords. The result
            // opens with the new password and keeps its key.
            string changed = CertificateHelper.CertificateChangePassword(pfx, TestData.Secure(TestData.PfxPassword), TestData.Secure("new password"));
            X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(changed), "new password");
            Assert.True(cert.HasPrivateKey);
            // An empty old password is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => CertificateHelper.CertificateChangePassword(pfx, TestData.Secure(""), TestData.Secure("x")));
        }

        [Fact]
        public void StoreHelperSavesFindsAndRemovesInAddressBook()
        {
            TestData.EnsureStores();
            X509Certificate2 cert = TestData.Certificate("expired.cer");
            // Removed first, so the save below starts from an address book without this
            // certificate.
            StoreHelper.StoreRemoveFriendCertificate(cert.SerialNumber);

            StoreHelper.StoreSaveFriendCertificate(Convert.ToBase64String(cert.RawData));
            Assert.True(StoreHelper.StoreIsInAddressBook(cert));
            Assert.Equal(cert.Thumbprint, StoreHelper.StoreGetAddressBookBySerial(cert.SerialNumber).Thumbprint);
            // Saving the same certificate a second time throws, with "already" in the message.
            Exception duplicate = Assert.Throws<Exception>(() => StoreHelper.StoreSaveFriendCertificate(cert));
            Assert.Contains("already", duplicate.Message);

            StoreHelper.StoreRemoveFriendCertificate(cert.SerialNumber);
            Assert.False(StoreHelper.StoreIsInAddressBook(cert.SerialNumber));
        }

        [Fact]
        public void CompressRoundTripsBuffersAndFiles()
        {
            SECOMPRESS compress = new SECOMPRESS();
            // 500 repeats of the 6-byte text "vault " give 3000 bytes of repeating data, which
            // must pack smaller.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("vault ", 500)));
            byte[] packed = compress.CompressBuffer(data);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, compress.DecompressBuffer(packed));
            // Four bytes that are not packed data decompress to null rather than throwing.
            Assert.Null(compress.DecompressBuffer(new byte[] { 1, 2, 3, 4 }));

            string file = Path.Combine(TestData.NewFolder(), "notes.txt");
            File.WriteAllBytes(file, data);
            // CompressData writes file + ".tfzip". Deleting the original and getting it back from
            // that name shows this. DeCompressData is given the unpacked length, here 3000.
            new SECOMPRESS(file).CompressData();
            File.Delete(file);
            new SECOMPRESS(file + ".tfzip").DeCompressData(data.Length);
            Assert.Equal(data, File.ReadAllBytes(file));
            // CompressFile and UncompressFile take explicit source and target names.
            compress.CompressFile(file, file + ".gz");
            compress.UncompressFile(file + ".gz", file + ".back");
            Assert.Equal(data, File.ReadAllBytes(file + ".back"));
        }

        [Fact]
        public void TcryptMessagesReachTheSubscriber()
        {
            int my = 0, friends = 0;
            TcryptMessages.StoreMessageChangeEventHandler handler = (m, f) => { my = m; friends = f; };
            TcryptMessages.StoreMessageChange += handler;
            TcryptMessages.SendStoreChange(2, 3);
            // The handler is removed before the asserts, so the static event holds nothing after
            // the test, even if an assert fails.
            TcryptMessages.StoreMessageChange -= handler;
            Assert.Equal(2, my);
            Assert.Equal(3, friends);
        }

        [Fact]
        public void VerifyChainFillsChainStatusOfASelfSignedCertificate()
        {
            CertificateUserControl check = new CertificateUserControl();
            // friend.cer fails the default check with at least one status filled in. The panel is
            // not hosted in a form here.
            Assert.False(check.VerifyChain(TestData.Certificate("friend.cer")));
            Assert.NotEmpty(check.ChainStatus);
            check.VerifyChain(TestData.Certificate("expired.cer"));
            // ChainStatus holds status names, so the list for expired.cer includes NotTimeValid.
            Assert.Contains("NotTimeValid", check.ChainStatus);
        }

        /// <summary>
        /// The flags a user sets in the check panel are the ones VerifyChain checks with.
        /// </summary>
        [Fact]
        public void VerifyChainUsesTheFlagsChosenInThePanel()
        {
            using (Form form = new Form())
            {
                CertificateUserControl check = new CertificateUserControl();
                form.Controls.Add(check);
                form.Show();
                // Finds a check box by name anywhere inside the panel.
                Func<string, CheckBox> box = name => (CheckBox)check.Controls.Find(name, true)[0];
                X509Certificate2 expired = TestData.Certificate("expired.cer");

                box("chkNoFlag").Checked = false;
                box("chkAllFlags").Checked = true;
                // With all flags set, even the expired certificate passes. With them cleared, it
                // fails.
                Assert.True(check.VerifyChain(expired));
                box("chkAllFlags").Checked = false;
                Assert.False(check.VerifyChain(expired));

                box("chkIgnoreNotTimeValid").Checked = true;
                box("chkAllowUnknownCertificateAuthority").Checked = true;
                // Ignoring both the time and an unknown authority lets expired.cer pass. Clearing
                // the time flag alone makes it fail again.
                Assert.True(check.VerifyChain(expired));
                box("chkIgnoreNotTimeValid").Checked = false;
                Assert.False(check.VerifyChain(expired));

                box("chkAllFlags").Checked = true;
                // Init puts the flags back to their start state, whatever was checked before.
                check.Init();
                Assert.True(box("chkNoFlag").Checked && box("chkNoFlag").Enabled);
                Assert.False(box("chkAllFlags").Checked);
            }
        }

        [Fact]
        public void StoreListControlListsTheStoresCertificates()
        {
            TestData.EnsureStores();
            X509Certificate2 cert = TestData.Certificate("friend.cer");
            // Added only when absent, and removed in finally either way.
            if (!StoreHelper.StoreIsInAddressBook(cert)) StoreHelper.StoreSaveFriendCertificate(cert);
            try
            {
                CertificateStoreListControl list = new CertificateStoreListControl();
                // Address-book certificates appear in lwOther, and sub-item 2 holds the serial
                // number.
                ListView other = (ListView)list.Controls.Find("lwOther", true)[0];
                Assert.Contains(other.Items.Cast<ListViewItem>(), item => item.Text == "Friend One" && item.SubItems[2].Text == cert.SerialNumber);
            }
            finally
            {
                StoreHelper.StoreRemoveFriendCertificate(cert.SerialNumber);
            }
        }

        /// <summary>
        /// A serial dragged from the personal list is dropped on the other-people list, after a
        /// file was dragged over it and not dropped.
        /// </summary>
        [Fact]
        public void StoreListControlTakesADraggedSerial()
        {
            TestData.EnsureStores();
            X509Certificate2 cert = TestData.Certificate("friend.cer");
            // The certificate is taken out of the address book and placed in the personal store,
            // so only the drop can bring it back into the address book.
            StoreHelper.StoreRemoveFriendCertificate(cert.SerialNumber);
            if (!StoreHelper.StoreIsInPersonal(cert)) StoreHelper.StoreSaveMyCertificate(cert);
            try
            {
                CertificateStoreListControl list = new CertificateStoreListControl();
                // The drag handlers are private, so they are called by reflection with the list as
                // sender.
                Action<string, DragEventArgs> raise = (handler, drag) => typeof(CertificateStoreListControl)
                    .GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { list, drag });
                // A file drag enters first and is never dropped. The serial drag that follows must
                // still be accepted.
                raise("lwOther_DragEnter", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { TestData.File("friend.cer") }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));

                // The text drag data is the serial number followed by a colon.
                DragEventArgs serial = new DragEventArgs(new DataObject(DataFormats.Text, cert.SerialNumber + ":"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                raise("lwOther_DragEnter", serial);
                // DragEnter accepts the text with Copy, and the drop then puts the personal
                // certificate into the address book.
                Assert.Equal(DragDropEffects.Copy, serial.Effect);
                raise("lwOther_DragDrop", serial);
                Assert.True(StoreHelper.StoreIsInAddressBook(cert));
            }
            finally
            {
                // Cleans both stores whether or not the asserts passed.
                StoreHelper.StoreRemoveFriendCertificate(cert.SerialNumber);
                StoreHelper.StoreRemoveMyCertificate(cert.SerialNumber);
            }
        }
    }
}
