using System.Windows.Forms;

namespace Pelteza.Controls
{
    /// <summary>
    /// Dialog showing one record's properties in a property grid, where its editable ones can be
    /// changed.
    /// </summary>
    public partial class propertiesForm : Form
    {
        public propertiesForm(object record, string title)
        {
            InitializeComponent();
            Text = title;
            pgProperties.SelectedObject = record;
        }

        /// <summary>
        /// Reads the record's property attributes again, e.g. after its password masking changed.
        /// </summary>
        public void RefreshRecord()
        {
            object record = pgProperties.SelectedObject;
            pgProperties.SelectedObject = null;
            pgProperties.SelectedObject = record;
        }
    }
}
