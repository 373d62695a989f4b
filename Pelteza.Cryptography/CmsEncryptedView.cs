/*
 * Holds the parts of an encrypted (enveloped) CMS message as properties that a PropertyGrid can
 * show read-only, under the Common and Recipients categories. The class has no logic of its own:
 * callers fill each property, and the getters return exactly what was stored. Recipient details
 * sit in separate string arrays, and nothing here keeps their lengths or order in step. Whoever
 * fills them must make index i refer to the same recipient in every array.
 */
using System;
using System.ComponentModel;

using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

namespace Pelteza.Cryptography
{
	/// <summary>
	/// PropertyGrid and designers read DefaultProperty to choose which property is selected first.
	/// </summary>
	[DefaultProperty("DecryptedContent")]
    public class CmsEncryptedView
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CmsEncryptedView()
        { }

        /// <summary>
        /// Version stays 0 until a caller assigns it, because no parsing happens in this class.
        /// </summary>
        int _version = 0;
        /// <summary>
        /// Null until DecryptedContent is set. The grid hides it because Browsable is false.
        /// </summary>
        byte[] _decryptedCms;
        /// <summary>
        /// The recipient arrays start null, so a reader must check for null before indexing them.
        /// </summary>
        string[] _versions;
        string[] _keys;
        string[] _lenghts;
        string[] _issuers;
        string[] _serials;
        string[] _types;
        /// <summary>
        /// Algorithm, Oid and key length start as empty strings rather than null, so display code
        /// can show them without a null check.
        /// </summary>
        string _algorithm = "";
        string _oid = "";
        string _keyLen = "";
        /// <summary>
        /// Reference to the source EnvelopedCms. CmsContent returns the same object, so changes
        /// made to it through the view reach the caller's instance.
        /// </summary>
        EnvelopedCms _envelopedCms;
        /// <summary>
        /// Decrypted Cms
        /// </summary>
        [
        Browsable(false),
        Category("Common"),
        Description("Decrypted Cms content"),
        ReadOnly(true)]
        public byte[] DecryptedContent
        {
            // Returns the stored array itself, not a copy. If a caller writes byte 0 of the
            // returned array, a later read of DecryptedContent sees that change.
            get { return _decryptedCms; }
            set { _decryptedCms = value; }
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
        /// Encrypt Algorithm
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Encryption algoritm")]
        public string Algorithm
        {
            get { return _algorithm; }
            set { _algorithm = value; }
        }
        /// <summary>
        /// Algorithm OID
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Encryption algoritm OID")]
        public string Oid
        {
            get { return _oid; }
            set { _oid = value; }
        }
        /// <summary>
        /// Encrpt Algorithm key lenght
        /// </summary>
        [
        Browsable(true),
        Category("Common"),
        ReadOnly(true),
        Description("Encryption key lenght")]
        public string KeyLenght
        {
            // The key length is kept as text, so a value such as "256" must be parsed before any
            // arithmetic.
            get { return _keyLen; }
            set { _keyLen = value; }
        }
        /// <summary>
        /// Source CMS content
        /// </summary>
        [
        Browsable(false),
        Category("Common"),
        ReadOnly(true),
        Description("Original encrypted Cms")]
        public EnvelopedCms CmsContent
        {
            get { return _envelopedCms; }
            set { _envelopedCms = value; }
        }
        /// <summary>
        /// List of recipients versions
        /// </summary>
        [
        Browsable(true),
        Category("Recipients"),
        ReadOnly(true),
        Description("Recipients versions")]
        public string[] Versions
        {
            // Like the other recipient arrays, the getter hands out the stored reference, so
            // editing an element changes what the grid shows.
            get { return _versions; }
            set { _versions = value; }
        }
        /// <summary>
        /// List of recipient types
        /// </summary>
        [
        Browsable(true),
        Category("Recipients"),
        ReadOnly(true),
        Description("Recipients types")]
        public string[] Types
        {
            get { return _types; }
            set { _types = value; }
        }
        /// <summary>
        /// List of recipients key protect algoritms
        /// </summary>
        [
        Browsable(true),
        Category("Recipients"),
        ReadOnly(true),
        Description("Recipients key protect algoritms")]
        public string[] Keys
        {
            get { return _keys; }
            set { _keys = value; }
        }
        /// <summary>
        /// List of recipients protect keys lenghts
        /// </summary>
        [
        Browsable(true),
        Category("Recipients"),
        ReadOnly(true),
        Description("Keys sizes")]
        public string[] Lenghts
        {
            get { return _lenghts; }
            set { _lenghts = value; }
        }
        /// <summary>
        /// List of issuers
        /// </summary>
        [
        Browsable(true),
        Category("Recipients"),
        ReadOnly(true),
        Description("Issuers of recipients")]
        public string[] Issuers
        {
            get { return _issuers; }
            set { _issuers = value; }
        }
        /// <summary>
        /// List of recipients serials
        /// </summary>
        [
        Browsable(true),
        Category("Recepients"),
        ReadOnly(true),
        Description("Serial numbers of recipients certificates")]
        public string[] Serials
        {
            get { return _serials; }
            set { _serials = value; }
        }
	}
}
