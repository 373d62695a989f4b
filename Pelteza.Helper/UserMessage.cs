using System.Windows.Forms;

namespace Pelteza.Helper
{
    /// <summary>
    /// Messages shown to the user
    /// </summary>
    public class UserMessage
    {
        /// <summary>
        /// Shows a modal error box with the given text.
        /// </summary>
        public static void ErrorMessage(string message)
        {
            MessageBox.Show(message, Resources.ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
