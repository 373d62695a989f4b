using System;
using System.Windows.Forms;

using Pelteza.Controls;

namespace pkiStorage
{
    /// <summary>
    /// Program options: the settings in the property grid of the record dialog. OK saves them,
    /// Cancel reloads the saved ones.
    /// </summary>
    public class optionsForm : propertiesForm
    {
        public optionsForm() : base(mainForm._st, "Options")
        {
            FormClosing += optionsForm_FormClosing;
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
