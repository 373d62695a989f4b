using System.Windows.Forms;

namespace Pelteza.Certificates.Helper
{
    /// <summary>
    /// Password dialog. On OK CertificateHelper._password holds what was typed, on Cancel "".
    /// With confirm the password is typed twice and OK is enabled only while both agree.
    /// </summary>
    public partial class passwordForm : Form
    {
        private bool _confirm;

        public passwordForm(bool confirm)
        {
            InitializeComponent();
            _confirm = confirm;
            lblConfirm.Visible = txtConfirm.Visible = confirm;
            txtPassword_TextChanged(this, System.EventArgs.Empty);
        }

        private void txtPassword_TextChanged(object sender, System.EventArgs e)
        {
            btnOK.Enabled = !_confirm || (txtPassword.Text == txtConfirm.Text);
        }

        private void passwordForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CertificateHelper._password = (DialogResult == DialogResult.OK) ? txtPassword.Text : "";
        }
    }
}
