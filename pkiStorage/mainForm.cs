/*
 * Runs the main window of a storage manager for certificates and passwords. It loads window and
 * storage settings, hands them to the embedded storage control, and routes menu, tray and
 * drag-and-drop commands to that control. It changes menus and the title when the control raises
 * its state, form and tray events. A background worker checks the network and a version feed,
 * which can start an external updater. Message-filter and idle hooks track user input so a timer
 * can minimize the window after inactivity. On close it saves settings and writes or removes an
 * autostart registry value.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using Microsoft.Win32;

using Pelteza.MAPI.Helper;
using Pelteza.Helper;
using Pelteza.Controls;
using Pelteza.Storage;
using pkiStorage.Properties;

namespace pkiStorage
{
	/// <summary>
	/// Main form of pkiStorage application
	/// </summary>
	public class mainForm : Form, IMessageFilter
	{
		#region Form Load procedure

		// Application settings
		public static Settings _st = new Settings();
		/// <summary>
		/// Set in mainForm_Load as Major.Minor.Build; the revision part is left out.
		/// </summary>
		public static string    _version = "";
		public static string    _workPath = "";
		/// <summary>
		/// Full path of the executable, written as the autostart registry value in Dispose.
		/// </summary>
		private static string   _appName = "";
		/// <summary>
		/// Path of the storage last created, opened or reported by the control; plain Save writes
		/// to it.
		/// </summary>
		public static string    _storageFile = "";

		// Program handling variables
		private DRAGDROP.DRAGTYPE _dragType;
		/// <summary>
		/// Mouse-down position in client coordinates, used by mainForm_MouseMove to detect a drag
		/// beyond 5 pixels.
		/// </summary>
		private int _iDragX = 0;
		private int _iDragY = 0;
		private string _updateUrl = "";
		private bool _internetConnection = false;
		/// <summary>
		/// Set when a newer version is found or the updater is launched; while true, the quit
		/// question is skipped and Dispose skips storage closing and autostart handling.
		/// </summary>
		private bool _update = false;

		// Activity variables
		private static DateTime	_checkDate;
		/// <summary>
		/// Start of the current idle period, or DateTime.MaxValue while user input is being
		/// received.
		/// </summary>
		private DateTime		_wentIdle = DateTime.Now;
		/// <summary>
		/// Created in mainForm_Load; it only ticks when the activityTime setting is above zero.
		/// </summary>
		public static Timer		_activityTimer;

		// Additional variables
		private string _titleApp = "";
		/// <summary>
		/// Folder the help files are looked up in: the parent of the folder holding the executable.
		/// </summary>
		private string _docPath  = "";
		/// <summary>
		/// Chooses the x64 section of the update feed in CheckUpdates; nothing shown here sets it
		/// to true.
		/// </summary>
		private bool   _isx64    = false;

		// pkiStorage Control settings
		StorageParameters _storageParams = new StorageParameters();
		/// <summary>
		/// Last state reported by the StorageState event; menus, Dispose and StorageForm test it
		/// for OPENED_RESTORED.
		/// </summary>
		PKIStorage.STORAGESTATE _storageState;

		/// <summary>
		/// Wires up the static storage events, the message filter and the form's own handlers; Load
		/// does the remaining setup.
		/// </summary>
		public mainForm()
		{
			InitializeComponent();
			// Mono's NotifyIcon(IContainer) does not join the container, which disposes the icon with the form
			if (notifyIcon.Container == null) components.Add(notifyIcon);

			// Setup StorageMessages events
			StorageControlMessages.StorageState += StorageState;
			// These events are static, so the control reaches this form through them rather than
			// by holding a reference to it.
			StorageControlMessages.StorageForm  += StorageForm;
			StorageControlMessages.StorageTray  += StorageTray;

			// Setup event handler
			Application.AddMessageFilter(this);
			FormClosing += mainForm_FormClosing;
			// The message filter marks user input and the Idle handler marks when input stops;
			// activityTimer_Tick measures from that mark.
			Application.Idle += Application_OnIdle;
			
			AllowDrop  = true;
			MouseDown += mainForm_MouseDown;
			MouseMove += mainForm_MouseMove;
			DragDrop  += mainForm_DragDrop;
			DragEnter += mainForm_DragEnter;
		}

		/// <summary>
		/// Order matters here: settings are loaded and pushed into the control before the update
		/// check, the timer and pkiStorageControl.Init run.
		/// </summary>
		private void mainForm_Load(object sender, EventArgs e)
		{
			// Main variable initialization
			_workPath = Application.StartupPath;
			// Backslash separator and .exe suffix are joined by hand, so the path follows Windows
			// naming.
			_appName = _workPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".exe";
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			_version = version.Major.ToString() + "." +
					   version.Minor.ToString() + "." +
					   version.Build.ToString();
			this.Text = this.Text + " v." + _version;
			_titleApp = this.Text;

			// Load Parameters
			ParametersLoad();
			// Must come after ParametersLoad, which reloads _st, so the control receives the
			// stored values.
			StorageParametersSet();

			// Show in taskbar
			itemCerts.Visible = itemPsws.Visible = false;
			// The certificate and password menus stay hidden until StorageForm shows the one that
			// matches the view.
			this.ShowInTaskbar = _st.viewTaskBar;

			// Check for updates
			ApplicationStartProcedure();
			// activityTime is in seconds; 300 gives an interval of 300000 ms.
			_activityTimer = new Timer();
			if (_st.activityTime > 0)
			{
				_activityTimer.Interval = _st.activityTime * 1000;
				_activityTimer.Enabled = true;
				_activityTimer.Tick += new System.EventHandler(this.activityTimer_Tick);
			}

			// Help items are enabled only when the guide files exist under this folder.
			_docPath = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName;
			itemHelpView.Enabled = File.Exists(_docPath + Resources.USER_GUIDE);
			itemHelpQuick.Enabled = File.Exists(_docPath + Resources.USER_QUICKGUIDE);

			//Init pkiStorageControl;
			pkiStorageControl.Init();
		}

		/// <summary>
		/// Runs on every close request, including the one from UpdateApplication, where _update
		/// suppresses the question.
		/// </summary>
		private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Ask before the form closes, so that No keeps the program open
			if (!_update && (MessageBox.Show(Resources.MSG_APP_QUIT, Resources.MSG_APP_QUIT_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
			{
				e.Cancel = true;
				return;
			}

			// Save some data
			_st.lastOpened = pkiStorageControl.Parameters.LastOpened;
			_st.lastSaved  = pkiStorageControl.Parameters.LastSaved;

			ParametersSave();
		}

		#endregion

		#region Main event handlers

		/// <summary>
		/// Tray icon double click event handler
		/// 
		/// Call SetWindowsState() function to set Visible property of application to opposite
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Toggles between minimized and normal; see SetWindowState for the password check.
			SetWindowState();
		}

		private void cmiTrayNewStorage_Click(object sender, EventArgs e)
		{
			// Tray items reuse the main menu handlers through PerformClick.
			itemFileNewStorage.PerformClick();
		}

		private void cmiTrayOpen_Click(object sender, EventArgs e)
		{
			itemFileOpen.PerformClick();
		}

		private void cmiTraySave_Click(object sender, EventArgs e)
		{
			itemFileSave.PerformClick();
		}

		private void cmiTraySaveAs_Click(object sender, EventArgs e)
		{
			itemFileSaveAs.PerformClick();
		}

		private void cmiTrayExit_Click(object sender, EventArgs e)
		{
			itemFileExit.PerformClick();
		}

		/// <summary>
		/// Create new PKI Storage event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemFileNewStorage_Click(object sender, EventArgs e)
		{
			saveFileDialog.Filter = Resources.FILE_FILTER_STORAGE;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The path is stored before CreateStorage runs, even if creation then fails.
				_storageFile = saveFileDialog.FileName;
				CreateStorage(_storageFile);
			}
		}

		/// <summary>
		/// Open PKI Storage event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemFileOpen_Click(object sender, EventArgs e)
		{
			openFileDialog.Filter = Resources.FILE_FILTER_STORAGE;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				LoadStorage(openFileDialog.FileName);
			}
		}
		
		/// <summary>
		/// Close PKI STorage event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemFileClose_Click(object sender, EventArgs e)
		{
			CloseStorage();
		}

		/// <summary>
		/// Save PKI Storage event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemFileSave_Click(object sender, EventArgs e)
		{
			// Passes false for askPassword; Save As passes true.
			SaveStorage(_storageFile, false);
		}

		/// <summary>
		/// Save PKI Storage file with new name
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemFileSaveAs_Click(object sender, EventArgs e)
		{
			saveFileDialog.Filter = Resources.FILE_FILTER_STORAGE;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// If the chosen name contains the extension anywhere it is used unchanged; "keys"
				// becomes "keys" plus the extension.
				if (saveFileDialog.FileName.Contains(Resources.EXT_STORAGE))
					SaveStorage(saveFileDialog.FileName, true);
				else
					SaveStorage(saveFileDialog.FileName + Resources.EXT_STORAGE, true);
			}
		}

		/// <summary>
		/// Exit application event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemFileExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void itemCertsFromFile_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesAddFromFile();
		}

		private void itemCertsFromUserStore_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesAddFromUserStore();
		}

		private void itemCertsFromComputerStore_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesAddFromSystemStore();
		}

		private void itemCertsRemove_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesRemove();
		}
		
		private void itemCertsCopy_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificateCopyToClipboard();
		}

		private void itemCertsSend_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesSend();
		}

		private void itemCertsProperties_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificateView();
		}

		private void itemCertNew_Click(object sender, EventArgs e)
		{
			ViewGuide.ViewHtmlPage(Resources.LINK_GETCERTIFICATE);
		}

		private void itemCertsStatus_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesStatus();
		}

		private void itemCertsRegistry_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesRegistration();
		}

		private void itemCertsUnregistry_Click(object sender, EventArgs e)
		{
			pkiStorageControl.CertificatesDeregistration();
		}

		private void itemPswsAdd_Click(object sender, EventArgs e)
		{
			pkiStorageControl.PasswordAdd();
		}

		private void itemPswsRemove_Click(object sender, EventArgs e)
		{
			pkiStorageControl.PasswordsRemove();
		}

		private void itemPswsProperties_Click(object sender, EventArgs e)
		{
			pkiStorageControl.PasswordView();
		}

		/// <summary>
		/// Show options event handler procedure
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemOptions_Click(object sender, EventArgs e)
		{
			// The files opened and saved since the start, which OK hands back to the storage control
			_st.lastOpened = pkiStorageControl.Parameters.LastOpened;
			_st.lastSaved  = pkiStorageControl.Parameters.LastSaved;
			optionsForm opts = new optionsForm();
			if (opts.ShowDialog() == DialogResult.OK)
			{
				// Read service parameters from file
				StorageParametersSet();
			}
		}

		private void itemHelpView_Click(object sender, EventArgs e)
		{
			ViewGuide.ViewUserGuide(_docPath + Resources.USER_GUIDE);
		}

		private void itemHelpQuick_Click(object sender, EventArgs e)
		{
			ViewGuide.ViewUserGuide(_docPath + Resources.USER_QUICKGUIDE);
		}
		
		/// <summary>
		/// Check Internet connection, check for new version and propose update if exists
		/// Call this function from Menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemHelpUpdates_Click(object sender, EventArgs e)
		{
			// CheckUpdates runs here on the UI thread and sets _update itself.
			CheckUpdates();
			if (_update)
			{
				if (DialogResult.Yes == MessageBox.Show(this, Resources.VERSION_REQUEST, Resources.VERSION_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					UpdateApplication();
				else
					_update = false;
			}
			// Reset so that a declined or failed update does not suppress the quit question later.
			_update = false;
		}

		/// <summary>
		/// About information view event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void itemHelpAbout_Click(object sender, EventArgs e)
		{
			aboutForm about = new aboutForm();
			about.ShowDialog();
		}

		private void itemHelpFeedback_Click(object sender, EventArgs e)
		{
			SendFeedbackText();
		}

		#endregion

		#region Main DragnDrop events handlers (for opened PKI storage)

		/// <summary>
		/// Only left-button presses start drag tracking.
		/// </summary>
		private void mainForm_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			_iDragX = e.X;
			_iDragY = e.Y;
		}

		private void mainForm_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			// A move of more than 5 pixels on either axis with the left button held starts a drag;
			// for example, from (10,10) to (16,10) is enough.
			if (Math.Abs(e.X - _iDragX) > 5 || Math.Abs(e.Y - _iDragY) > 5)
			{
				// Starts a copy drag with an empty string as data; only file drops are acted on
				// when a drop arrives.
				DoDragDrop("", DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// Accepts a file drop only when the first dropped file has the storage extension, compared
		/// case-insensitively.
		/// </summary>
		private void mainForm_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Only files[0] is checked; further dropped files are ignored.
				if (Path.GetExtension(files[0]).ToUpper() == Resources.EXT_STORAGE.ToUpper())
				{
					_dragType = DRAGDROP.DRAGTYPE.FILE_STORAGE;
					e.Effect = DragDropEffects.Copy;
				}
			}
			else
			{
				// When file data is present but the extension does not match, Effect is left as it
				// came in.
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Loads the first dropped file when DragEnter marked the drag as a storage file; any
		/// exception is swallowed.
		/// </summary>
		private void mainForm_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				switch (_dragType)
				{
					case DRAGDROP.DRAGTYPE.FILE_STORAGE:
						string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
						LoadStorage(files[0]);
						break;
				}
			}
			catch { }
		}

		#endregion

		#region Application start procedures

		/// <summary>
		/// Reloads persisted settings and restores the saved window size, position and state.
		/// </summary>
		private void ParametersLoad()
		{
			_st.Reload();
			Size          = _st.size;
			Location      = _st.location;
			WindowState   = _st.state;
		}

		/// <summary>
		/// When the window is minimized or maximized, RestoreBounds holds its normal bounds, so the
		/// next start restores a usable normal geometry.
		/// </summary>
		private void ParametersSave()
		{
			_st.state = WindowState;
			if (WindowState == FormWindowState.Normal)
			{
				_st.size = Size;
				_st.location = Location;
			}
			else
			{
				_st.size = RestoreBounds.Size;
				_st.location = RestoreBounds.Location;
			}

			try
			{
				// A failed settings save is ignored.
				_st.Save();
			}
			catch { }
		}

		/// <summary>
		/// Builds the control's parameters from settings; called at load and after Options returns
		/// OK, and it reuses the same _storageParams instance each time.
		/// </summary>
		private void StorageParametersSet()
		{
			_storageParams.CheckTime    = _st.checkTime;
			_storageParams.LastOpened   = _st.lastOpened;
			_storageParams.LastSaved    = _st.lastSaved;
			// Integer settings are cast straight to the control's enum values, so their stored
			// numbers must match the enum order.
			_storageParams.LoadMode     = (pkiStorageControl.LOADMODE)_st.loadMode;
			_storageParams.UsbMode      = (pkiStorageControl.USBMODE)_st.usbMode;
			_storageParams.UsbFolder    = (pkiStorageControl.USBFOLDERMODE)_st.usbFolder;
			_storageParams.SelectedFolder = _st.selectedFolder;
			_storageParams.AskPswWindow = _st.askPswWindow;
			_storageParams.PasswordTime = _st.passwordTime;
			_storageParams.BackupMode   = (pkiStorageControl.BACKUPMODE)_st.backupMode;
			// Backup folder
			if ((String.IsNullOrEmpty(_st.backupFolder)) || (_storageParams.BackupMode == pkiStorageControl.BACKUPMODE.DEFAULT)) { _st.backupFolder = GetBackupFolder(); }
			// The backup folder is replaced with the default from GetBackupFolder when it is empty
			// or the mode is DEFAULT, and that value is also written back into _st.
			_storageParams.BackupFolder = _st.backupFolder;
			pkiStorageControl.Parameters = _storageParams;
		}

		/// <summary>
		/// Returns true only for an HTTP 200 answer; WebExceptions, such as no network or timeouts,
		/// give false.
		/// </summary>
		private bool CheckInternetConnection()
		{
			try
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://www.google.com/");
				HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
				if (HttpStatusCode.OK == resp.StatusCode)
				{
					resp.Close();
					return true;
				}
			}
			catch (WebException)
			{
			}

			return false;
		}

		/// <summary>
		/// Reads the version feed and sets _update when the feed's version is newer than the
		/// running assembly; it is called from both the worker thread and the menu.
		/// </summary>
		private bool CheckUpdates()
		{
			Version newVersion = null;
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities in the feed are not fetched.
			xmlDoc.XmlResolver = null;
			try
			{
				// Any load or parse error is swallowed below and leaves newVersion null.
				xmlDoc.Load(Resources.UPDATE_URL);
				XmlNode xmlRoot = xmlDoc.DocumentElement;
				XmlNode xmlCurrent;
				if (_isx64)
					xmlCurrent = xmlRoot.SelectSingleNode(Resources.UPDATE_SECTION_NAME_X64);
				else
					xmlCurrent = xmlRoot.SelectSingleNode(Resources.UPDATE_SECTION_NAME);
				if (xmlCurrent != null)
				{
					// File version
					XmlNode versionNode = xmlCurrent.SelectSingleNode("version");
					// The text of the element's last child is parsed as a Version, such as
					// "1.4.2".
					if (versionNode != null) newVersion = new Version(versionNode.LastChild.Value);

					// Load update URL
					XmlNode urlNode = xmlCurrent.SelectSingleNode("url");
					if (urlNode != null) _updateUrl = urlNode.LastChild.Value;
				}
			}
			catch
			{
			}
			finally
			{ 
				if (xmlDoc != null) 
				{ 
					xmlDoc = null; 
				}
			}

			// Version.CompareTo(null) is positive, so a missing or unreadable version never
			// reports an update; running 1.2.3 against 1.3.0 gives a negative result, which does.
			if (Assembly.GetExecutingAssembly().GetName().Version.CompareTo(newVersion) < 0)
			{
				_update = true;
				return true;
			}
			_update = false;
			return false;
		}

		/// <summary>
		/// Starts the updater with two quoted arguments, then closes the form; if the updater file
		/// is missing, nothing happens.
		/// </summary>
		private void UpdateApplication()
		{
			try
			{
				// Existence is checked under _workPath, but the process path is built from the
				// AppDomain base directory.
				if (File.Exists(Path.Combine(_workPath, Resources.UPDATER_NAME)))
				{
					ProcessStartInfo prsUpdater = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + Resources.UPDATER_NAME);

					StringBuilder args = new StringBuilder("");
					args.Append(new char[] { '\"' });
					args.Append(Resources.UPDATE_NAME);
					args.Append(new char[] { '\"' });
					args.Append(" ");
					args.Append(new char[] { '\"' });
					// Quote characters are removed from the URL so it cannot end the quoted
					// argument early.
					args.Append((_updateUrl ?? "").Replace("\"", ""));
					args.Append(new char[] { '\"' });

					prsUpdater.Arguments = args.ToString();
					prsUpdater.UseShellExecute = false;
					Process.Start(prsUpdater);

					// Set before Close so the closing handlers see an update in progress.
					_update = true;
					this.Close();
				}
			}
			catch (Exception)
			{
				// Nothing, skip this
			}
			// Reached after Close returns or after a failure, leaving the flag cleared.
			_update = false;
		}

		/// <summary>
		/// Asynchronous Check for Internet connection and new version available
		/// </summary>
		private void ApplicationStartProcedure()
		{
			// Create worker to download version number from internet
			BackgroundWorker startWorker = new BackgroundWorker();
			startWorker.DoWork += (StartWorker_DoWork);
			startWorker.RunWorkerCompleted += (StartWorker_RunWorkerCompleted);
			// The argument is not read by StartWorker_DoWork.
			startWorker.RunWorkerAsync(false);		
		}

		/// <summary>
		/// Runs on a worker thread; it only touches the network when the checkUpdates setting is
		/// on.
		/// </summary>
		private void StartWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (_st.checkUpdates)
			{
				_internetConnection = CheckInternetConnection();
				// Menu items belong to the UI thread, so the change is marshalled with Invoke.
				Invoke((MethodInvoker)delegate { itemHelpUpdates.Enabled = _internetConnection; });
				if (_internetConnection) CheckUpdates();
			}
		}

		/// <summary>
		/// Runs back on the UI thread and offers the update that CheckUpdates found; declining
		/// clears _update so the quit question returns.
		/// </summary>
		private void StartWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// After checking for updates show message, if Internet connection exists
			if (_update)
			{
				if (DialogResult.Yes == MessageBox.Show(this, Resources.VERSION_REQUEST, Resources.VERSION_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					UpdateApplication();
				else
					_update = false;
			}
		}

		#endregion

		#region PKI Manager main functions

		/// <summary>
		/// Creates the file, then opens it with false as the second argument, where LoadStorage
		/// passes true.
		/// </summary>
		private void CreateStorage(string storageFile)
		{
			try
			{
				pkiStorageControl.Create(storageFile);
				// The title and _storageFile change only when the opened header has a name.
				pkiStorageControl.Open(storageFile, false);
				if (pkiStorageControl.StorageHeader.Name != null)
				{
					this.Text = _titleApp + "  - " + pkiStorageControl.StorageHeader.Name + " - " + storageFile;
					_storageFile = storageFile;
				}
			}
			catch (Exception e)
			{
				UserMessage.ErrorMessage(e.Message);
			}
			// The window is restored whether or not creation succeeded.
			WindowState = FormWindowState.Normal;
		}

		/// <summary>
		/// The title and path change only when the control reports a named header and now holds
		/// this same file, so a cancelled or refused open leaves them unchanged.
		/// </summary>
		private void LoadStorage(string storageFile)
		{
			try
			{
				pkiStorageControl.Open(storageFile, true);
				if ((pkiStorageControl.StorageHeader.Name != null) && (pkiStorageControl.StorageFile == storageFile))
				{
					this.Text = _titleApp + "  - " + pkiStorageControl.StorageHeader.Name + " - " + storageFile;
					_storageFile = storageFile;
				}
			}
			catch (Exception e)
			{ 
				UserMessage.ErrorMessage(e.Message);
			}
			WindowState = FormWindowState.Normal;
		}

		/// <summary>
		/// On success the title is reset and the window minimized; errors are shown to the user.
		/// </summary>
		private void CloseStorage()
		{
			// Close storage
			try
			{
				pkiStorageControl.Close();
				this.Text = _titleApp;
				this.WindowState = FormWindowState.Minimized;
			}
			catch (Exception e)
			{
				UserMessage.ErrorMessage(e.Message);
			}
		}

		/// <summary>
		/// Save PKI Storage file
		/// </summary>
		/// <param name="storageFile"></param>
		/// <param name="askPassword"></param>
		private void SaveStorage(string storageFile, bool askPassword)
		{
			try
			{
				pkiStorageControl.Save(storageFile, askPassword);
			}
			catch (Exception e)
			{
				UserMessage.ErrorMessage(e.Message);
			}
		}

		/// <summary>
		/// Parses the string into a Uri; a malformed URL shows an error and returns an empty
		/// string.
		/// </summary>
		private string DownloadCertificate(string url)
		{
			try
			{
				return DownloadCertificate(new Uri(url));
			}
			catch (Exception e)
			{
				UserMessage.ErrorMessage(Resources.MSG_ERROR_URL + e.Message);
				return "";
			}
		}

		/// <summary>
		/// Saves the file under the temp folder, named by the last URL segment, and returns its
		/// path, or an empty string after showing an error.
		/// </summary>
		private string DownloadCertificate(Uri url)
		{
			try
			{
				WebClient mWebClient = new WebClient();
				// For a URL ending in /certs/user.cer the file name is "user.cer".
				string fileName = url.Segments[url.Segments.Length - 1];
				string downloadedFilePath = System.IO.Path.GetTempPath()+"\\"+fileName;
				mWebClient.DownloadFile(url, downloadedFilePath);
				if ((File.Exists(downloadedFilePath)) && (downloadedFilePath.Length > 0)) { return downloadedFilePath; }
				else
				{
					UserMessage.ErrorMessage(Resources.MSG_ERROR_DOWNLOADCERTIFICATE);
					return "";
				}
			}
			catch (Exception e)
			{
				UserMessage.ErrorMessage(Resources.MSG_ERROR_URL + e.Message);
				return "";
			}
		}

		#endregion

		#region Activity timer for change to inactive

		/// <summary>
		/// Minimizes a normal or maximized window once the idle period reaches activityTime
		/// seconds, and shows a tray note.
		/// </summary>
		private void activityTimer_Tick(object sender, EventArgs e)
		{
			// While input is active, _wentIdle is DateTime.MaxValue, so the difference is negative
			// and nothing happens. Because the timer interval equals activityTime, with 300
			// seconds an idle period that starts 10 seconds after a tick reads 290 at the next
			// tick and 590 at the one after, when it minimizes.
			if ((DateTime.Now - _wentIdle).TotalSeconds >= _st.activityTime)
			{
				if ((this.WindowState == FormWindowState.Normal) || (this.WindowState == FormWindowState.Maximized))
				{
					WindowState = FormWindowState.Minimized;
					TrayMessage(Resources.TRAY_MESSAGE_INACTIVED, Resources.TRAY_TITLE_WINDOW);
				}
			}
		}

		#endregion

		#region StorageMessage event handlers

		/// <summary>
		/// Enables the storage-editing commands only in OPENED_RESTORED, and otherwise resets the
		/// title.
		/// </summary>
		private void StorageState(PKIStorage.STORAGESTATE state)
		{
			_storageState = state;
			itemCertsAdd.Enabled = itemPswsAdd.Enabled = itemFileClose.Enabled =
				itemFileSave.Enabled = itemFileSaveAs.Enabled = this.pkiStorageControl.Enabled =
				cmiTraySave.Enabled = cmiTraySaveAs.Enabled = (state == PKIStorage.STORAGESTATE.OPENED_RESTORED);
			if ((_storageState == PKIStorage.STORAGESTATE.OPENED_RESTORED) && (pkiStorageControl.StorageHeader != null))
			{
				// Appends the header name to the current title and takes the file path from the
				// control.
				this.Text = this.Text + " - " + pkiStorageControl.StorageHeader.Name;
				_storageFile = pkiStorageControl.StorageFile;
			}
			else { this.Text = _titleApp; }
		}

		/// <summary>
		/// Shows the menu for the current view and enables items by selection count.
		/// </summary>
		private void StorageForm(FormStateInfo formInfo)
		{
			itemCerts.Visible = ((formInfo.ViewMode == pkiStorageControl.VIEWMODE.CERTIFICATES) && (_storageState == PKIStorage.STORAGESTATE.OPENED_RESTORED));
			itemPsws.Visible = ((formInfo.ViewMode == pkiStorageControl.VIEWMODE.PASSWORDS) && (_storageState == PKIStorage.STORAGESTATE.OPENED_RESTORED));
			// For example, with 3 certificates selected, Remove, Send, Status and the registry
			// items are enabled, while Properties and Copy need exactly 1.
			itemCertsStatus.Enabled		      = itemCertsRegistry.Enabled		=
			itemCertsUnregistry.Enabled		  = itemCertsSend.Enabled			=
			itemCertsRemove.Enabled			  = (formInfo.CertificateCount > 0);
			itemCertsProperties.Enabled		  = itemCertsCopy.Enabled			= (formInfo.CertificateCount == 1);
			itemPswsRemove.Enabled	          = (formInfo.PasswordsCount > 0);
			itemPswsEdit.Enabled			  = itemPswsProperties.Enabled		= (formInfo.PasswordsCount == 1);
		}

		/// <summary>
		/// Forwards storage messages to the tray balloon.
		/// </summary>
		private void StorageTray(string  message, string title)
		{
			TrayMessage(message, title);
		}

		#endregion

		#region Additional functions

		/// <summary>
		/// Errors from the feedback helper are shown with a prefix rather than thrown.
		/// </summary>
		private void SendFeedbackText()
		{
			try { EmailHelper.SendFeedback(_titleApp); }
			catch (Exception e) { UserMessage.ErrorMessage(Resources.MSG_ERROR_FEEDBACK_EMAIL + e.Message); }
		}

		private string CheckStatus()
		{
			DateTime dt = DateTime.Now;
			if (_checkDate.ToShortDateString() != dt.ToShortDateString())
			{
				_checkDate = dt;
				return "";
			}
			return "";
		}

		/// <summary>
		/// Show message in tray
		/// Call Invoke to tray icon
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="Title"></param>
		private void TrayMessage(string Message, string Title)
		{
			// Invoke runs the balloon update on the form's UI thread, so callers on other threads
			// can use it; this needs the form's handle to exist.
			Invoke((MethodInvoker)delegate
			{
				notifyIcon.BalloonTipText  = Message;
				notifyIcon.BalloonTipTitle = Title;
				notifyIcon.ShowBalloonTip(1000);
			});
		}

		/// <summary>
		/// Set Visible property of forms to opposite
		/// </summary>
		private void SetWindowState()
		{
			// From minimized it restores the window, and asks for the storage password first when
			// askPswWindow is set and a storage is open. From normal it minimizes. A maximized
			// window is left as it is.
			if (WindowState == FormWindowState.Minimized)
			{
				// If the password check fails, the window stays minimized and a tray note explains
				// why.
				if ((_st.askPswWindow) && (pkiStorageControl.State == PKIStorage.STORAGESTATE.OPENED_RESTORED))
				{
					if (pkiStorageControl.CheckPassword())
					{ 
						WindowState = FormWindowState.Normal;
						Activate();
						TrayMessage(Resources.TRAY_MESSAGE_NORMAL, Resources.TRAY_TITLE_WINDOW);
					}
					else
					{
						WindowState = FormWindowState.Minimized;
						TrayMessage(Resources.TRAY_MESSAGE_PASSWORD, Resources.TRAY_TITLE_WINDOW);
					}
				}
				else
				{
					WindowState = FormWindowState.Normal;
					Activate();
					TrayMessage(Resources.TRAY_MESSAGE_NORMAL, Resources.TRAY_TITLE_WINDOW);
				}
			}
			else if (WindowState == FormWindowState.Normal)
			{
				WindowState = FormWindowState.Minimized;
				TrayMessage(Resources.TRAY_MESSAGE_MINIMIZED, Resources.TRAY_TITLE_WINDOW);
			}
		}

		/// <summary>
		/// Override WndProc procedure to capture restore and maximize events
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{

			// The low four bits of SC_* are set for a double click on the title bar; a restore of the
			// minimized window that SetWindowState refuses does not reach the base handler
			if ((m.Msg == 0x0112) && ((((int)m.WParam & 0xFFF0) == 0xF120) || (((int)m.WParam & 0xFFF0) == 0xF030)) && (WindowState == FormWindowState.Minimized))
			{
				// Restore and maximize requests from the minimized window go through
				// SetWindowState, so they honour the password check.
				SetWindowState();
				// The window is still minimized when the password was refused; returning here
				// drops the message.
				if (WindowState == FormWindowState.Minimized) return;
			}

			base.WndProc(ref m);
		}

		#endregion

		#region Helper functions

		/// <summary>
		/// Returns the backup folder under the user application data path, creating it if needed;
		/// on a creation error it shows a message and still returns the path.
		/// </summary>
		public static string GetBackupFolder()
		{
			string backupFolder = System.Windows.Forms.Application.UserAppDataPath + Resources.BACKUP_FOLDER;
			if (!Directory.Exists(backupFolder))
			{
				try
				{
					Directory.CreateDirectory(backupFolder);
				}
				catch (Exception e)
				{
					UserMessage.ErrorMessage(Resources.MSG_ERROR_BACKUP_FOLDER + e.Message);
				}
			}
			return backupFolder;
		}

		/// <summary>
		/// Fires when the message queue empties; it only records a new idle start after input has
		/// marked _wentIdle as MaxValue.
		/// </summary>
		private void Application_OnIdle(object sender, EventArgs e)
		{
			if (_wentIdle == DateTime.MaxValue) _wentIdle = DateTime.Now;
		}

		/// <summary>
		/// Runs for every message of the application; it marks user input and returns false so no
		/// message is blocked.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (isUserInput(m)) _wentIdle = DateTime.MaxValue;
			return false;
		}

		/// <summary>
		/// Counts only mouse moves, wheel turns and key presses or releases as activity; clicks
		/// alone do not count.
		/// </summary>
		private bool isUserInput(Message m)
		{
			if (m.Msg == 0x0200) return true; // Mousemove
			if (m.Msg == 0x020A) return true; // Mousewheel
			if (m.Msg == 0x0100) return true; // Keydown
			if (m.Msg == 0x0101) return true; // Keyup
			return false;
		}

		#endregion

		#region Close form procedure

		/// <summary>
		/// Override disposing of form to save some settings
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Skipped during an update: otherwise an open storage is closed, the control is told
			// to exit, and autostart is written or removed. Any error is swallowed, including
			// DeleteValue on a missing value.
			if (!_update)
			{ 
				// The quit question was answered Yes in mainForm_FormClosing
				try
				{
					if (_storageState == PKIStorage.STORAGESTATE.OPENED_RESTORED) { CloseStorage(); }
					pkiStorageControl.Exit();

					// CreateSubKey opens the key, or creates it when absent, under the current
					// user's hive.
					RegistryKey regKey = Registry.CurrentUser;
					regKey = regKey.CreateSubKey(Resources.AUTOPATH);
					if (_st.autoStart) { regKey.SetValue(Resources.AUTOKEY, _appName, RegistryValueKind.String); }
					else { regKey.DeleteValue(Resources.AUTOKEY); }
				}
				catch { }
			}
			// Disposes the container, which includes the tray icon added in the constructor.
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.ToolStripMenuItem itemFile;
		private System.Windows.Forms.ToolStripMenuItem itemFileNew;
		private System.Windows.Forms.ToolStripMenuItem itemFileNewStorage;
		private System.Windows.Forms.ToolStripMenuItem itemFileOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem itemFileSaveAs;
		private System.Windows.Forms.ToolStripMenuItem itemFileExit;
		private System.Windows.Forms.ToolStripMenuItem itemHelp;
		private System.Windows.Forms.ToolStripMenuItem itemHelpView;
		private System.Windows.Forms.ToolStripMenuItem itemHelpAbout;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolStripMenuItem itemTools;
		private System.Windows.Forms.ToolStripMenuItem itemOptions;
		private System.Windows.Forms.ToolStripMenuItem itemHelpUpdates;
		private System.Windows.Forms.ToolStripMenuItem itemFileSave;
		private System.Windows.Forms.ToolStripMenuItem itemFileClose;
		private System.Windows.Forms.ToolStripMenuItem itemCerts;
		private System.Windows.Forms.ToolStripMenuItem itemCertsAdd;
		private System.Windows.Forms.ToolStripMenuItem itemCertsFromUserStore;
		private System.Windows.Forms.ToolStripMenuItem itemCertsFromComputerStore;
		private System.Windows.Forms.ToolStripMenuItem itemCertsRemove;
		private System.Windows.Forms.ToolStripMenuItem itemCertsCopy;
		private System.Windows.Forms.ToolStripMenuItem itemCertsSend;
		private System.Windows.Forms.ToolStripMenuItem itemCertsProperties;
		private System.Windows.Forms.ToolStripMenuItem itemPsws;
		private System.Windows.Forms.ToolStripMenuItem itemPswsRemove;
		private System.Windows.Forms.ToolStripMenuItem itemPswsProperties;
		private System.Windows.Forms.ToolStripMenuItem itemCertsFromFile;
		private System.Windows.Forms.ToolStripMenuItem itemPswsAdd;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		/// <summary>
		/// Hosts the storage contents; the form's commands call its methods and it reports back
		/// through StorageControlMessages.
		/// </summary>
		private Pelteza.Controls.pkiStorageControl pkiStorageControl;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem itemCertNew;
		private System.Windows.Forms.ToolStripMenuItem itemHelpFeedback;
		private System.Windows.Forms.ContextMenuStrip cmiTray;
		private System.Windows.Forms.ToolStripMenuItem cmiTrayNew;
		private System.Windows.Forms.ToolStripMenuItem cmiTrayNewStorage;
		private System.Windows.Forms.ToolStripMenuItem cmiTrayOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem cmiTraySave;
		private System.Windows.Forms.ToolStripMenuItem cmiTraySaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem cmiTrayExit;
		private System.Windows.Forms.ToolStripMenuItem itemCertsStatus;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem itemCertsRegistry;
		private System.Windows.Forms.ToolStripMenuItem itemCertsUnregistry;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem itemHelpQuick;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem itemPswsEdit;

		/// <summary>
		/// Builds the menus, the tray icon and its menu, the dialogs and the docked storage
		/// control. Items that need an open storage or a selection start disabled until the storage
		/// events enable them. The Edit and Properties password items share one Click handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
			Pelteza.Controls.StorageParameters storageParameters1 = new Pelteza.Controls.StorageParameters();
			this.itemPswsAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsFromFile = new System.Windows.Forms.ToolStripMenuItem();
			this.itemFileSave = new System.Windows.Forms.ToolStripMenuItem();
			this.itemHelpUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.cmiTray = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmiTrayNew = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiTrayNewStorage = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiTrayOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiTraySave = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiTraySaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiTrayExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.itemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.itemFileNew = new System.Windows.Forms.ToolStripMenuItem();
			this.itemFileNewStorage = new System.Windows.Forms.ToolStripMenuItem();
			this.itemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.itemFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.itemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.itemFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCerts = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsFromUserStore = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsFromComputerStore = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.itemCertsSend = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.itemCertsProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.itemCertsStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.itemCertsRegistry = new System.Windows.Forms.ToolStripMenuItem();
			this.itemCertsUnregistry = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.itemCertNew = new System.Windows.Forms.ToolStripMenuItem();
			this.itemPsws = new System.Windows.Forms.ToolStripMenuItem();
			this.itemPswsRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.itemPswsEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.itemPswsProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.itemTools = new System.Windows.Forms.ToolStripMenuItem();
			this.itemOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.itemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.itemHelpView = new System.Windows.Forms.ToolStripMenuItem();
			this.itemHelpQuick = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.itemHelpFeedback = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.itemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.pkiStorageControl = new Pelteza.Controls.pkiStorageControl();
			this.cmiTray.SuspendLayout();
			this.mainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// itemPswsAdd
			// 
			this.itemPswsAdd.Enabled = false;
			this.itemPswsAdd.Image = ((System.Drawing.Image)(resources.GetObject("itemPswsAdd.Image")));
			this.itemPswsAdd.Name = "itemPswsAdd";
			this.itemPswsAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert)));
			this.itemPswsAdd.Size = new System.Drawing.Size(197, 24);
			this.itemPswsAdd.Text = "&Add";
			this.itemPswsAdd.ToolTipText = "Add new password record in storage";
			this.itemPswsAdd.Click += new System.EventHandler(this.itemPswsAdd_Click);
			// 
			// itemCertsFromFile
			// 
			this.itemCertsFromFile.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsFromFile.Image")));
			this.itemCertsFromFile.Name = "itemCertsFromFile";
			this.itemCertsFromFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.itemCertsFromFile.Size = new System.Drawing.Size(222, 24);
			this.itemCertsFromFile.Text = "&File(s)";
			this.itemCertsFromFile.ToolTipText = "Add certificate from external PFX or CER files";
			this.itemCertsFromFile.Click += new System.EventHandler(this.itemCertsFromFile_Click);
			// 
			// itemFileSave
			// 
			this.itemFileSave.Enabled = false;
			this.itemFileSave.Image = ((System.Drawing.Image)(resources.GetObject("itemFileSave.Image")));
			this.itemFileSave.Name = "itemFileSave";
			this.itemFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.itemFileSave.Size = new System.Drawing.Size(167, 24);
			this.itemFileSave.Text = "&Save";
			this.itemFileSave.ToolTipText = "Save changes in opened PKI Storage";
			this.itemFileSave.Click += new System.EventHandler(this.itemFileSave_Click);
			// 
			// itemHelpUpdates
			// 
			this.itemHelpUpdates.Image = ((System.Drawing.Image)(resources.GetObject("itemHelpUpdates.Image")));
			this.itemHelpUpdates.Name = "itemHelpUpdates";
			this.itemHelpUpdates.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.itemHelpUpdates.Size = new System.Drawing.Size(251, 24);
			this.itemHelpUpdates.Text = "Chec&k for Updates";
			this.itemHelpUpdates.ToolTipText = "Check for new version in Internet";
			this.itemHelpUpdates.Click += new System.EventHandler(this.itemHelpUpdates_Click);
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.cmiTray;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "pkiStorage v";
			this.notifyIcon.Visible = true;
			this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
			// 
			// cmiTray
			// 
			this.cmiTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmiTrayNew,
			this.cmiTrayOpen,
			this.toolStripSeparator3,
			this.cmiTraySave,
			this.cmiTraySaveAs,
			this.toolStripSeparator4,
			this.cmiTrayExit});
			this.cmiTray.Name = "cmiTray";
			this.cmiTray.Size = new System.Drawing.Size(168, 136);
			// 
			// cmiTrayNew
			// 
			this.cmiTrayNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmiTrayNewStorage});
			this.cmiTrayNew.Image = ((System.Drawing.Image)(resources.GetObject("cmiTrayNew.Image")));
			this.cmiTrayNew.Name = "cmiTrayNew";
			this.cmiTrayNew.Size = new System.Drawing.Size(167, 24);
			this.cmiTrayNew.Text = "&New";
			// 
			// cmiTrayNewStorage
			// 
			this.cmiTrayNewStorage.Image = ((System.Drawing.Image)(resources.GetObject("cmiTrayNewStorage.Image")));
			this.cmiTrayNewStorage.Name = "cmiTrayNewStorage";
			this.cmiTrayNewStorage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.cmiTrayNewStorage.Size = new System.Drawing.Size(208, 24);
			this.cmiTrayNewStorage.Text = "&PKI Storage";
			this.cmiTrayNewStorage.ToolTipText = "Create a new PKI Storage";
			this.cmiTrayNewStorage.Click += new System.EventHandler(this.cmiTrayNewStorage_Click);
			// 
			// cmiTrayOpen
			// 
			this.cmiTrayOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmiTrayOpen.Image")));
			this.cmiTrayOpen.Name = "cmiTrayOpen";
			this.cmiTrayOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.cmiTrayOpen.Size = new System.Drawing.Size(167, 24);
			this.cmiTrayOpen.Text = "&Open";
			this.cmiTrayOpen.ToolTipText = "Open existing PKI Storage";
			this.cmiTrayOpen.Click += new System.EventHandler(this.cmiTrayOpen_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(164, 6);
			// 
			// cmiTraySave
			// 
			this.cmiTraySave.Enabled = false;
			this.cmiTraySave.Image = ((System.Drawing.Image)(resources.GetObject("cmiTraySave.Image")));
			this.cmiTraySave.Name = "cmiTraySave";
			this.cmiTraySave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.cmiTraySave.Size = new System.Drawing.Size(167, 24);
			this.cmiTraySave.Text = "&Save";
			this.cmiTraySave.ToolTipText = "Save changes in opened PKI Storage";
			this.cmiTraySave.Click += new System.EventHandler(this.cmiTraySave_Click);
			// 
			// cmiTraySaveAs
			// 
			this.cmiTraySaveAs.Enabled = false;
			this.cmiTraySaveAs.Image = ((System.Drawing.Image)(resources.GetObject("cmiTraySaveAs.Image")));
			this.cmiTraySaveAs.Name = "cmiTraySaveAs";
			this.cmiTraySaveAs.Size = new System.Drawing.Size(167, 24);
			this.cmiTraySaveAs.Text = "Save &As";
			this.cmiTraySaveAs.ToolTipText = "Save content of opened PKI storage in anothe file";
			this.cmiTraySaveAs.Click += new System.EventHandler(this.cmiTraySaveAs_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(164, 6);
			// 
			// cmiTrayExit
			// 
			this.cmiTrayExit.Image = ((System.Drawing.Image)(resources.GetObject("cmiTrayExit.Image")));
			this.cmiTrayExit.Name = "cmiTrayExit";
			this.cmiTrayExit.Size = new System.Drawing.Size(167, 24);
			this.cmiTrayExit.Text = "E&xit";
			this.cmiTrayExit.ToolTipText = "Exit application";
			this.cmiTrayExit.Click += new System.EventHandler(this.cmiTrayExit_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemFile,
			this.itemCerts,
			this.itemPsws,
			this.itemTools,
			this.itemHelp});
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new System.Drawing.Size(1228, 28);
			this.mainMenu.TabIndex = 0;
			this.mainMenu.Text = "menuStrip1";
			// 
			// itemFile
			// 
			this.itemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemFileNew,
			this.itemFileOpen,
			this.toolStripSeparator19,
			this.itemFileClose,
			this.toolStripSeparator21,
			this.itemFileSave,
			this.itemFileSaveAs,
			this.toolStripSeparator20,
			this.itemFileExit});
			this.itemFile.Name = "itemFile";
			this.itemFile.Size = new System.Drawing.Size(44, 24);
			this.itemFile.Text = "&File";
			// 
			// itemFileNew
			// 
			this.itemFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemFileNewStorage});
			this.itemFileNew.Image = ((System.Drawing.Image)(resources.GetObject("itemFileNew.Image")));
			this.itemFileNew.Name = "itemFileNew";
			this.itemFileNew.Size = new System.Drawing.Size(167, 24);
			this.itemFileNew.Text = "&New";
			// 
			// itemFileNewStorage
			// 
			this.itemFileNewStorage.Image = ((System.Drawing.Image)(resources.GetObject("itemFileNewStorage.Image")));
			this.itemFileNewStorage.Name = "itemFileNewStorage";
			this.itemFileNewStorage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.itemFileNewStorage.Size = new System.Drawing.Size(208, 24);
			this.itemFileNewStorage.Text = "&PKI Storage";
			this.itemFileNewStorage.ToolTipText = "Create a new PKI Storage";
			this.itemFileNewStorage.Click += new System.EventHandler(this.itemFileNewStorage_Click);
			// 
			// itemFileOpen
			// 
			this.itemFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("itemFileOpen.Image")));
			this.itemFileOpen.Name = "itemFileOpen";
			this.itemFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.itemFileOpen.Size = new System.Drawing.Size(167, 24);
			this.itemFileOpen.Text = "&Open";
			this.itemFileOpen.ToolTipText = "Open existing PKI Storage";
			this.itemFileOpen.Click += new System.EventHandler(this.itemFileOpen_Click);
			// 
			// toolStripSeparator19
			// 
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripSeparator19.Size = new System.Drawing.Size(164, 6);
			// 
			// itemFileClose
			// 
			this.itemFileClose.Enabled = false;
			this.itemFileClose.Image = ((System.Drawing.Image)(resources.GetObject("itemFileClose.Image")));
			this.itemFileClose.Name = "itemFileClose";
			this.itemFileClose.Size = new System.Drawing.Size(167, 24);
			this.itemFileClose.Text = "&Close";
			this.itemFileClose.ToolTipText = "Close opened  PKI Storage";
			this.itemFileClose.Click += new System.EventHandler(this.itemFileClose_Click);
			// 
			// toolStripSeparator21
			// 
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator21.Size = new System.Drawing.Size(164, 6);
			// 
			// itemFileSaveAs
			// 
			this.itemFileSaveAs.Enabled = false;
			this.itemFileSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("itemFileSaveAs.Image")));
			this.itemFileSaveAs.Name = "itemFileSaveAs";
			this.itemFileSaveAs.Size = new System.Drawing.Size(167, 24);
			this.itemFileSaveAs.Text = "Save &As";
			this.itemFileSaveAs.ToolTipText = "Save content of opened PKI storage in anothe file";
			this.itemFileSaveAs.Click += new System.EventHandler(this.itemFileSaveAs_Click);
			// 
			// toolStripSeparator20
			// 
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripSeparator20.Size = new System.Drawing.Size(164, 6);
			// 
			// itemFileExit
			// 
			this.itemFileExit.Image = ((System.Drawing.Image)(resources.GetObject("itemFileExit.Image")));
			this.itemFileExit.Name = "itemFileExit";
			this.itemFileExit.Size = new System.Drawing.Size(167, 24);
			this.itemFileExit.Text = "E&xit";
			this.itemFileExit.ToolTipText = "Exit application";
			this.itemFileExit.Click += new System.EventHandler(this.itemFileExit_Click);
			// 
			// itemCerts
			// 
			this.itemCerts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemCertsAdd,
			this.itemCertsRemove,
			this.itemCertsCopy,
			this.toolStripSeparator22,
			this.itemCertsSend,
			this.toolStripSeparator23,
			this.itemCertsProperties,
			this.toolStripSeparator2,
			this.itemCertsStatus,
			this.toolStripSeparator5,
			this.itemCertsRegistry,
			this.itemCertsUnregistry,
			this.toolStripSeparator6,
			this.itemCertNew});
			this.itemCerts.Name = "itemCerts";
			this.itemCerts.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.itemCerts.Size = new System.Drawing.Size(95, 24);
			this.itemCerts.Text = "&Certificates";
			// 
			// itemCertsAdd
			// 
			this.itemCertsAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemCertsFromFile,
			this.itemCertsFromUserStore,
			this.itemCertsFromComputerStore});
			this.itemCertsAdd.Enabled = false;
			this.itemCertsAdd.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsAdd.Image")));
			this.itemCertsAdd.Name = "itemCertsAdd";
			this.itemCertsAdd.Size = new System.Drawing.Size(226, 24);
			this.itemCertsAdd.Text = "&Add from...";
			// 
			// itemCertsFromUserStore
			// 
			this.itemCertsFromUserStore.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsFromUserStore.Image")));
			this.itemCertsFromUserStore.Name = "itemCertsFromUserStore";
			this.itemCertsFromUserStore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
			this.itemCertsFromUserStore.Size = new System.Drawing.Size(222, 24);
			this.itemCertsFromUserStore.Text = "&User store";
			this.itemCertsFromUserStore.ToolTipText = "Add certificate from Windows certificates store of current user";
			this.itemCertsFromUserStore.Click += new System.EventHandler(this.itemCertsFromUserStore_Click);
			// 
			// itemCertsFromComputerStore
			// 
			this.itemCertsFromComputerStore.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsFromComputerStore.Image")));
			this.itemCertsFromComputerStore.Name = "itemCertsFromComputerStore";
			this.itemCertsFromComputerStore.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.itemCertsFromComputerStore.Size = new System.Drawing.Size(222, 24);
			this.itemCertsFromComputerStore.Text = "&Machine store";
			this.itemCertsFromComputerStore.ToolTipText = "Add certificate from Windows certificates store of machine";
			this.itemCertsFromComputerStore.Click += new System.EventHandler(this.itemCertsFromComputerStore_Click);
			// 
			// itemCertsRemove
			// 
			this.itemCertsRemove.Enabled = false;
			this.itemCertsRemove.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsRemove.Image")));
			this.itemCertsRemove.Name = "itemCertsRemove";
			this.itemCertsRemove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.itemCertsRemove.Size = new System.Drawing.Size(226, 24);
			this.itemCertsRemove.Text = "Re&move";
			this.itemCertsRemove.ToolTipText = "Remove selected certificates from storage";
			this.itemCertsRemove.Click += new System.EventHandler(this.itemCertsRemove_Click);
			// 
			// itemCertsCopy
			// 
			this.itemCertsCopy.Enabled = false;
			this.itemCertsCopy.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsCopy.Image")));
			this.itemCertsCopy.Name = "itemCertsCopy";
			this.itemCertsCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.itemCertsCopy.Size = new System.Drawing.Size(226, 24);
			this.itemCertsCopy.Text = "&Copy";
			this.itemCertsCopy.ToolTipText = "Copy selected certificate to clipboard";
			this.itemCertsCopy.Click += new System.EventHandler(this.itemCertsCopy_Click);
			// 
			// toolStripSeparator22
			// 
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			this.toolStripSeparator22.Size = new System.Drawing.Size(223, 6);
			// 
			// itemCertsSend
			// 
			this.itemCertsSend.Enabled = false;
			this.itemCertsSend.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsSend.Image")));
			this.itemCertsSend.Name = "itemCertsSend";
			this.itemCertsSend.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.itemCertsSend.Size = new System.Drawing.Size(226, 24);
			this.itemCertsSend.Text = "&Send";
			this.itemCertsSend.ToolTipText = "Send selected certificates to friends via email";
			this.itemCertsSend.Click += new System.EventHandler(this.itemCertsSend_Click);
			// 
			// toolStripSeparator23
			// 
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			this.toolStripSeparator23.Size = new System.Drawing.Size(223, 6);
			// 
			// itemCertsProperties
			// 
			this.itemCertsProperties.Enabled = false;
			this.itemCertsProperties.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsProperties.Image")));
			this.itemCertsProperties.Name = "itemCertsProperties";
			this.itemCertsProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
			this.itemCertsProperties.Size = new System.Drawing.Size(226, 24);
			this.itemCertsProperties.Text = "&Properties";
			this.itemCertsProperties.ToolTipText = "View properties of selected certificate record";
			this.itemCertsProperties.Click += new System.EventHandler(this.itemCertsProperties_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(223, 6);
			// 
			// itemCertsStatus
			// 
			this.itemCertsStatus.Enabled = false;
			this.itemCertsStatus.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsStatus.Image")));
			this.itemCertsStatus.Name = "itemCertsStatus";
			this.itemCertsStatus.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.itemCertsStatus.Size = new System.Drawing.Size(226, 24);
			this.itemCertsStatus.Text = "C&heck status";
			this.itemCertsStatus.ToolTipText = "Verify trusted status of selected certificate records";
			this.itemCertsStatus.Click += new System.EventHandler(this.itemCertsStatus_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(223, 6);
			// 
			// itemCertsRegistry
			// 
			this.itemCertsRegistry.Enabled = false;
			this.itemCertsRegistry.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsRegistry.Image")));
			this.itemCertsRegistry.Name = "itemCertsRegistry";
			this.itemCertsRegistry.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K)));
			this.itemCertsRegistry.Size = new System.Drawing.Size(226, 24);
			this.itemCertsRegistry.Text = "&Registration";
			this.itemCertsRegistry.ToolTipText = "Registration of selected certificates in  Windows certificate store";
			this.itemCertsRegistry.Click += new System.EventHandler(this.itemCertsRegistry_Click);
			// 
			// itemCertsUnregistry
			// 
			this.itemCertsUnregistry.Enabled = false;
			this.itemCertsUnregistry.Image = ((System.Drawing.Image)(resources.GetObject("itemCertsUnregistry.Image")));
			this.itemCertsUnregistry.Name = "itemCertsUnregistry";
			this.itemCertsUnregistry.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.itemCertsUnregistry.Size = new System.Drawing.Size(226, 24);
			this.itemCertsUnregistry.Text = "&Deregistration";
			this.itemCertsUnregistry.ToolTipText = "Deregistration of selected certificates from Windows certificate store";
			this.itemCertsUnregistry.Click += new System.EventHandler(this.itemCertsUnregistry_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(223, 6);
			// 
			// itemCertNew
			// 
			this.itemCertNew.Image = ((System.Drawing.Image)(resources.GetObject("itemCertNew.Image")));
			this.itemCertNew.Name = "itemCertNew";
			this.itemCertNew.Size = new System.Drawing.Size(226, 24);
			this.itemCertNew.Text = "&Get new My certificate";
			this.itemCertNew.Click += new System.EventHandler(this.itemCertNew_Click);
			// 
			// itemPsws
			// 
			this.itemPsws.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemPswsAdd,
			this.itemPswsRemove,
			this.itemPswsEdit,
			this.toolStripSeparator24,
			this.itemPswsProperties});
			this.itemPsws.Name = "itemPsws";
			this.itemPsws.Size = new System.Drawing.Size(89, 24);
			this.itemPsws.Text = "&Passwords";
			// 
			// itemPswsRemove
			// 
			this.itemPswsRemove.Enabled = false;
			this.itemPswsRemove.Image = ((System.Drawing.Image)(resources.GetObject("itemPswsRemove.Image")));
			this.itemPswsRemove.Name = "itemPswsRemove";
			this.itemPswsRemove.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
			this.itemPswsRemove.Size = new System.Drawing.Size(197, 24);
			this.itemPswsRemove.Text = "Re&move";
			this.itemPswsRemove.ToolTipText = "Remove selected password records from storage";
			this.itemPswsRemove.Click += new System.EventHandler(this.itemPswsRemove_Click);
			// 
			// itemPswsEdit
			// 
			this.itemPswsEdit.Enabled = false;
			this.itemPswsEdit.Image = global::pkiStorage.Properties.Resources.edit;
			this.itemPswsEdit.Name = "itemPswsEdit";
			this.itemPswsEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.itemPswsEdit.Size = new System.Drawing.Size(197, 24);
			this.itemPswsEdit.Text = "&Edit";
			this.itemPswsEdit.ToolTipText = "Edit selected password record";
			this.itemPswsEdit.Click += new System.EventHandler(this.itemPswsProperties_Click);
			// 
			// toolStripSeparator24
			// 
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			this.toolStripSeparator24.Size = new System.Drawing.Size(194, 6);
			// 
			// itemPswsProperties
			// 
			this.itemPswsProperties.Enabled = false;
			this.itemPswsProperties.Image = ((System.Drawing.Image)(resources.GetObject("itemPswsProperties.Image")));
			this.itemPswsProperties.Name = "itemPswsProperties";
			this.itemPswsProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
			this.itemPswsProperties.Size = new System.Drawing.Size(197, 24);
			this.itemPswsProperties.Text = "&Properties";
			this.itemPswsProperties.ToolTipText = "View properties of selected password record";
			this.itemPswsProperties.Click += new System.EventHandler(this.itemPswsProperties_Click);
			// 
			// itemTools
			// 
			this.itemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemOptions});
			this.itemTools.Name = "itemTools";
			this.itemTools.Size = new System.Drawing.Size(57, 24);
			this.itemTools.Text = "&Tools";
			// 
			// itemOptions
			// 
			this.itemOptions.Image = ((System.Drawing.Image)(resources.GetObject("itemOptions.Image")));
			this.itemOptions.Name = "itemOptions";
			this.itemOptions.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.itemOptions.Size = new System.Drawing.Size(190, 24);
			this.itemOptions.Text = "&Options...";
			this.itemOptions.ToolTipText = "View and set program options";
			this.itemOptions.Click += new System.EventHandler(this.itemOptions_Click);
			// 
			// itemHelp
			// 
			this.itemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemHelpView,
			this.itemHelpQuick,
			this.toolStripSeparator7,
			this.itemHelpFeedback,
			this.toolStripSeparator25,
			this.itemHelpUpdates,
			this.toolStripSeparator26,
			this.itemHelpAbout});
			this.itemHelp.Name = "itemHelp";
			this.itemHelp.Size = new System.Drawing.Size(53, 24);
			this.itemHelp.Text = "&Help";
			// 
			// itemHelpView
			// 
			this.itemHelpView.Image = ((System.Drawing.Image)(resources.GetObject("itemHelpView.Image")));
			this.itemHelpView.Name = "itemHelpView";
			this.itemHelpView.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.itemHelpView.Size = new System.Drawing.Size(251, 24);
			this.itemHelpView.Text = "&View Help";
			this.itemHelpView.ToolTipText = "View user guide";
			this.itemHelpView.Click += new System.EventHandler(this.itemHelpView_Click);
			// 
			// itemHelpQuick
			// 
			this.itemHelpQuick.Name = "itemHelpQuick";
			this.itemHelpQuick.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.itemHelpQuick.Size = new System.Drawing.Size(251, 24);
			this.itemHelpQuick.Text = "View &Quick Help";
			this.itemHelpQuick.Click += new System.EventHandler(this.itemHelpQuick_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(248, 6);
			// 
			// itemHelpFeedback
			// 
			this.itemHelpFeedback.Image = ((System.Drawing.Image)(resources.GetObject("itemHelpFeedback.Image")));
			this.itemHelpFeedback.Name = "itemHelpFeedback";
			this.itemHelpFeedback.Size = new System.Drawing.Size(251, 24);
			this.itemHelpFeedback.Text = "&Feedback";
			this.itemHelpFeedback.Click += new System.EventHandler(this.itemHelpFeedback_Click);
			// 
			// toolStripSeparator25
			// 
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			this.toolStripSeparator25.Size = new System.Drawing.Size(248, 6);
			// 
			// toolStripSeparator26
			// 
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			this.toolStripSeparator26.Size = new System.Drawing.Size(248, 6);
			// 
			// itemHelpAbout
			// 
			this.itemHelpAbout.Image = ((System.Drawing.Image)(resources.GetObject("itemHelpAbout.Image")));
			this.itemHelpAbout.Name = "itemHelpAbout";
			this.itemHelpAbout.Size = new System.Drawing.Size(251, 24);
			this.itemHelpAbout.Text = "&About pkiStorage";
			this.itemHelpAbout.ToolTipText = "rmation about this program";
			this.itemHelpAbout.Click += new System.EventHandler(this.itemHelpAbout_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "pkistorage.pkist";
			this.openFileDialog.Title = "Open existing PKI storage";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "PKI Storage file (*.pkist)|*.pkist|All files (*.*)|*.*";
			this.saveFileDialog.Title = "Save PKI storage in new file";
			// 
			// pkiStorageControl
			// 
			this.pkiStorageControl.AutoSize = true;
			this.pkiStorageControl.Changed = false;
			this.pkiStorageControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pkiStorageControl.Enabled = false;
			this.pkiStorageControl.Location = new System.Drawing.Point(0, 28);
			this.pkiStorageControl.Name = "pkiStorageControl";
			storageParameters1.AskPswWindow = false;
			storageParameters1.BackupFolder = null;
			storageParameters1.BackupMode = default(Pelteza.Controls.pkiStorageControl.BACKUPMODE);
			storageParameters1.CheckTime = 0;
			storageParameters1.ClearKey = false;
			storageParameters1.LastOpened = null;
			storageParameters1.LastSaved = null;
			storageParameters1.LoadMode = default(Pelteza.Controls.pkiStorageControl.LOADMODE);
			storageParameters1.PasswordTime = 0;
			storageParameters1.SelectedFolder = null;
			storageParameters1.UsbMode = default(Pelteza.Controls.pkiStorageControl.USBMODE);
			this.pkiStorageControl.Parameters = storageParameters1;
			this.pkiStorageControl.Size = new System.Drawing.Size(1228, 690);
			this.pkiStorageControl.State = default(Pelteza.Storage.PKIStorage.STORAGESTATE);
			this.pkiStorageControl.StorageFile = null;
			this.pkiStorageControl.StorageHeader = null;
			this.pkiStorageControl.TabIndex = 1;
			// 
			// mainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1228, 718);
			this.Controls.Add(this.pkiStorageControl);
			this.Controls.Add(this.mainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mainMenu;
			this.Name = "mainForm";
			this.Text = " pkiStorage";
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.cmiTray.ResumeLayout(false);
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
