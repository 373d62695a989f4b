/*
 * Holds the parts of a signed CMS message for read-only display in a PropertyGrid. These are the
 * source SignedCms, its version, identifiers and content, a verification result, and per-signer
 * lists under Signers. Like the encrypted view, it only stores what callers assign and returns the
 * same references. All fields belong to each instance. The two certificate collections start
 * empty, while the signer arrays start null, so readers must handle the two kinds differently.
 */
using System;
using System.ComponentModel;

using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;

namespace Pelteza.Cryptography
{
	/// <summary>
	/// Содержит элементы CMS для отображения в PropertyGrid.
	/// </summary>
	[DefaultProperty("Content")]
	public class CmsSignedView
	{
        /// <summary>
        /// Default constructor
        /// </summary>
        public CmsSignedView()
        { }

        /// <summary>
        /// Oid and Foid start as empty strings. The class does not derive either from CmsContent.
        /// </summary>
        string _oid = "";
        string _foid = "";
        /// <summary>
        /// Version is 0 and Verify below is false until a caller assigns them, so false alone does
        /// not tell a failed check from one never run.
        /// </summary>
        int _version = 0;
        /// <summary>
        /// Null until set. The getter returns the stored array, not a copy.
        /// </summary>
        byte[] _content;
        /// <summary>
        /// Each instance gets its own empty collection, so Certificates and SignersCertificates are
        /// non-null unless a caller assigns null.
        /// </summary>
        X509Certificate2Collection _cmsCerts = new X509Certificate2Collection();
        X509Certificate2Collection _signersCerts = new X509Certificate2Collection();
        /// <summary>
        /// Timestamps, names, descriptions and digest algorithms are separate arrays, null until
        /// set. Nothing here keeps them the same length as SignersCertificates, so index i matches
        /// signer i only if the caller fills them that way.
        /// </summary>
        DateTime[] _timestamps;
        string[] _names;
        string[] _descriptions;
        string[] _digestAlgorithms;
        /// <summary>
        /// The SignedCms object itself. CmsContent returns this reference, and Browsable(false)
        /// hides it from the grid.
        /// </summary>
        SignedCms _signedCMS;
        bool _verify;
        /// <summary>
        /// CMS content
        /// </summary>
        [
        Browsable(false),
        Category("Common"),
        Description("Original Cms content"),
        ReadOnly(true)]
        public SignedCms CmsContent
        {
            get { return _signedCMS; }
            set { _signedCMS = value; }
        }
        /// <summary>
        /// Version
        /// </summary>
		[
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Cms format version")]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }        
        /// <summary>
        /// CMS Object identifier
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Object Identifier of Cms")]
        public string Oid
        {
            get { return _oid; }
            set { _oid = value; }
        }
        /// <summary>
        /// Content type
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Type of Cms content")]
        public string Foid
        {
            get { return _foid; }
            set { _foid = value; }
        }
        /// <summary>
        /// Source Content
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Source content of Cms")]
        public byte[] Content
        {
            get { return _content; }
            set { _content = value; }
        }                
        /// <summary>
        /// Verify
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Verifying signature result")]
        public bool Verify
        {
            get { return _verify; }
            set { _verify = value; }
        }
        /// <summary>
        /// Certificates in CMS
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Certificates list of Cms")]
        public X509Certificate2Collection Certificates
        {
            // Returns the instance's collection itself, so Add or Remove on the result changes
            // what this view holds.
            get { return _cmsCerts; }
            set { _cmsCerts = value; }
        }           
        /// <summary>
        /// Signers certificates
        /// </summary>
        [
        Browsable(true),
        Category("Signers"),
        ReadOnly(true),
        Description("Certificates list of signers")]
        public X509Certificate2Collection SignersCertificates
        {
            get { return _signersCerts; }
            set { _signersCerts = value; }
        }            
        /// <summary>
        /// Signers timestamps
        /// </summary>
        [
        Browsable(true),
        Category("Signers"),
        ReadOnly(true),
        Description("Timestamps list of signers in Cms")]
        public DateTime[] Timestamps
        {
            // DateTime is a value type, but the array is not, so changing element 0 of the
            // returned array changes the stored timestamps.
            get { return _timestamps; }
            set { _timestamps = value; }
        }
        /// <summary>
        /// Signers names
        /// </summary>
        [
        Browsable(true),
        Category("Signers"),
        ReadOnly(true),
        Description("Fieds Name list")]
        public string[] Names
        {
            get { return _names; }
            set { _names = value; }
        }
        /// <summary>
        /// Signers descriptions
        /// </summary>
        [
        Browsable(true),
        Category("Signers"),
        ReadOnly(true),
        Description("Fieds Descritption list")]
        public string[] Descriptions
        {
            get { return _descriptions; }
            set { _descriptions = value; }
        }
        /// <summary>
        /// Signers digets algorithm
        /// </summary>
        [
        Browsable(true),
        Category("Signers"),
        ReadOnly(true),
        Description("Digest algorithm list")]
        public string[] DigestAlgorithms
        {
            get { return _digestAlgorithms; }
            set { _digestAlgorithms = value; }
        }
	}
}
