using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using Pelteza.Helper;

namespace Pelteza.Helper
{
    public class ViewGuide
    {
        #region ========= Methods =========

        /// <summary>
        /// Opens the guide with the shell's default handler for its file type; shows an
        /// informational box naming the path when the file is absent.
        /// </summary>
        public static void ViewUserGuide(String guideName)
        {
            if (File.Exists(guideName))
                Process.Start(guideName,"");
            else
            {
                MessageBox.Show(String.Format(Resources.ERROR_HELP_NOTFOUND, guideName), 
                    Resources.ERROR_HELP_NOTFOUND_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion


        public static void ViewHtmlPage(String url)
        {
            // Hands the address to the shell, which opens it in the default browser.
            Process.Start(url, "");
        }
    }
}
