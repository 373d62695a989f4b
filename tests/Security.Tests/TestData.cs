using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Pelteza.Certificates.Helper;
using Xunit;

// Windows Forms under Mono wants one UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Test certificates (made once, see README), temporary folders and a user's answers to the
    /// program's dialogs.
    /// </summary>
    internal static class TestData
    {
        public const string PfxPassword = "pfxpass";

        public static string File(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        public static X509Certificate2 Certificate(string name)
        {
            return name.EndsWith(".pfx")
                ? new X509Certificate2(File(name), PfxPassword, X509KeyStorageFlags.Exportable)
                : new X509Certificate2(File(name));
        }

        public static SecureString Secure(string text)
        {
            SecureString secure = new SecureString();
            foreach (char c in text) secure.AppendChar(c);
            return secure;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Mono's user stores exist once their folders do.
        /// </summary>
        public static void EnsureStores()
        {
            foreach (string name in new[] { "My", "AddressBook" })
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certs", name));
            }
        }

        /// <summary>
        /// When the next passwordForm opens, types the password (and its confirmation) and presses
        /// OK, or Cancel when password is null. Returns the timer, which stops once it answered.
        /// </summary>
        public static Timer AnswerPassword(string password)
        {
            return Answer<passwordForm>(form =>
            {
                form.Controls["txtPassword"].Text = password ?? "";
                form.Controls["txtConfirm"].Text = password ?? "";
                ((Button)form.Controls[password == null ? "btnCancel" : "btnOK"]).PerformClick();
            });
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }

        /// <summary>
        /// Creates a storage in a new folder with the given password, as File > New does, and
        /// returns its file.
        /// </summary>
        public static string CreateAndOpen(Pelteza.Controls.pkiStorageControl control, string password)
        {
            string file = Path.Combine(NewFolder(), "vault.pkist");
            AnswerPassword(password);
            control.Create(file);
            control.Open(file, false);
            return file;
        }

        /// <summary>
        /// Adds a password record through Passwords > Add, typing its fields in the dialog.
        /// </summary>
        public static void AddPassword(Pelteza.Controls.pkiStorageControl control, string resource, string password, string confirm)
        {
            Answer<Pelteza.Controls.propertiesForm>(form =>
            {
                Pelteza.Storage.PasswordInfo record = (Pelteza.Storage.PasswordInfo)((PropertyGrid)form.Controls.Find("pgProperties", true)[0]).SelectedObject;
                record.Resource = resource;
                record.Password = password;
                record.ConfirmPassword = confirm;
                ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            control.PasswordAdd();
        }

        /// <summary>
        /// When the open (or save) file dialog opens, types the file's path in its name box and
        /// presses Open (or Save).
        /// </summary>
        public static Timer AnswerOpenFile(string file, string button = "Open")
        {
            return Answer<Form>(form =>
            {
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = file;
                All(form).OfType<Button>().First(b => b.Text == button).PerformClick();
            }, form => form.GetType().Name == "DialogForm");
        }

        /// <summary>
        /// When a dialog of Mono's class named dialog opens (DialogForm for a file dialog,
        /// MessageBoxForm for a message box), presses its button with the given text.
        /// </summary>
        public static Timer AnswerButton(string dialog, string button)
        {
            return Answer<Form>(form => All(form).OfType<Button>().First(b => b.Text == button).PerformClick(), form => form.GetType().Name == dialog);
        }

        /// <summary>
        /// When a form of type T opens, acts on it as a user would.
        /// </summary>
        public static Timer Answer<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            return timer;
        }
    }
}
