using System.Windows.Forms;

using Pelteza.Helper;
using Pelteza.TCrypt.Controls;

namespace Pelteza.Controls
{
    /// <summary>
    /// Dialog listing the certificates of the user's or the machine's stores; what is selected on
    /// its Personal and Other people tabs is taken on OK.
    /// </summary>
    public partial class storeForm : Form
    {
        public storeForm(Store.STORETYPE storeType)
        {
            InitializeComponent();
            storeList.InitControl(CertificateStoreListControl._viewMode, storeType);
        }

        public CertificateStoreListControl StoreList
        {
            get { return storeList; }
        }
    }
}
