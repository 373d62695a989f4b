/*
 * Lists the certificates in the personal ("My") and address-book stores of either the local
 * machine or the current user in two tabbed lists, and lets the user view them, pick them and move
 * them by drag and drop. Every reload goes through Init and UpdateCertificatesList, which rebuild
 * both lists from the store chosen by StoreType. Each row keeps the serial number in sub-item 2,
 * and the view, selection and drag code all read it back from there to look the certificate up
 * again. Selection handlers copy the looked-up certificates into PersonalCertificate and
 * OtherPeopleCertificates and announce the selection counts through TcryptMessages. Drag state
 * (_dragType and the press point) is shared by both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Pelteza.Certificates.Helper;
using Pelteza.Helper;
using Pelteza.TCrypt.Controls.Properties;

namespace Pelteza.TCrypt.Controls
{
    public partial class CertificateStoreListControl : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance of the control; the constructor and both
        /// reload paths pass it to InitControl to decide which tabs stay visible.
        /// </summary>
        public static int _viewMode = 0;
        /// <summary>
        /// Set by whichever list's DragEnter ran last and read by the matching DragDrop, so it
        /// tells that drop how to read the dragged data.
        /// </summary>
        private DRAGTYPE _dragType = DRAGTYPE.SERIAL;
        /// <summary>
        /// Pointer position at the last left-button press on either list; the MouseMove handlers
        /// measure the drag distance from here.
        /// </summary>
        private int _iDragX = 0;
        private int _iDragY = 0;

        public string Password { get; set; }

        /// <summary>
        /// Set only when exactly one personal row is selected, to the certificate found by that
        /// row's serial; set to null when the lookup throws.
        /// </summary>
        public X509Certificate2 PersonalCertificate { get; set; }
        /// <summary>
        /// Cleared and refilled on every selection change in the other-people list, with one entry
        /// for each selected row whose lookup succeeded.
        /// </summary>
        public X509Certificate2Collection OtherPeopleCertificates { get; set; }
        public int ViewMode { get; set; }
        /// <summary>
        /// Values other than LOCALMACHINE make every lookup and the status text use the current
        /// user's stores.
        /// </summary>
        public Pelteza.Helper.Store.STORETYPE StoreType { get; set; }

        /// <summary>
        /// Chosen in DragEnter from the data format: file drops become CERTIFICATEFILE and text
        /// becomes SERIAL.
        /// </summary>
        private enum DRAGTYPE
        {
            SERIAL = 0,
            CERTIFICATEFILE = 1
        }

        public enum LICENSEMODE
        {
            DEMO = 0,
            NORMAL = 1
        }

        /// <summary>
        /// InitControl compares against these values as ints; PERSONAL hides the other-people tab,
        /// OTHER hides the personal tab, and any other value keeps both.
        /// </summary>
        public enum VIEWMODE
        {
            NORMAL = 0,
            PERSONAL = 1,
            OTHER = 2
        }

        public CertificateStoreListControl()
        {
            InitializeComponent();

            // Runs before the drag handlers and the store-message subscription below, and while
            // StoreType still has its default value, so the first load reads whichever store that
            // default selects.
            InitControl(_viewMode, StoreType);
            //Personal
            //personal list events
            lwPersonal.DragEnter += new DragEventHandler(lwPersonal_DragEnter);
            lwPersonal.DragDrop += new DragEventHandler(lwPersonal_DragDrop);
            lwPersonal.MouseDown += new MouseEventHandler(lwPersonal_MouseDown);
            lwPersonal.MouseMove += new MouseEventHandler(lwPersonal_MouseMove);

            //Other
            // other people list events
            lwOther.DragEnter += new DragEventHandler(lwOther_DragEnter);
            lwOther.DragDrop += new DragEventHandler(lwOther_DragDrop);
            lwOther.MouseDown += new MouseEventHandler(lwOther_MouseDown);
            lwOther.MouseMove += new MouseEventHandler(lwOther_MouseMove);

            // Subscribes to a static event, so any sender of a store message makes this control
            // re-read its lists.
            TcryptMessages.StoreMessageUpdate += new TcryptMessages.StoreMessageUpdateEventHandler(StoreMessageUpdate);

            // Created after the first load; lwOther_SelectedIndexChanged clears and refills this
            // collection rather than replacing it.
            OtherPeopleCertificates = new X509Certificate2Collection();
        }


        /// <summary>
        /// Removes at most one tab, records the store type and then reloads everything through
        /// Init.
        /// </summary>
        public void InitControl(int viewMode, Pelteza.Helper.Store.STORETYPE storeType)
        {
            if (viewMode == (int)VIEWMODE.PERSONAL)
            {
                tabStore.TabPages.Remove(pageOther);
            }
            else
            {
                if (viewMode == (int)VIEWMODE.OTHER)
                {
                    tabStore.TabPages.Remove(pagePersonal);
                }
            }

            this.StoreType = storeType;

            Init(this.StoreType);
        }

        private void StoreMessageUpdate()
        {
            // Reloads from the store type already held, so the view follows any store change
            // announced elsewhere.
            Init(this.StoreType);
        }

        private void Init(Pelteza.Helper.Store.STORETYPE storeType)
        {
            this.StoreType = storeType;

            if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
            {
                // The status reads the resource text followed by the StoreLocation enum name, for
                // example the text plus "LocalMachine".
                tslStatus.Text = Properties.Resources.STATUS_TEXT + StoreLocation.LocalMachine;
            }
            else
            {
                tslStatus.Text = Properties.Resources.STATUS_TEXT + StoreLocation.CurrentUser;
            }

            // Computed from the selection before the lists are rebuilt below.
            cmiView.Enabled = (lwPersonal.SelectedItems.Count > 0 || lwOther.SelectedItems.Count > 0);

            UpdateCertificatesList();
        }

        private void UpdateCertificatesList()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the lists redraw once; EndUpdate
            // sits after the catch so it runs when a store read fails too.
            lwPersonal.BeginUpdate();
            lwOther.BeginUpdate();

            lwPersonal.Items.Clear();
            lwOther.Items.Clear();

            // Both stores are read in one try, so an error reading the personal store also leaves
            // the address-book list empty.
            try
            {
                X509Certificate2Collection personalCertificates;
                if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
                {
                    personalCertificates = StoreHelper.StoreGetCertificates(new X509Store(StoreName.My, StoreLocation.LocalMachine));
                }
                else
                {
                    personalCertificates = StoreHelper.StoreGetCertificates(new X509Store(StoreName.My, StoreLocation.CurrentUser));
                }

                foreach (X509Certificate2 cert in personalCertificates)
                {
                    // Only certificates that CertificateCheckForDecrypt accepts are listed under
                    // Personal; address-book certificates are all listed.
                    if (CertificateHelper.CertificateCheckForDecrypt(cert))
                    {
                        ListViewItem lvi = new ListViewItem();

                        // Sub-item order is name, email, serial, issuer; index 2 (the serial) is
                        // what the view, selection and drag code read back.
                        lvi.Text = CertificateHelper.GetCertificateOwnerName(cert);
                        lvi.SubItems.Add(CertificateHelper.GetCertificateEmail(cert));
                        lvi.SubItems.Add(cert.SerialNumber);
                        lvi.SubItems.Add(CertificateHelper.GetCertificateIssuerName(cert));

                        lwPersonal.Items.Add(lvi);
                    }
                }

                X509Certificate2Collection otherCertificates;
                if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
                {
                    otherCertificates = StoreHelper.StoreGetCertificates(new X509Store(StoreName.AddressBook, StoreLocation.LocalMachine));
                }
                else
                {
                    otherCertificates = StoreHelper.StoreGetCertificates(new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser));
                }

                foreach (X509Certificate2 cert in otherCertificates)
                {
                    ListViewItem lvi = new ListViewItem();

                    lvi.Text = CertificateHelper.GetCertificateOwnerName(cert);
                    lvi.SubItems.Add(CertificateHelper.GetCertificateEmail(cert));
                    lvi.SubItems.Add(cert.SerialNumber);
                    lvi.SubItems.Add(CertificateHelper.GetCertificateIssuerName(cert));

                    lwOther.Items.Add(lvi);
                }
            }
            catch (Exception e)
            {
                UserMessage.ErrorMessage(Properties.Resources.MSG_ERROR_ACCESS_STORE + e.Message);
            }

            lwPersonal.EndUpdate();
            lwOther.EndUpdate();
        }

        /// <summary>
        /// Looks up the selected row's serial in the same store and location the list was loaded
        /// from and opens it with CertificateHelper.CertificateView. Nothing happens when no row
        /// matches or the lookup returns null.
        /// </summary>
        private void StoreViewCertificate()
        {
            string serial = "";
            X509Certificate2 cert = null;
            try
            {
                if (tabStore.SelectedTab == pagePersonal)
                {
                    if (lwPersonal.SelectedItems.Count > 0)
                    {
                        // With several personal rows selected, the first selected row is the one
                        // viewed.
                        serial = lwPersonal.SelectedItems[0].SubItems[2].Text;
                        if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
                        {
                            cert = StoreHelper.StoreGetBySerial(new X509Store(StoreName.My, StoreLocation.LocalMachine), serial);
                        }
                        else
                        {
                            cert = StoreHelper.StoreGetBySerial(new X509Store(StoreName.My, StoreLocation.CurrentUser), serial);
                        }
                        if (cert != null)
                        {
                            CertificateHelper.CertificateView(cert);
                        }
                    }
                }

                if (tabStore.SelectedTab == pageOther)
                {
                    // On the other-people tab a certificate is viewed only when exactly one row is
                    // selected.
                    if (lwOther.SelectedItems.Count == 1)
                    {
                        serial = lwOther.SelectedItems[0].SubItems[2].Text;
                        if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
                        {
                            cert = StoreHelper.StoreGetBySerial(new X509Store(StoreName.AddressBook, StoreLocation.LocalMachine), serial);
                        }
                        else
                        {
                            cert = StoreHelper.StoreGetBySerial(new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser), serial);
                        }
                        if (cert != null)
                        {
                            CertificateHelper.CertificateView(cert);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                UserMessage.ErrorMessage(Properties.Resources.MSG_ERROR_ACCESS_STORE + e.Message);
                // After a store error the control reloads via InitControl, which also re-applies
                // the tab layout from _viewMode.
                this.InitControl(_viewMode, this.StoreType);
            }
        }

        //Personal Certificate List Events
        #region Personal certificate List events
        //personal certificate events
        private void lwPersonal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With zero or several items selected, PersonalCertificate keeps its previous value. A
            // failed lookup clears it and is shown, and no change is sent.
            if (lwPersonal.SelectedItems.Count == 1)
            {
                try
                {
                    if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
                    {
                        this.PersonalCertificate = StoreHelper.StoreGetBySerial(new X509Store(StoreName.My, StoreLocation.LocalMachine), lwPersonal.SelectedItems[0].SubItems[2].Text);
                    }
                    else
                    {
                        this.PersonalCertificate = StoreHelper.StoreGetBySerial(new X509Store(StoreName.My, StoreLocation.CurrentUser), lwPersonal.SelectedItems[0].SubItems[2].Text);
                    }
                    // Sends the current selection counts of both lists, for example 1 and 0 when
                    // only one personal row is selected.
                    TcryptMessages.SendStoreChange(lwPersonal.SelectedItems.Count, lwOther.SelectedItems.Count);
                }
                catch (Exception ex)
                {
                    this.PersonalCertificate = null;
                    UserMessage.ErrorMessage(Properties.Resources.MSG_ERROR_ACCESS_STORE + ex.Message);
                }
            }
        }

        private void lwPersonal_DoubleClick(object sender, EventArgs e)
        {
            StoreViewCertificate();
        }
        #endregion

        //Other people list events
        #region Other people list events

        private void lwOther_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so the collection always mirrors the current selection; with nothing
            // selected it stays empty.
            this.OtherPeopleCertificates.Clear();

            if (lwOther.SelectedItems.Count > 0)
            {
                string serial;

                foreach (ListViewItem lvi in lwOther.SelectedItems)
                {
                    serial = lvi.SubItems[2].Text;
                    try
                    {
                        if (this.StoreType == Pelteza.Helper.Store.STORETYPE.LOCALMACHINE)
                        {
                            // The serial comes from sub-item 2 of each selected row, and rows are
                            // looked up in the address book of the chosen location.
                            this.OtherPeopleCertificates.Add(StoreHelper.StoreGetBySerial(new X509Store(StoreName.AddressBook, StoreLocation.LocalMachine), serial));
                        }
                        else
                        {
                            this.OtherPeopleCertificates.Add(StoreHelper.StoreGetBySerial(new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser), serial));
                        }
                        // Inside the loop, so the counts are sent once for each row whose lookup
                        // and add succeeded.
                        TcryptMessages.SendStoreChange(lwPersonal.SelectedItems.Count, lwOther.SelectedItems.Count);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void lwOther_DoubleClick(object sender, EventArgs e)
        {
            StoreViewCertificate();
        }
        #endregion
        
        private void tsbtReload_Click(object sender, EventArgs e)
        {
            UpdateCertificatesList();
            // InitControl reloads the lists again through Init and refreshes the status text and
            // the View item's enabled state.
            this.InitControl(_viewMode, this.StoreType);
        }

        private void tsbtView_Click(object sender, EventArgs e)
        {
            StoreViewCertificate();
        }

        private void cmiReload_Click(object sender, EventArgs e)
        {
            UpdateCertificatesList();
            // Same steps as the toolbar Reload button.
            this.InitControl(_viewMode, this.StoreType);
        }

        private void cmiView_Click(object sender, EventArgs e)
        {
            StoreViewCertificate();
        }

        private void lwPersonal_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // A drag starts only once the pointer has moved more than 5 pixels on either axis from
            // the press point, which keeps plain clicks from starting one.
            if ((lwPersonal.SelectedItems.Count > 0) && ((Math.Abs(e.X - _iDragX) > 5) || (Math.Abs(e.Y - _iDragY) > 5)))
            {
                string certList = "";
                foreach (ListViewItem lvi in lwPersonal.SelectedItems)
                {
                    // Each serial is followed by ':', so two rows give a string such as
                    // "01AB:02CD:", ending in a separator.
                    certList += lvi.SubItems[2].Text + ":";
                }
                lwPersonal.DoDragDrop(certList, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// File drops and serial numbers dragged from a list are accepted. Any other data gets
        /// DragDropEffects.None.
        /// </summary>
        private void lwPersonal_DragEnter(object sender, DragEventArgs e)
        {
            // FileDrop is tested before Text, so data offering both formats is handled as files.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                _dragType = DRAGTYPE.CERTIFICATEFILE;
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(DataFormats.Text))
            {
                _dragType = DRAGTYPE.SERIAL;
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void lwPersonal_DragDrop(object sender, DragEventArgs e)
        {
            X509Certificate2 cert = null;

            try
            {
                switch (_dragType)
                {

                    case DRAGTYPE.SERIAL:
                        // Only the first dragged serial, before its ':', is looked up.
                        string serials = e.Data.GetData(DataFormats.Text).ToString();
                        cert = StoreHelper.StoreGetBySerial(serials.Split(':')[0]);
                        break;
                    case DRAGTYPE.CERTIFICATEFILE:
                        // Only the first dropped file is imported into the personal store. The
                        // list is reloaded only when a certificate came back; an error is shown.
                        string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                        cert = CertificateHelper.CertificateImportFromFile(fileList[0]);
                        break;
                    default:
                        break;
                }
                if (cert != null)
                {
                    // Whether the certificate came from a serial or a file, it is saved into the
                    // personal store before the list is refreshed.
                    StoreHelper.StoreSaveCertificateInPersonal(cert);
                    UpdateCertificatesList();
                }

            }
            catch (Exception ex)
            {
                UserMessage.ErrorMessage(Properties.Resources.MSG_ERROR_ACCESS_STORE + ex.Message);
            }
        }

        /// <summary>
        /// Only left-button presses record the start point, matching the left-button check in
        /// MouseMove.
        /// </summary>
        private void lwPersonal_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            _iDragX = e.X;
            _iDragY = e.Y;
        }

        private void lwOther_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // As on the personal list, a drag of the selected items starts only after the pointer
            // moves more than 5 pixels from the press point.
            if ((lwOther.SelectedItems.Count == 0) || ((Math.Abs(e.X - _iDragX) <= 5) && (Math.Abs(e.Y - _iDragY) <= 5))) return;
            string certList = "";
            foreach (ListViewItem lvi in lwOther.SelectedItems)
            {
                certList += lvi.SubItems[2].Text + ":";
            }
            // The drag carries the same ':'-separated serial text as the personal list, so either
            // list can take it as a SERIAL drop.
            lwOther.DoDragDrop(certList, DragDropEffects.Copy);
        }

        private void lwOther_DragEnter(object sender, DragEventArgs e)
        {
            // Same format choice as on the personal list: files win over text, and anything else
            // is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                _dragType = DRAGTYPE.CERTIFICATEFILE;
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(DataFormats.Text))
            {
                _dragType = DRAGTYPE.SERIAL;
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void lwOther_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                switch (_dragType)
                {
                    case DRAGTYPE.SERIAL:
                        // Splitting "01AB:02CD:" gives "01AB", "02CD" and an empty string; the
                        // empty check below skips the one made by the trailing separator.
                        string[] serials = e.Data.GetData(DataFormats.Text).ToString().Split(':');
                        foreach (string serial in serials)
                        {
                            if (!string.IsNullOrEmpty(serial))
                            {
                                X509Certificate2 cert = StoreHelper.StoreGetBySerial(serial);
                                // Each serial is looked up and then saved into the address book.
                                StoreHelper.StoreSaveCertificateInAddressBook(cert);
                            }
                        }
                        break;
                    case DRAGTYPE.CERTIFICATEFILE:
                        string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                        // Every dropped file is imported; files that give back null are skipped,
                        // but an exception stops the remaining files because the catch is outside
                        // the loop.
                        foreach (string fileName in fileList)
                        {
                            X509Certificate2 cert = CertificateHelper.CertificateImportFromFile(fileName);
                            if (cert != null)
                            {
                                StoreHelper.StoreSaveCertificateInAddressBook(cert);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                UserMessage.ErrorMessage(Properties.Resources.MSG_ERROR_ACCESS_STORE + ex.Message);
            }
            // Runs after the catch, so the list is refreshed whether or not the drop succeeded.
            UpdateCertificatesList();
        }

        private void lwOther_MouseDown(object sender, MouseEventArgs e)
        {
            // Writes the same shared fields as the personal list's MouseDown.
            if (e.Button != MouseButtons.Left) return;
            _iDragX = e.X;
            _iDragY = e.Y;
        }
    }
}
