/*
 * Holds the descriptive details of one storage (name, version, comment, dates, mode flags and
 * location) as plain get/set properties with no logic between them. The System.ComponentModel
 * attributes tell a property grid how to show each value: its category, display name, description,
 * whether it may be edited, and for the two flags which TypeConverter formats them. Initial values
 * come from the field initialisers when an instance is constructed, not from the DefaultValue
 * attributes, which only tell a designer which value counts as the default for marking and reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelteza;


namespace Pelteza.Storage
{
    /// <summary>
    /// Storage 
    /// </summary>
    public class StorageInfo
    {
        /// <summary>
        /// Both dates take the clock at construction time, so a new instance starts with creation
        /// and change dates a moment apart at most.
        /// </summary>
        DateTime _createDate = DateTime.Now;
        DateTime _changeDate = DateTime.Now;
        /// <summary>
        /// Name and comment start from Resource texts rather than being empty.
        /// </summary>
        string _name = Resource.STORAGE_NAME;
        /// <summary>
        /// Parsing "1.0" gives Major 1 and Minor 0, with Build and Revision left at -1.
        /// </summary>
        Version _version = new Version("1.0");
        string _comment = Resource.STORAGE_COMMENT;
        /// <summary>
        /// Location strings start as empty strings, not null, so callers can read them without a
        /// null check on a fresh instance.
        /// </summary>
        string _disk = "";
        string _serial = "";
        string _file = "";

        /// <summary>
        /// Name
        /// </summary>
        [ReadOnly(false)]
        [Category("About Storage")]
        [DisplayName("Name")]
        [Description("Storage Name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Version
        /// </summary>
        [ReadOnly(true)]
        [DefaultValue(null)]
        [Description("Storage version")]
        [Category("About Storage")]
        [DisplayName("Version")]
        public Version Version
        {
            get
            {
                return _version;
            }
            // ReadOnly(true) only blocks editing in a property grid; this public setter still lets
            // code replace the version, including with null.
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// Comment
        /// </summary>
        [ReadOnly(false)]
        [Description("Comment")]
        [Category("About Storage")]
        [DisplayName("Comment")]
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }

        /// <summary>
        /// Create Date
        /// </summary>
        [DisplayName("Date Created")]
        [Description("Storage create date")]
        [Category("Dates")]
        [ReadOnly(true)]
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            // The setter performs no check, so code may set any DateTime here, even one later than
            // ChangeDate.
            set
            {
                _createDate = value;
            }
        }

        /// <summary>
        /// Change date
        /// </summary>
        [Description("Storage last changes date")]
        [ReadOnly(true)]
        [Category("Dates")]
        [DisplayName("Last Changed Date")]
        public DateTime ChangeDate
        {
            get
            {
                return _changeDate;
            }
            // No other setter in this class touches this value, so changing a property does not
            // refresh the date by itself; callers must set it explicitly.
            set
            {
                _changeDate = value;
            }
        }

        /// <summary>
        /// Is Password list
        /// </summary>
            [Category("Mode")]
        [DisplayName("Password List")]
        [TypeConverter(typeof(PasswordListClassConverter))]
        [DefaultValue(true)]
        [Description("Is passwords list in storage")]
        [ReadOnly(true)]
        public bool PasswordsList { get; set; }


        /// <summary>
        /// Is read only
        /// </summary>
        [TypeConverter(typeof(ReadOnlyClassConverter))]
        [DisplayName("Read Only")]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [Description("Is storage read only")]
        [Category("Mode")]
        public bool ReadOnly { get; set; }

        #region Storage disk

        /// <summary>
        /// Storage disk
        /// </summary>
        [ReadOnly(true)]
        [Category("Storage location")]
        [DisplayName("Disk")]
        [DefaultValue("Computer")]
        [Description("Storage Disk")]
        public string StorageDisk
        {
            // The field starts as an empty string, so against DefaultValue("Computer") a new
            // instance is shown in a grid as a changed value.
            get
            {
                return _disk;
            }
            set
            {
                _disk = value;
            }
        }

        /// <summary>
        /// Storage serial number
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("Disk serial number")]
        [Description("Storage Disk Serial Number")]
        [Category("Storage location")]
        public string Serial
        {
            get
            {
                return _serial;
            }
            set
            {
                _serial = value;
            }
        }

        /// <summary>
        /// Name storage file
        /// </summary>
        [DisplayName("File name")]
        [ReadOnly(true)]
        [Description("Storage file name")]
        [Category("Storage location")]
        public string FileName
        {
            get
            {
                return _file;
            }
            // The file name is stored as given, with no path or existence checks.
            set
            {
                _file = value;
            }
        }

        #endregion


    }


}
