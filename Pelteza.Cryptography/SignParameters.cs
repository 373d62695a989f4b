/*
 * Holds the settings for creating and verifying signatures: the certificates, whether each comes
 * from a PFX file, a log flag, and output text format options. The two certificate fields are
 * static, so every SignParameters instance shares one signing certificate and one verifying
 * certificate. The flags and format belong to each instance.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Pelteza.Helper;

namespace Pelteza.Cryptography
{
    public class SignParameters
	{
        /// <summary>
        /// Static: setting SignCertificate or VerifyCertificate on any instance changes it for all,
        /// and a new instance sees the last value assigned. Both start null.
        /// </summary>
        static X509Certificate2 _signCertificate;
        static X509Certificate2 _verifyCertificate;
        /// <summary>
        /// The flags default to false. Symbols starts at 0 and Format at the enum's default value.
        /// </summary>
        bool _signPfx = false;
        bool _verifyPfx = false;
        bool _log = false;
        Mode.OUTPUTFORMAT _format;
        int _symbols;

        /// <summary>
        /// Certificate for signing
        /// </summary>
        [
		Category("Certificates"),
		Description("Certificate for creating signature"),
		]
		public X509Certificate2 SignCertificate
		{
			// Returns the shared certificate object itself, not a copy.
			get { return _signCertificate; }
			set { _signCertificate = value; }
		}

        /// <summary>
        /// Certificate for verifying
        /// </summary>	
        [
		Category("Certificates"),
		Description("Certificate for verify signature"),
		]
		public X509Certificate2 VerifyCertificate
		{
			get { return _verifyCertificate; }
			set { _verifyCertificate = value; }
		}

        /// <summary>
        /// Use sign certificate from PKCS#12 
        /// </summary>
        [
        Category("Mode"),
        Description("Use signature certificate from PFX (PKCS#12) with password")]
        public bool SignPfx
        {
            get { return _signPfx; }
            set { _signPfx = value; }
        }        
        /// <summary>Use verify certificate from PKCS#12</summary>
        [
        Category("Mode"),
        Description("Use verify certificate from PFX (PKCS#12) with password")]
        public bool VerifyPfx
        {
            get { return _verifyPfx; }
            set { _verifyPfx = value; }
        }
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
        /// Input string format
        /// </summary>
        [
        Category("Common"),
        Description("Symbols count in sustring for splitting")]
		public int Symbols
		{
			get { return _symbols; }
			set { _symbols = value; }
		}
        /// <summary>
        /// Input string format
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
