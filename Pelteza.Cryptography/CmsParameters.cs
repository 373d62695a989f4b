/*
 * Collects the options for building or reading CMS messages: mode flags, the Name and Description
 * fields, and the certificates to sign, encrypt and decrypt with. The flags and text fields belong
 * to each instance. The three certificate fields and the include option are static, so every
 * CmsParameters object reads and writes the same shared values. Setting SignCertificate on one
 * instance therefore changes it for all others, and a new instance starts with whatever an earlier
 * one left.
 */
using System.ComponentModel;
using System.Security;
using Pelteza.Helper;
using System.Security.Cryptography.X509Certificates;

namespace Pelteza.Cryptography
{
    public class CmsParameters
	{
        /// <summary>
        /// Silent defaults to true, as does Timestamp below. The other flags start false.
        /// </summary>
        bool _silent = true;
        /// <summary>
        /// Silent mode
        /// </summary>
        [
		Description("Use silent mode"),
		Category("Mode")]
		public bool Silent
		{
			get { return _silent; }
			set { _silent = value; }
		}
        bool _signPfx = false;
        bool _encrPfx = false;
        bool _timestamp = true;
        /// <summary>
        /// Timestamp include in CMS
        /// </summary>
        [
		Description("Include timestamp in Cms"),
		Category("Mode")]
		public bool Timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
        /// <summary>
        /// Browsable(false) hides IsCMS and IsEncryptedCMS from the grid, so it does not offer them
        /// for editing.
        /// </summary>
        bool _isCMS = false;
        /// <summary>
        /// Append signature to existing
        /// </summary>
        [
		Description("Add signature to existing Cms"), 
		Browsable(false),
		Category("Mode")]
		public bool IsCMS
		{
			get { return _isCMS; }
			set { _isCMS = value; }
		}
        bool _isEncryptedCMS = false;
        /// <summary>
        /// Encrypted CMS
        /// </summary>
        [
        Category("Mode"),
        Browsable(false),
        Description("Encrypted Cms")]
		public bool IsEncryptedCMS
		{
			get { return _isEncryptedCMS; }
			set { _isEncryptedCMS = value; }
		}
        /// <summary>
        /// Include certificates into CMS
        /// </summary>
        [
        Category("Mode"),
        Description("Include certificates mode in Cms")]
		public Pelteza.Helper.Cms.IncludeOptions IncludeOption
		{
			// Reads the static _includeOption declared at the end of the class, so all instances
			// share this value.
			get { return _includeOption; }
			set { _includeOption = value; }
		}
        /// <summary>
        /// Signature certificate from PKCS#12
        /// </summary>
        [
		Category("Mode"),
		Description("Use signature certificate from PFX (PKCS#12) with password")]
		public bool SignPfx
		{
			get { return _signPfx; }
			set { _signPfx = value; }
		}
        /// <summary>
        /// Encrypt certificate from PKCS#12
        /// </summary>
        [
        Category("Mode"),
        Description("Use encrypt certificate from PFX (PKCS#12) with password")]
		public bool EncryptPfx
		{
			get { return _encrPfx; }
			set { _encrPfx = value; }
		}
        bool _log = false;
        /// <summary>
        /// Log mode
        /// </summary>
        [
		Description("Send log messages"),
		Category("Common")]
		public bool Log
		{
			get { return _log; }
			set { _log = value; }
		}
        /// <summary>
        /// Name and Description start empty rather than null.
        /// </summary>
        string _name = "";
        /// <summary>
        /// Name field
        /// </summary>
        [
		Description("Field Name in protected zode of Cms"),
		Category("Protected data")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
        string _description = "";
        /// <summary>
        /// Description field
        /// </summary>
        [
		Description("Field Description in protected zode of Cms"),
		Category("Protected data")]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
        /// <summary>
        /// Static: the getter returns one collection shared by every instance, so Add on one
        /// object's EncryptCertificates is seen through all of them.
        /// </summary>
        static X509Certificate2Collection _encryptCertificates = new X509Certificate2Collection();
        /// <summary>
        /// Encryption Certificates
        /// </summary>
		[
		Category("Certificates"),
		Description("Certificates list for Cms encryption"), 
		]
		public X509Certificate2Collection EncryptCertificates
		{
			get { return _encryptCertificates; }
			// Assigning replaces the shared collection for every instance, not only this one.
			// Assigning null leaves every instance's getter returning null.
			set { _encryptCertificates = value; }
		}
        /// <summary>
        /// Shared signing certificate, null until some instance sets it.
        /// </summary>
        static X509Certificate2 _signCertificate = null;
        /// <summary>
        /// Sign Certificate
        /// </summary>
        [
		Category("Certificates"),
		Description("Certificate for Cms signing"),
		]
		public X509Certificate2 SignCertificate
		{
			get { return _signCertificate; }
			set { _signCertificate = value; }
		}

        static X509Certificate2Collection _decryptCertificates = new X509Certificate2Collection();
        /// <summary>
        /// Decryption certificates
        /// </summary>
		[
		Category("Certificates"),
		Description("Certificates list for Cms decryption"), 
		]
        public X509Certificate2Collection DecryptCertificates
		{
			get { return _decryptCertificates; }
			set { _decryptCertificates = value; }
		}
        /// <summary>
        /// Shared default for IncludeOption: ExcludeChainExceptRoot until any instance assigns
        /// another value.
        /// </summary>
        static Cms.IncludeOptions _includeOption = Cms.IncludeOptions.ExcludeChainExceptRoot;
	}
}
