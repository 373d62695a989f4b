/*
 * Holds a snapshot of form state (certificate and password counts plus a view mode) that
 * StorageControlMessages.SendStorageForm hands to its subscribers.
 */
using System.Windows.Forms;

namespace Pelteza.Controls
{
    public class FormStateInfo
    {
        /// <summary>
        /// These attributes group each property under "Form state" with a description and mark it
        /// editable for property-browsing tools; plain code access is unaffected.
        /// </summary>
        [System.ComponentModel.Description("Selected certificates")]
        [System.ComponentModel.Category("Form state")]
        [System.ComponentModel.ReadOnly(false)]
        public int CertificateCount { get; set; }

        [System.ComponentModel.Description("Selected passwords")]
        [System.ComponentModel.Category("Form state")]
        [System.ComponentModel.ReadOnly(false)]
        public int PasswordsCount { get; set; }

        [System.ComponentModel.Description(" Current view modes")]
        [System.ComponentModel.Category("Form state")]
        [System.ComponentModel.ReadOnly(false)]
        public pkiStorageControl.VIEWMODE ViewMode{ get; set; }

    }
}
