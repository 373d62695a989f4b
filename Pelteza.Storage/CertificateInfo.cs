/*
 * Describes a certificate record for display and editing in a property grid. Properties under
 * "Certificate Data" are marked read-only, while Comment, Autoregistration and Group under
 * "Record's Data" are editable. Three of the bool properties, Autoregistration, HasPrivateKey and
 * IsRevoked, are shown through the named type converters instead of the default bool converter.
 * The values offered for Group come from the static CertificateGroupListConverter.value, which the
 * write-only CertificateGroups property assigns. That list is therefore shared by every instance
 * rather than kept per record. Unset text fields read "-", Group reads "None", and the dates read
 * the moment the object was built.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Pelteza.Storage 
{
    public class CertificateInfo
    {
        [Category("Certificate Data"), ReadOnly(true), DisplayName("Name")]
        [Description("Certificate owner")]
        public string Name
        {
            get{ return _name; }
            set { _name = value; }
        }

        [Category("Certificate Data"), ReadOnly(true)]
        [DisplayName("Email")]
        [Description("Certificate owner Email")]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }


        [DisplayName("Serial Number"), ReadOnly(true), Category("Certificate Data")]
        [Description("Certificate serial number")]
        public string Serial
        {
            get { return _serial; }
            set { _serial = value; }
        }

        [DisplayName("Issuer name"), Description("Certificate issuer"), Category("Certificate Data"), ReadOnly(true)]
        public string Issuer
        {
            get { return _issuer; }
            set { _issuer = value; }
        }

        [DisplayName("Comment"), Description("Comment"), Category("Record's Data"), ReadOnly(false)]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Auto-property, so it starts as false; the grid shows its value through
        /// AutoregistryClassConverter.
        /// </summary>
        [DisplayName("Autoregistration Mode"), Description("Automatically registration in store mode")]
        [TypeConverter(typeof(AutoregistryClassConverter))]
        [Category("Record's Data"), ReadOnly(false)]
        public bool Autoregistration { get; set; }

        /// <summary>
        /// Starts as the "-" placeholder, which is not Base64, so readers must not decode it before
        /// a real value is assigned.
        /// </summary>
        [Category("Certificate Data"), ReadOnly(true)]
        [DisplayName("Certficate Content"), Description("Certificate content in BASE64")]
        public string Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        [Category("Certificate Data"), Description("Is Certificate have private key"), ReadOnly(true)]
        [TypeConverter(typeof(PrivateKeyClassConverter))]
        [DisplayName("Private key existing")]
        public bool HasPrivateKey { get; set; }

        [Category("Certificate Data"), ReadOnly(true)]
        [TypeConverter(typeof(RevokedClassConverter))]
        [DisplayName("Is Revoked")]
        [Description("Is Certificate revoked")]  
        public bool IsRevoked { get; set; }

        [Category("Certificate Data"), ReadOnly(true)]
        [DisplayName("Issue Date")]
        [Description("Certificate issued date")]
        public DateTime IssueDate
        {
            get { return _issueDate; }
            set { _issueDate = value; }
        }

        [DisplayName("Expire Date"), ReadOnly(true), Category("Certificate Data"), Description("Certificate expire date")]
        public DateTime ExpireDate
        {
            get { return _expireDate; }
            set { _expireDate = value; }
        }

        /// <summary>
        /// DefaultValue("") does not match the initial "-", so a property grid treats the starting
        /// value as changed from the default, for instance when it marks changed values or offers
        /// Reset.
        /// </summary>
        [Category("Certificate Data"), ReadOnly(true),DefaultValue(""),DisplayName("Usage type"), Description("Certificate key usage")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [Category("Record's Data"), ReadOnly(true), DisplayName("Record created date"), Description("Certificate record creating date")]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        /// <summary>
        /// Same mismatch as Type: DefaultValue("") against an initial "None". The converter
        /// supplies the selectable group names.
        /// </summary>
        [DisplayName("Group name"),ReadOnly(false), Description("Certificate group"),Category("Record's Data"),DefaultValue("")]
        [TypeConverter(typeof(CertificateGroupListConverter))]
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// Write-only and hidden from the grid. Assigning it replaces the converter's static list
        /// for all CertificateInfo objects at once, not just this one.
        /// </summary>
        [Browsable(false)]
        public List<string> CertificateGroups
        {
            set { CertificateGroupListConverter.value = value; }
        }
        
        /// <summary>
        /// Each date is taken when the object is constructed, so IssueDate and ExpireDate equal the
        /// creation time until they are assigned.
        /// </summary>
        private DateTime _issueDate = DateTime.Now;
        private DateTime _expireDate = DateTime.Now;
        private DateTime _createDate = DateTime.Now;

        private string _name = "-";
        private string _email = "-";
        private string _serial = "-";
        private string _issuer = "-";
        private string _comment = "-";
        private string _certificate = "-";
        private string _type="-";
        private string _group="None";
    }
}
