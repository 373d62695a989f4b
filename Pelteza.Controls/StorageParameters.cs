/*
 * Holds storage, USB, security and backup settings as plain auto-properties, with
 * System.ComponentModel attributes giving each a description and category, and some a display
 * name, for a property editor such as a PropertyGrid. No property has logic or validation, so any
 * value a caller assigns is kept as is.
 */
using System.ComponentModel;

namespace Pelteza.Controls
{
    public class StorageParameters
    {
        /// <summary>
        /// Per its Description this is a period in minutes, while PasswordTime below is in seconds.
        /// </summary>
        [DisplayName("Checking timeout")]       
        [ReadOnly(false)]
        [Description("Check time period in min")]
        [Category("Storages")]
        public int CheckTime { get; set; }

        [ReadOnly(false)]
        [DisplayName("Last Opened")]
        [Description("Last opened storage")]
        [Category("Storages")]
        public string LastOpened { get; set; }

        [DisplayName("Last Saved")]
        [ReadOnly(false)]
        [Description("Last saved storage")]
        [Category("Storages")]
        public string LastSaved { get; set; }

        /// <summary>
        /// DefaultValue only tells editors and serializers which value counts as the default; it
        /// does not set the property, so a new instance starts with the type's default value.
        /// </summary>
        [Description("Storage looading mode")]
        [ReadOnly(false)]
        [DefaultValue(pkiStorageControl.LOADMODE.SAVED)]
        [Category("Storages")]
        public pkiStorageControl.LOADMODE LoadMode { get; set; }

        [ReadOnly(false)]
        [DefaultValue(pkiStorageControl.ENCRYPTIONMETHOD.AES)]
        [Description("Encryption mode")]
        [Category("Storages")]
        public pkiStorageControl.ENCRYPTIONMETHOD EncryptionMode { get; set; }

        /// <summary>
        /// As with the enums, a new instance holds false here until assigned, even though true is
        /// declared as the default.
        /// </summary>
        [Description("Clearing key source mode")]
        [DefaultValue(true)]
        [ReadOnly(false)]
        [Category("Storages")]
        public bool ClearKey { get; set; }

        [DefaultValue(pkiStorageControl.USBMODE.FIRST)]
        [ReadOnly(false)]
        [Description("USB storage looading mode")]
        [Category("USB")]
        public pkiStorageControl.USBMODE UsbMode { get; set; }

        [Description("USB folder searching mode")]
        [DefaultValue(pkiStorageControl.USBFOLDERMODE.ROOT)]
        [ReadOnly(false)]
        [Category("USB")]
        public pkiStorageControl.USBFOLDERMODE UsbFolder { get; set; }

        /// <summary>
        /// Properties without a DisplayName, like this one, appear in a property editor under their
        /// property name.
        /// </summary>
        [Description("USB selected folder")]
        [Category("USB")]
        [ReadOnly(false)]
        public string SelectedFolder { get; set; }

        [ReadOnly(false)]
        [Category("Security")]
        [Description("Ask password when main window will be opened")]
        public bool AskPswWindow { get; set; }

        [Category("Security")]
        [Description("Password value view time in sec")]
        [ReadOnly(false)]
        public int PasswordTime { get; set; }

        [ReadOnly(false)]
        [Category("Backup")]
        [Description("Backup mode")]
        public pkiStorageControl.BACKUPMODE BackupMode { get; set; }

        [Description("Backup selected folder")]
        [Category("Backup")]
        [ReadOnly(false)]
        public string BackupFolder { get; set; }
    }
}
