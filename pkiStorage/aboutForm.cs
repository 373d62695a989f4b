/*
 * Shows the program's name and the version of the running assembly in a form.
 */
using System.Reflection;
using System.Windows.Forms;

namespace pkiStorage
{
    /// <summary>
    /// The program's name and version
    /// </summary>
    public partial class aboutForm : Form
    {
        public aboutForm()
        {
            InitializeComponent();
            lblVersion.Text = "v." + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }
    }
}
