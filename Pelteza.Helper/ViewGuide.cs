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
                Open(guideName);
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
            Open(url);
        }

        /// <summary>
        /// Opens a document or an address with the desktop's handler. Mono (6.x) no longer passes
        /// them on to it from Process.Start, so there the desktop's opener is called itself.
        /// </summary>
        private static void Open(String target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + target + "\"");
            else
                Process.Start(target, "");
        }
    }
}
