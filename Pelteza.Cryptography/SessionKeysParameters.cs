/*
 * Carries the settings for encrypting and decrypting session keys: recipient and decryption
 * certificates, the encrypted keys as a string, an encryption key, and formatting options for the
 * output text. The certificate, session key and encryption key fields are static, so every
 * instance shares them. DecryptPfx, Log, Symbols and Format belong to each object.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Pelteza.Helper;

namespace Pelteza.Cryptography
{
    public class SessionKeysParameters
	{
        /// <summary>
        /// Default constructor
        /// </summary>
        public SessionKeysParameters()
        {
        }

        /// <summary>
        /// Static collection: Add through one instance's RecipientCertificates is visible through
        /// all others.
        /// </summary>
        static X509Certificate2Collection _encryptCertificates = new X509Certificate2Collection();
        /// <summary>
        /// Recipients certificates
        /// </summary>
        [
        Category("Certificates"),
        Description("Recipients certificates list for encryption")]
        public X509Certificate2Collection RecipientCertificates
        {
            get { return _encryptCertificates; }
            set { _encryptCertificates = value; }
        }

        static X509Certificate2 _decryptCertificate = null;
        /// <summary>
        /// Decryption certificate
        /// </summary>
        [
		Category("Certificates"),
		Description("Certificate for decryption chiphertext"),
		]
		public X509Certificate2 DecryptCertificate
		{
			get { return _decryptCertificate; }
			set { _decryptCertificate = value; }
		}

        /// <summary>
        /// Shared and null until set, so readers must handle a null SessionKeys.
        /// </summary>
        static string _sessionKeys = null;
        /// <summary>
        /// Session keys
        /// </summary>
        [
		Category("Other"),
		Description("Encrypted session keys")]
		public string SessionKeys
		{
			get { return _sessionKeys; }
			set { _sessionKeys = value; }
		}

        /// <summary>
        /// Stores the caller's SecureString reference, not a copy. Every instance shares the same
        /// object, so disposing it elsewhere affects them all.
        /// </summary>
        static SecureString _encryptionKey = null;
        /// <summary>
        /// Encryption key
        /// </summary>
        [
		Category("Other"),
		Description("Encryption key")
		]
        public SecureString EncryptionKey
        {
            get { return _encryptionKey; }
            set { _encryptionKey = value; }
        }

        /// <summary>
        /// DecryptPfx and Log default to false.
        /// </summary>
        bool _decryptPfx = false;
        /// <summary>
        /// PKCS#12 format
        /// </summary>
        [
		Category("Mode"),
		Description("Certificate for decryption from PFX (PKCS#12) with password"),
		]
		public bool DecryptPfx
		{
			get { return _decryptPfx; }
			set { _decryptPfx = value; }
		}

        bool _log = false;
        /// <summary>
        /// Log mode
        /// </summary>
        [
		Category("Common"),
		Description("Send log messages")]
		public bool Log
		{
			get { return _log; }
			set { _log = value; }
		}
        /// <summary>
        /// Symbols starts at 0 and Format at the enum's default value until assigned.
        /// </summary>
        int _symbols;
        /// <summary>
        /// Input string format
        /// </summary>
        [
        Category("Common"),
        Description("Symbols count in substring for splitting")]
		public int Symbols
		{
			get { return _symbols; }
			set { _symbols = value; }
		}
        Mode.OUTPUTFORMAT _format;
        /// <summary>
        /// Output string format
        /// </summary>
        [
        Category("Common"),
        Description("String format")]
        public Mode.OUTPUTFORMAT Format
        {
            get { return _format; }
            set { _format = value; }
        }
	}
}
