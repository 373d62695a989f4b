/*
 * Builds the real mainForm after writing known settings into the static mainForm._st. It then
 * drives the form through menu items and through private fields, methods and handlers reached by
 * reflection. The form's StorageState, StorageForm and StorageTray methods sit on the static
 * StorageControlMessages events, and the form is a message filter, so Dispose takes all of these
 * away. Without that, an old form would keep receiving messages sent during the next test. Wait
 * runs a nested message loop so that timers and window-state changes take effect.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Pelteza.Controls;
using Pelteza.Storage;
using pkiStorage;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// pkiStorage: the program's main form, shown as the program shows it.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        private mainForm _form;

        public ProgramTests()
        {
            TestData.EnsureStores();
            // Reload drops settings that another test changed in memory. The values below are then
            // saved, so the form built afterwards starts from them. loadMode is 1 here, while
            // SaveWritesTheFileReopenedAtStartOrSavedAs sets 0 to have the start reopen lastSaved.
            mainForm._st.Reload();
            mainForm._st.loadMode = 1;
            mainForm._st.activityTime = 0;
            mainForm._st.askPswWindow = false;
            mainForm._st.backupMode = 0;
            mainForm._st.Save();
            _form = new mainForm();
        }

        public void Dispose()
        {
            // Changed is cleared so that the teardown treats the vault as unchanged.
            Control().Changed = false;
            Set("_update", true);
            foreach (string handler in new[] { "StorageState", "StorageForm", "StorageTray" })
            {
                // Each handler is a mainForm method with the same name as its event. A delegate
                // built on this form from that name equals the one that was added, and the target
                // is null because the events are static.
                EventInfo e = typeof(StorageControlMessages).GetEvent(handler);
                e.RemoveEventHandler(null, Delegate.CreateDelegate(e.EventHandlerType, _form, handler));
            }
            Application.RemoveMessageFilter(_form);
            // The activity timer is static, so it outlives the form unless it is disposed here.
            if (mainForm._activityTimer != null) mainForm._activityTimer.Dispose();
            _form.Dispose();
        }

        private T Get<T>(string field)
        {
            // GetField returns null for a wrong name, which then throws NullReferenceException.
            return (T)typeof(mainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        private void Set(string field, object value)
        {
            typeof(mainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_form, value);
        }

        private void Call(string method, params object[] args)
        {
            // Exceptions from the invoked method come back wrapped in TargetInvocationException.
            typeof(mainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, args);
        }

        private pkiStorageControl Control()
        {
            return Get<pkiStorageControl>("pkiStorageControl");
        }


        /// <summary>
        /// Runs the message loop for a while, as Application.Run does for the program.
        /// </summary>
        private static void Wait(int milliseconds)
        {
            // A Windows Forms Timer ticks only while messages are pumped, so a nested
            // Application.Run pumps them. ExitThread ends only this inner loop.
            ApplicationContext loop = new ApplicationContext();
            Timer timer = new Timer();
            timer.Interval = milliseconds;
            timer.Tick += (s, e) => { timer.Stop(); loop.ExitThread(); };
            timer.Start();
            Application.Run(loop);
        }

        [Fact]
        public void OpenedStateEnablesTheSaveItems()
        {
            // The static broadcast reaches the form's handler. OPENED enables both save items, and
            // NONE disables Save again.
            StorageControlMessages.SendStorageState(PKIStorage.STORAGESTATE.OPENED);
            Assert.True(Get<ToolStripMenuItem>("itemFileSave").Enabled);
            Assert.True(Get<ToolStripMenuItem>("itemFileSaveAs").Enabled);
            StorageControlMessages.SendStorageState(PKIStorage.STORAGESTATE.NONE);
            Assert.False(Get<ToolStripMenuItem>("itemFileSave").Enabled);
        }

        [Fact]
        public void EditOpensThePasswordProperties()
        {
            _form.Show();
            TestData.CreateAndOpen(Control(), "vault password");
            TestData.AddPassword(Control(), "mail.example.com", "pw", "pw");
            ((TabControl)Control().Controls.Find("tabRecords", true)[0]).SelectedIndex = 1;
            ((ListView)Control().Controls.Find("lvPasswords", true)[0]).Items[0].Selected = true;
            // Edit is enabled after a password record is selected on the passwords tab, index 1.
            Assert.True(Get<ToolStripMenuItem>("itemPswsEdit").Enabled);

            string title = null;
            TestData.Answer<propertiesForm>(form => { title = form.Text; form.Close(); });
            Get<ToolStripMenuItem>("itemPswsEdit").PerformClick();
            Assert.Equal("Password record", title);
        }

        [Fact]
        public void DroppedStorageFileOpensWithItsPasswordAndACancelledOpenChangesNothing()
        {
            _form.Show();
            // Answers the password that Create asks for the new file. Close then leaves the file
            // on disk for the drop.
            TestData.AnswerPassword("vault password");
            string file = Path.Combine(TestData.NewFolder(), "dropped.pkist");
            Control().Create(file);
            Control().Close();

            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            typeof(mainForm).GetMethod("mainForm_DragEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { _form, drag });
            // DragEnter accepts a dropped file list with Copy.
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            // The drop opens the file, so its password is queued first.
            TestData.AnswerPassword("vault password");
            typeof(mainForm).GetMethod("mainForm_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { _form, drag });
            Assert.Equal(PKIStorage.STORAGESTATE.OPENED, Control().State);
            Assert.Equal(file, Control().StorageFile);

            string title = _form.Text;
            File.Copy(file, file + ".pkist");
            // A copy of the same vault is chosen in the open dialog and its password prompt is
            // cancelled. The title and _storageFile must still show the first file.
            TestData.AnswerOpenFile(file + ".pkist");
            TestData.AnswerPassword(null);
            Get<ToolStripMenuItem>("itemFileOpen").PerformClick();
            Assert.Equal(title, _form.Text);
            Assert.Equal(file, mainForm._storageFile);
        }

        /// <summary>
        /// Save writes the storage that the start reopened (LoadMode SAVED), and after Save As the
        /// file saved as.
        /// </summary>
        [Fact]
        public void SaveWritesTheFileReopenedAtStartOrSavedAs()
        {
            string file = Path.Combine(TestData.NewFolder(), "last.pkist");
            TestData.AnswerPassword("vault password");
            Control().Create(file);
            // loadMode 0 with lastSaved set makes the form open that file when it is first shown,
            // which is why the password is queued before Show.
            mainForm._st.loadMode = 0;
            mainForm._st.lastSaved = file;
            mainForm._st.Save();
            TestData.AnswerPassword("vault password");
            _form.Show();
            Assert.Equal(file, mainForm._storageFile);

            string copy = file.Replace("last", "copy");
            // The dialog answer fills in the copy's name and presses Save. Save As then asks for a
            // new password, and afterwards the form tracks the copy as its file.
            TestData.AnswerOpenFile(copy, "Save");
            TestData.AnswerPassword("new password");
            Get<ToolStripMenuItem>("itemFileSaveAs").PerformClick();
            Assert.Equal(copy, mainForm._storageFile);
        }

        [Fact]
        public void SaveAsCancelledKeepsTheChanges()
        {
            _form.Show();
            TestData.CreateAndOpen(Control(), "vault password");
            TestData.AddPassword(Control(), "mail.example.com", "pw", "pw");
            Assert.True(Control().Changed);
            // The dialog that Save As shows is cancelled, so the record added above stays unsaved.
            TestData.AnswerButton("DialogForm", "Cancel");
            Get<ToolStripMenuItem>("itemFileSaveAs").PerformClick();
            Assert.True(Control().Changed);
        }

        [Fact]
        public void ExitAnsweredNoKeepsTheProgramOpen()
        {
            _form.Show();
            bool closed = false;
            _form.FormClosed += (s, e) => closed = true;
            // Exit asks for confirmation. Answering No must leave the form open and visible.
            TestData.AnswerButton("MessageBoxForm", "No");
            Get<ToolStripMenuItem>("itemFileExit").PerformClick();
            Assert.False(closed);
            Assert.True(_form.Visible);
        }

        [Fact]
        public void SavedParametersAreLoadedAgain()
        {
            _form.WindowState = FormWindowState.Normal;
            _form.Location = new Point(40, 30);
            _form.Size = new Size(900, 600);
            // ParametersSave stores a 900×600 size at (40, 30). The form is then shrunk to 500×400
            // and _st.size is set to 1×1, yet ParametersLoad brings back 900×600, so the 1×1 in
            // memory never reaches the form.
            Call("ParametersSave");
            _form.Size = new Size(500, 400);
            mainForm._st.size = new Size(1, 1);
            Call("ParametersLoad");
            Assert.Equal(new Size(900, 600), _form.Size);
            Assert.Equal(new Point(40, 30), mainForm._st.location);
        }

        [Fact]
        public void TrayDoubleClickMinimizesAndRestores()
        {
            _form.Show();
            // Lets the first show finish before the double clicks.
            Wait(500);
            foreach (FormWindowState state in new[] { FormWindowState.Minimized, FormWindowState.Normal })
            {
                // Called with a null sender and null arguments. The first double click minimizes
                // the form and the second restores it, and each is checked after a second of
                // message pumping.
                Call("notifyIcon_MouseDoubleClick", null, null);
                Wait(1000);
                Assert.Equal(state, _form.WindowState);
            }
        }

        /// <summary>
        /// With fresh settings a save copies the old file into the Backup folder, also after
        /// Options was cancelled once and then confirmed; Options keeps the file saved last.
        /// </summary>
        [Fact]
        public void SaveCopiesTheOldFileIntoTheBackupFolder()
        {
            // backupMode 2 with an empty backupFolder makes saves use the folder that
            // GetBackupFolder returns.
            mainForm._st.backupMode = 2;
            mainForm._st.backupFolder = "";
            mainForm._st.Save();
            _form.Show();
            TestData.AnswerPassword("vault password");
            string file = Path.Combine(TestData.NewFolder(), "vault.pkist");
            Call("CreateStorage", file);
            Get<ToolStripMenuItem>("itemFileSave").PerformClick();
            // Options is cancelled once, which reloads the saved settings, and then confirmed,
            // which saves them. The vault's LastSaved must stay the created file through both.
            foreach (string button in new[] { "btnCancel", "btnOK" })
            {
                TestData.Answer<optionsForm>(form => ((Button)form.Controls.Find(button, true)[0]).PerformClick());
                Get<ToolStripMenuItem>("itemOptions").PerformClick();
            }
            Assert.Equal(file, Control().Parameters.LastSaved);
            string backups = mainForm.GetBackupFolder();
            // Backups left in that folder by earlier runs are deleted, so the save below must add
            // exactly one.
            foreach (string old in Directory.GetFiles(backups, "vault_*")) File.Delete(old);
            Get<ToolStripMenuItem>("itemFileSave").PerformClick();
            Assert.Single(Directory.GetFiles(backups, "vault_*"));
        }

        [Fact]
        public void InactivityMinimizesAndRestoringAsksThePassword()
        {
            // With activityTime 1 and askPswWindow set, three seconds without input must minimize
            // the form, and bringing it back asks for the vault password.
            mainForm._st.activityTime = 1;
            mainForm._st.askPswWindow = true;
            mainForm._st.Save();
            _form.Show();
            TestData.CreateAndOpen(Control(), "vault password");
            Wait(3000);
            Assert.Equal(FormWindowState.Minimized, _form.WindowState);

            TestData.AnswerPassword("wrong");
            // A wrong password keeps the form minimized.
            Call("SetWindowState");
            Wait(1000);
            Assert.Equal(FormWindowState.Minimized, _form.WindowState);
            // Restore from the system menu, and by a double click on the title bar, cancelled
            foreach (int restore in new[] { 0xF120, 0xF122 })
            {
                TestData.AnswerPassword(null);
                // Each restore command is sent to WndProc as a system-command message with the
                // command in wParam. The cancelled prompt leaves the form minimized each time.
                typeof(mainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { Message.Create(_form.Handle, 0x0112, (IntPtr)restore, IntPtr.Zero) });
                Wait(1000);
                Assert.Equal(FormWindowState.Minimized, _form.WindowState);
            }
            TestData.AnswerPassword("vault password");
            // The right password restores the form to Normal.
            Call("SetWindowState");
            Wait(1000);
            Assert.Equal(FormWindowState.Normal, _form.WindowState);
        }
    }
}
