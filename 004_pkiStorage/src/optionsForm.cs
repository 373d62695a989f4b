using System;
using System.Windows.Forms;

namespace pkiStorage
{
    /// <summary>
    /// Program options: the settings in a property grid. OK saves them, Cancel reloads the saved
    /// ones.
    /// </summary>
    public partial class optionsForm : Form
    {
        public optionsForm()
        {
            InitializeComponent();
            pgOptions.SelectedObject = mainForm._st;
        }

        private void optionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                mainForm._st.Save();
            else
                mainForm._st.Reload();
        }
    }
}
