/*
 * These tests check the vault's encrypted storage and its editing metadata. A vault is created,
 * filled, saved and reopened through PKIStorage, and its header, records and derived lists must
 * survive the round trip. A wrong password must fail with a message that names the file, and must
 * reset the state. Core encryption must vary between calls and refuse a wrong password. Property
 * converters and descriptors must show and parse the storage assembly's localized texts, offer
 * group lists and lock the confirmation field.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using Pelteza.Cryptography;
using Pelteza.Storage;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Pelteza.Cryptography and Pelteza.Storage: the vault file.
    /// </summary>
    public class StorageTests
    {
        /// <summary>
        /// A fixed timestamp, so dates read back after reopening can be compared for exact equality
        /// with what was saved.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 5, 17, 14, 30, 0);

        /// <summary>
        /// Reads a named string from the storage assembly's own resources, so expected messages and
        /// labels follow the same localization the code under test uses.
        /// </summary>
        private static string Text(string name)
        {
            return new ResourceManager("Pelteza.Storage.Resource", typeof(PKIStorage).Assembly).GetString(name);
        }

        [Fact]
        public void CreateSaveOpenKeepsHeaderAndRecords()
        {
            string file = Path.Combine(TestData.NewFolder(), "vault.pkist");
            PKIStorage storage = new PKIStorage();
            storage.Create(file, 0);
            // Create leaves the storage OPENED, so its header and lists can be filled before the
            // first save.
            Assert.Equal(PKIStorage.STORAGESTATE.OPENED, storage.State);
            storage.StorageHeader.Name = "Family";
            storage.StorageHeader.ReadOnly = true;
            // Two certificates and two passwords: only i == 1 has a private key and only i == 2
            // autoregisters, so each flag is stored both true and false; expiry dates are Day plus
            // one and two years.
            for (int i = 1; i <= 2; i++)
            {
                CertificateInfo cert = new CertificateInfo();
                cert.Name = "Cert " + i; cert.Serial = "0" + i; cert.Group = "Work";
                cert.Autoregistration = (i == 2); cert.HasPrivateKey = (i == 1);
                cert.ExpireDate = Day.AddYears(i);
                storage.CertificateList.Add(cert);
                PasswordInfo psw = new PasswordInfo();
                psw.Resource = "site" + i; psw.Password = "secret-" + i; psw.Group = "Web" + i; psw.CreateDate = Day;
                storage.PasswordList.Add(psw);
            }
            storage.Save(file, TestData.Secure("vault password"), 0);

            // Decodes the raw file both as UTF-8 and as UTF-16 and joins the results, so a
            // password stored readable in either encoding would be found.
            string onDisk = Encoding.UTF8.GetString(File.ReadAllBytes(file)) + Encoding.Unicode.GetString(File.ReadAllBytes(file));
            Assert.DoesNotContain("secret-1", onDisk);

            PKIStorage opened = new PKIStorage();
            opened.Open(file, TestData.Secure("vault password"), 0);
            Assert.Equal("Family", opened.StorageHeader.Name);
            Assert.True(opened.StorageHeader.ReadOnly);
            Assert.Equal(new[] { "Cert 1", "Cert 2" }, opened.CertificateList.Select(c => c.Name));
            Assert.Equal(Day.AddYears(2), opened.CertificateList[1].ExpireDate);
            Assert.True(opened.CertificateList[0].HasPrivateKey);
            // Both certificates share "Work", which appears once; the passwords' groups differ,
            // giving two. Only certificate "02" autoregisters, so the autoregistry list holds
            // exactly it.
            Assert.Equal(new[] { "Work" }, opened.CertificateGroups);
            Assert.Equal(new[] { "secret-1", "secret-2" }, opened.PasswordList.Select(p => p.Password));
            Assert.Equal(Day, opened.PasswordList[0].CreateDate);
            Assert.Equal(new[] { "Web1", "Web2" }, opened.PasswordGroups);
            Assert.Equal("02", Assert.Single(opened.AutoregistryList).Serial);
        }

        [Fact]
        public void OpenWithAWrongPasswordNamesTheFile()
        {
            string file = Path.Combine(TestData.NewFolder(), "vault.pkist");
            PKIStorage storage = new PKIStorage();
            storage.Create(file, 0);
            storage.Save(file, TestData.Secure("right"), 0);

            // Assert.Throws needs the exact type Exception, not a subclass.
            Exception e = Assert.Throws<Exception>(() => storage.Open(file, TestData.Secure("wrong"), 0));
            // The second format argument is empty, so only the template and file path are required
            // at the start of the message.
            Assert.StartsWith(string.Format(Text("ERROR_STORAGE_READ"), file, ""), e.Message);
            // After the failed open the state is NONE, not the OPENED left by Create.
            Assert.Equal(PKIStorage.STORAGESTATE.NONE, storage.State);
        }

        [Fact]
        public void CoreUsesAFreshSaltAndRefusesAWrongPassword()
        {
            byte[] data = Encoding.UTF8.GetBytes("vault content");
            EncryptParameters parameters = new EncryptParameters();
            byte[] first = Core.EncryptBytes(data, TestData.Secure("pw"), parameters);
            byte[] second = Core.EncryptBytes(data, TestData.Secure("pw"), parameters);
            // The same data, password and parameters must encrypt to different bytes on each call.
            Assert.NotEqual(first, second);
            Assert.Equal(data, Core.DecryptBytes(second, TestData.Secure("pw"), parameters));
            Assert.Throws<CryptographicException>(() => Core.DecryptBytes(first, TestData.Secure("pw2"), parameters));
        }

        [Theory]
        [InlineData(typeof(CertificateInfo), "Autoregistration", "CONVERTER_REG", "CONVERTER_NONEREG")]
        [InlineData(typeof(CertificateInfo), "HasPrivateKey", "CONVERTER_KEY_EXIST", "CONVERTER_KEY_NONEXIST")]
        [InlineData(typeof(CertificateInfo), "IsRevoked", "CONVERTER_REVOKED", "CONVERTER_OK")]
        [InlineData(typeof(StorageInfo), "PasswordsList", "CONVERTER_YES", "CONVERTER_NO")]
        [InlineData(typeof(StorageInfo), "ReadOnly", "CONVERTER_READONLY", "CONVERTER_WRITTEN")]
        public void ConvertersShowAndReadTheirTexts(Type record, string property, string trueText, string falseText)
        {
            // The converter comes from the property descriptor, so it is the one attached to that
            // property; each row checks both texts in both directions.
            TypeConverter converter = TypeDescriptor.GetProperties(record)[property].Converter;
            Assert.Equal(Text(trueText), converter.ConvertToString(true));
            Assert.Equal(Text(falseText), converter.ConvertToString(false));
            Assert.Equal(true, converter.ConvertFromString(Text(trueText)));
            Assert.Equal(false, converter.ConvertFromString(Text(falseText)));
        }

        [Fact]
        public void GroupsAreOfferedAndConfirmDashLocksThePassword()
        {
            PasswordInfo psw = new PasswordInfo();
            psw.PasswordGroups = new System.Collections.Generic.List<string> { "Mail", "Bank" };
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PasswordInfo));
            // The groups were set on one instance, yet the type-level descriptor's converter
            // offers them.
            Assert.Equal(new object[] { "Mail", "Bank" }, properties["Group"].Converter.GetStandardValues().Cast<object>());

            psw.ConfirmPassword = "-";
            // A "-" confirmation makes the type-level ConfirmPassword read-only, and clearing it
            // makes it writable again.
            Assert.True(TypeDescriptor.GetProperties(typeof(PasswordInfo))["ConfirmPassword"].IsReadOnly);
            psw.ConfirmPassword = "";
            Assert.False(TypeDescriptor.GetProperties(typeof(PasswordInfo))["ConfirmPassword"].IsReadOnly);

            PasswordInfo kept = new PasswordInfo();
            kept.ConfirmPassword = "-";
            // Instance descriptors follow each record's own value: psw is now empty and writable,
            // while kept's "-" locks only kept.
            Assert.False(TypeDescriptor.GetProperties(psw)["ConfirmPassword"].IsReadOnly);
            Assert.True(TypeDescriptor.GetProperties(kept)["ConfirmPassword"].IsReadOnly);
        }
    }
}
