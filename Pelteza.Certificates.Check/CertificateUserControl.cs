/*
 * A Windows Forms panel that lets the user build an X509Chain policy (revocation flag, revocation
 * mode and verification flags) and then validates certificates against it. Init creates the chain
 * and sets defaults, either from the Load event or on the first VerifyChain call. After that, each
 * control's handler writes its setting straight into the chain's ChainPolicy, so the policy always
 * mirrors the panel. VerifyChain runs Build with that policy and turns the resulting status
 * entries into strings for the ChainStatus property. The chain, certificate, status array and
 * change marker are static fields, so every instance of the control shares them.
 */
using System;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Drawing;

namespace Pelteza.Certificates.Check
{
	/// <summary>
	/// Компонент проверки сертификата
	/// </summary>
	public class CertificateUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Static, so all instances share it; only the Certificate property reads or writes it.
		/// </summary>
		static X509Certificate2  _cert = null;
		/// <summary>
		/// Created by Init; every handler below writes into its ChainPolicy, so the handlers need
		/// Init to have run first.
		/// </summary>
		static X509Chain _chain = null;
		/// <summary>
		/// Filled by VerifyChain with one string per entry of the chain's ChainStatus; returned
		/// as-is by the ChainStatus property.
		/// </summary>
		static string[] _status = null;
		/// <summary>
		/// Set to true by every handler that changes the chain policy.
		/// </summary>
		static bool _chainChange = false;

		#region Элементы GUI
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkIgnoreRootRevocationUnknown;
		private System.Windows.Forms.CheckBox chkIgnoreCertificateAuthorityRevocationUnknown;
		private System.Windows.Forms.CheckBox chkIgnoreCtlSignerRevocationUnknown;
		private System.Windows.Forms.CheckBox chkIgnoreEndRevocationUnknown;
		private System.Windows.Forms.CheckBox chkIgnoreInvalidPolicy;
		private System.Windows.Forms.CheckBox chkIgnoreInvalidName;
		private System.Windows.Forms.CheckBox chkIgnoreWrongUsage;
		private System.Windows.Forms.CheckBox chkAllowUnknownCertificateAuthority;
		private System.Windows.Forms.CheckBox chkIgnoreInvalidBasicConstraints;
		private System.Windows.Forms.CheckBox chkIgnoreNotTimeNested;
		private System.Windows.Forms.CheckBox chkIgnoreCtlNotTimeValid;
		private System.Windows.Forms.CheckBox chkIgnoreNotTimeValid;
		private System.Windows.Forms.CheckBox chkAllFlags;
		private System.Windows.Forms.CheckBox chkNoFlag;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbRevocationMode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbRevocationFlag;
		private System.Windows.Forms.ToolTip toolTip;
		#endregion

		#region Конструктор
		public CertificateUserControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Обработчики команд GUI
		/// <summary>
		/// Load is where the panel gets its defaults, so the combo boxes and check boxes show the
		/// policy that Init assigns.
		/// </summary>
		private void CertificateUserControl_Load(object sender, System.EventArgs e)
		{
			Init();
		}

		private void chkNoFlag_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking NoFlag disables and clears the twelve individual boxes; their handlers then
			// clear their flags. Unchecking NoFlag re-enables them but keeps VerificationFlags at
			// NoFlag until a box is checked.
			SwitchAllFlags(!chkNoFlag.Checked);
			// OffAllFlags runs after SwitchAllFlags. Unchecking a disabled box still raises
			// CheckedChanged, so each box that was checked clears its own bit here.
			OffAllFlags();
			chkAllFlags.Enabled = !chkNoFlag.Checked;
			if (chkNoFlag.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
				_chainChange = true;
			}
		}

		private void chkAllFlags_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors chkNoFlag: checking AllFlags locks the twelve boxes and NoFlag, and
			// unchecking frees them and drops the policy back to NoFlag.
			SwitchAllFlags(!chkAllFlags.Checked);
			OffAllFlags();
			chkNoFlag.Enabled = !chkAllFlags.Checked;
			if (chkAllFlags.Checked)
			{
				// Assigned after OffAllFlags on purpose. Example: with IgnoreWrongUsage checked,
				// OffAllFlags unchecks it and its handler clears that bit, and then this line sets
				// the full AllFlags value; in the other order the result would lack that bit.
				_chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllFlags;
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
		}

		private void chkIgnoreNotTimeValid_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking a box OR-s its flag in and unchecking clears it. NoFlag is 0, so the first
			// box checked after NoFlag yields just its own flag.
			if (chkIgnoreNotTimeValid.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreNotTimeValid;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreNotTimeValid;
		}

		/// <summary>
		/// Uses the same set-or-clear pattern as chkIgnoreNotTimeValid; each of the twelve boxes
		/// owns exactly one X509VerificationFlags bit.
		/// </summary>
		private void chkIgnoreCtlNotTimeValid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreCtlNotTimeValid.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreCtlNotTimeValid;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreCtlNotTimeValid;
		}

		private void chkIgnoreNotTimeNested_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreNotTimeNested.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreNotTimeNested;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreNotTimeNested;
		}

		private void chkIgnoreInvalidBasicConstraints_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreInvalidBasicConstraints.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreInvalidBasicConstraints;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreInvalidBasicConstraints;
		}

		private void chkAllowUnknownCertificateAuthority_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkAllowUnknownCertificateAuthority.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.AllowUnknownCertificateAuthority;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.AllowUnknownCertificateAuthority;
		}

		private void chkIgnoreWrongUsage_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreWrongUsage.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreWrongUsage;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreWrongUsage;
		}

		private void chkIgnoreInvalidName_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreInvalidName.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreInvalidName;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreInvalidName;
		}

		private void chkIgnoreInvalidPolicy_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreInvalidPolicy.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreInvalidPolicy;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreInvalidPolicy;
		}

		private void chkIgnoreEndRevocationUnknown_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreEndRevocationUnknown.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreEndRevocationUnknown;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreEndRevocationUnknown;
		}

		private void chkIgnoreCtlSignerRevocationUnknown_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreCtlSignerRevocationUnknown.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreCtlSignerRevocationUnknown;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreCtlSignerRevocationUnknown;
		}

		private void chkIgnoreCertificateAuthorityRevocationUnknown_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreCertificateAuthorityRevocationUnknown.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown;
		}

		private void chkIgnoreRootRevocationUnknown_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkIgnoreRootRevocationUnknown.Checked)
			{
				_chain.ChainPolicy.VerificationFlags = _chain.ChainPolicy.VerificationFlags
					| X509VerificationFlags.IgnoreRootRevocationUnknown;				
				_chainChange = true;
			}
			else _chain.ChainPolicy.VerificationFlags &= ~X509VerificationFlags.IgnoreRootRevocationUnknown;
		}

		/// <summary>
		/// Indexes follow the order of the cbRevocationFlag items: 0 is end certificate only, 1 is
		/// the entire chain and 2 is the chain without the root. Init selects 2, which gives
		/// ExcludeRoot. Index -1 (no selection) falls to default, which leaves the flag unchanged
		/// but still sets _chainChange.
		/// </summary>
		private void cbRevocationFlag_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cbRevocationFlag.SelectedIndex)
			{
				case 0:
					_chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
					break;
				case 1:
					_chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
					break;
				case 2:
					_chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
					break;
				default:
					break;
			}
			_chainChange = true;
		}

		/// <summary>
		/// Indexes follow the cbRevocationMode items: 0 is no check, 1 is an online CRL and 2 is a
		/// cached CRL. Init selects 1, which gives Online. An unknown index leaves the mode
		/// unchanged.
		/// </summary>
		private void cbRevocationMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cbRevocationMode.SelectedIndex)
			{
				case 0:
					_chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
					break;
				case 1:
					_chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
					break;
				case 2:
					_chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
					break;
				default:
					break;
			}
			_chainChange = true;
		}
		#endregion

		#region Свойства и методы компонента
		/// <summary>
		///  Сертификат, который необходимо проверить
		/// </summary>
		[Category("Вход")]
		[Description("Cертификат для проверки")]
		public X509Certificate2 Certificate
		{
			get
			{
				return _cert;
			}
			// The field is static, so a certificate set through one control is seen by every other
			// instance.
			set
			{
				_cert = value;				
			}
		}

		/// <summary>
		///  Результат проверки с использованием политики
		/// </summary>
		[Category("Выход")]
		[Description("Результат проверки с использованием политики")]
		public string[] ChainStatus
		{
			get
			{
				return _status;
			}
			// Callers can replace the array; the next VerifyChain call overwrites it again.
			set
			{
				_status = value;
			}
		}

		/// <summary>
		/// Инициализация проверки
		/// </summary>
		public void Init()
		{
			// A fresh chain discards any policy the user chose earlier. It is created before any
			// control is touched, because the assignments below raise handlers that write to
			// _chain.
			_chain = new X509Chain();
			_chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
			// Setting SelectedIndex raises SelectedIndexChanged only when the index actually
			// changes; the handler then repeats the assignment made on the line above.
			cbRevocationFlag.SelectedIndex = 2;
			_chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
			cbRevocationMode.SelectedIndex = 1;
			// Limits how long online retrieval may take during Build to 30 seconds.
			_chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30); 
			_chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
			chkAllFlags.Checked = false;
			chkNoFlag.Checked = true;
		}

		/// <summary>
		/// Проверить сертификат без использования политики
		/// </summary>
		/// <param name="cert"></param>
		/// <returns></returns>
		[Category("Проверка")]
		[Description("Простая проверка сертификата")]
		public bool Verify(X509Certificate2 cert)
		{
			// Uses X509Certificate2.Verify with the system's basic policy, so none of the panel
			// settings in _chain apply.
			return cert.Verify();
		}

		/// <summary>
		/// Проверить сертификат с использованием политики
		/// </summary>
		/// <param name="cert"></param>
		/// <returns></returns>
		[Category("Проверка")]
		[Description("Проверка сертификата с использованием политики")]
		public bool VerifyChain(X509Certificate2 cert)
		{
			// Build runs with the policy chosen in the panel; Init sets the defaults when the
			// panel was never loaded.
			if (_chain == null) Init();
			// Build returns false when a status remains that the verification flags do not ignore.
			// The chain and its status list are kept in _chain until the next Build.
			bool valid = _chain.Build(cert);
			// Sized to the status count, so the array is empty when Build reports no problems.
			_status = new string[_chain.ChainStatus.Length];
			for(int i = 0; i < _chain.ChainStatus.Length; i++)
			{			
				// Each entry is the name of an X509ChainStatusFlags value, for example
				// "NotTimeValid" for an expired certificate.
				_status[i] = _chain.ChainStatus[i].Status.ToString();
			}			
			return valid;
		}

		/// <summary>
		/// Changes only Enabled and covers only the twelve individual boxes; NoFlag and AllFlags
		/// are enabled by their own handlers.
		/// </summary>
		private void SwitchAllFlags(bool State)
		{
			chkIgnoreNotTimeValid.Enabled = State;			
			chkIgnoreCtlNotTimeValid.Enabled = State;
			chkIgnoreNotTimeNested.Enabled = State;
			chkIgnoreInvalidBasicConstraints.Enabled = State;
			chkAllowUnknownCertificateAuthority.Enabled = State;
			chkIgnoreWrongUsage.Enabled = State;
			chkIgnoreInvalidName.Enabled = State;
			chkIgnoreInvalidPolicy.Enabled = State;			
			chkIgnoreEndRevocationUnknown.Enabled = State;
			chkIgnoreCtlSignerRevocationUnknown.Enabled = State;
			chkIgnoreCertificateAuthorityRevocationUnknown.Enabled = State;
			chkIgnoreRootRevocationUnknown.Enabled = State;
		}

		/// <summary>
		/// Each assignment that turns a checked box off raises its handler, which also removes that
		/// box's bit from VerificationFlags. Boxes that are already off cause no event.
		/// </summary>
		private void OffAllFlags()
		{
			chkIgnoreNotTimeValid.Checked = false;
			chkIgnoreCtlNotTimeValid.Checked = false;
			chkIgnoreNotTimeNested.Checked = false;
			chkIgnoreInvalidBasicConstraints.Checked = false;
			chkAllowUnknownCertificateAuthority.Checked = false;
			chkIgnoreWrongUsage.Checked = false;
			chkIgnoreInvalidName.Checked = false;
			chkIgnoreInvalidPolicy.Checked = false;			
			chkIgnoreEndRevocationUnknown.Checked = false;
			chkIgnoreCtlSignerRevocationUnknown.Checked = false;
			chkIgnoreCertificateAuthorityRevocationUnknown.Checked = false;
			chkIgnoreRootRevocationUnknown.Checked = false;
		}
		#endregion

		#region Автосгенерированный код
		/// <summary>
		/// components holds the ToolTip, which is created with this.components; child controls are
		/// disposed by base.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Обязательный метод для поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateUserControl));
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkIgnoreRootRevocationUnknown = new System.Windows.Forms.CheckBox();
			this.chkIgnoreCertificateAuthorityRevocationUnknown = new System.Windows.Forms.CheckBox();
			this.chkIgnoreCtlSignerRevocationUnknown = new System.Windows.Forms.CheckBox();
			this.chkIgnoreEndRevocationUnknown = new System.Windows.Forms.CheckBox();
			this.chkIgnoreInvalidPolicy = new System.Windows.Forms.CheckBox();
			this.chkIgnoreInvalidName = new System.Windows.Forms.CheckBox();
			this.chkIgnoreWrongUsage = new System.Windows.Forms.CheckBox();
			this.chkAllowUnknownCertificateAuthority = new System.Windows.Forms.CheckBox();
			this.chkIgnoreInvalidBasicConstraints = new System.Windows.Forms.CheckBox();
			this.chkIgnoreNotTimeNested = new System.Windows.Forms.CheckBox();
			this.chkIgnoreCtlNotTimeValid = new System.Windows.Forms.CheckBox();
			this.chkIgnoreNotTimeValid = new System.Windows.Forms.CheckBox();
			this.chkAllFlags = new System.Windows.Forms.CheckBox();
			this.chkNoFlag = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbRevocationMode = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbRevocationFlag = new System.Windows.Forms.ComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.chkIgnoreRootRevocationUnknown);
			this.groupBox3.Controls.Add(this.chkIgnoreCertificateAuthorityRevocationUnknown);
			this.groupBox3.Controls.Add(this.chkIgnoreCtlSignerRevocationUnknown);
			this.groupBox3.Controls.Add(this.chkIgnoreEndRevocationUnknown);
			this.groupBox3.Controls.Add(this.chkIgnoreInvalidPolicy);
			this.groupBox3.Controls.Add(this.chkIgnoreInvalidName);
			this.groupBox3.Controls.Add(this.chkIgnoreWrongUsage);
			this.groupBox3.Controls.Add(this.chkAllowUnknownCertificateAuthority);
			this.groupBox3.Controls.Add(this.chkIgnoreInvalidBasicConstraints);
			this.groupBox3.Controls.Add(this.chkIgnoreNotTimeNested);
			this.groupBox3.Controls.Add(this.chkIgnoreCtlNotTimeValid);
			this.groupBox3.Controls.Add(this.chkIgnoreNotTimeValid);
			this.groupBox3.Controls.Add(this.chkAllFlags);
			this.groupBox3.Controls.Add(this.chkNoFlag);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.cbRevocationMode);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.cbRevocationFlag);
			this.groupBox3.Location = new System.Drawing.Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(439, 324);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Параметры проверки";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 123);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(233, 13);
			this.label4.TabIndex = 19;
			this.label4.Text = "При выполнении проверки НЕ учитвать, что:";
			// 
			// chkIgnoreRootRevocationUnknown
			// 
			this.chkIgnoreRootRevocationUnknown.AutoSize = true;
			this.chkIgnoreRootRevocationUnknown.Location = new System.Drawing.Point(37, 299);
			this.chkIgnoreRootRevocationUnknown.Name = "chkIgnoreRootRevocationUnknown";
			this.chkIgnoreRootRevocationUnknown.Size = new System.Drawing.Size(171, 17);
			this.chkIgnoreRootRevocationUnknown.TabIndex = 18;
			this.chkIgnoreRootRevocationUnknown.Text = "Корневой отзыв неизвестен";
			this.toolTip.SetToolTip(this.chkIgnoreRootRevocationUnknown, "При проверке сертификата не учитывать, что корневой отзыв неизвестен");
			this.chkIgnoreRootRevocationUnknown.UseVisualStyleBackColor = true;
			this.chkIgnoreRootRevocationUnknown.CheckedChanged += new System.EventHandler(this.chkIgnoreRootRevocationUnknown_CheckedChanged);
			// 
			// chkIgnoreCertificateAuthorityRevocationUnknown
			// 
			this.chkIgnoreCertificateAuthorityRevocationUnknown.AutoSize = true;
			this.chkIgnoreCertificateAuthorityRevocationUnknown.Location = new System.Drawing.Point(37, 285);
			this.chkIgnoreCertificateAuthorityRevocationUnknown.Name = "chkIgnoreCertificateAuthorityRevocationUnknown";
			this.chkIgnoreCertificateAuthorityRevocationUnknown.Size = new System.Drawing.Size(235, 17);
			this.chkIgnoreCertificateAuthorityRevocationUnknown.TabIndex = 17;
			this.chkIgnoreCertificateAuthorityRevocationUnknown.Text = "Отзыв центра сертификации неизвестен";
			this.toolTip.SetToolTip(this.chkIgnoreCertificateAuthorityRevocationUnknown, "При проверке сертификата не учитывать, что отзыв центра сертификации неизвестен");
			this.chkIgnoreCertificateAuthorityRevocationUnknown.UseVisualStyleBackColor = true;
			this.chkIgnoreCertificateAuthorityRevocationUnknown.CheckedChanged += new System.EventHandler(this.chkIgnoreCertificateAuthorityRevocationUnknown_CheckedChanged);
			// 
			// chkIgnoreCtlSignerRevocationUnknown
			// 
			this.chkIgnoreCtlSignerRevocationUnknown.AutoSize = true;
			this.chkIgnoreCtlSignerRevocationUnknown.Location = new System.Drawing.Point(37, 270);
			this.chkIgnoreCtlSignerRevocationUnknown.Name = "chkIgnoreCtlSignerRevocationUnknown";
			this.chkIgnoreCtlSignerRevocationUnknown.Size = new System.Drawing.Size(385, 17);
			this.chkIgnoreCtlSignerRevocationUnknown.TabIndex = 16;
			this.chkIgnoreCtlSignerRevocationUnknown.Text = "Отзыв подписавшего список доверия сертификатов (CTL) неизвестен";
			this.toolTip.SetToolTip(this.chkIgnoreCtlSignerRevocationUnknown, "При проверке сертификата не учитывать, что отзыв подписавшего список доверия серт" +
					"ификатов (CTL) неизвестен");
			this.chkIgnoreCtlSignerRevocationUnknown.UseVisualStyleBackColor = true;
			this.chkIgnoreCtlSignerRevocationUnknown.CheckedChanged += new System.EventHandler(this.chkIgnoreCtlSignerRevocationUnknown_CheckedChanged);
			// 
			// chkIgnoreEndRevocationUnknown
			// 
			this.chkIgnoreEndRevocationUnknown.AutoSize = true;
			this.chkIgnoreEndRevocationUnknown.Location = new System.Drawing.Point(37, 256);
			this.chkIgnoreEndRevocationUnknown.Name = "chkIgnoreEndRevocationUnknown";
			this.chkIgnoreEndRevocationUnknown.Size = new System.Drawing.Size(245, 17);
			this.chkIgnoreEndRevocationUnknown.TabIndex = 15;
			this.chkIgnoreEndRevocationUnknown.Text = "Отзыв конечного сертификата неизвестен";
			this.toolTip.SetToolTip(this.chkIgnoreEndRevocationUnknown, "При проверке сертификата не учитывать, что отзыв конечного сертификата (сертифика" +
					"та пользователя) неизвестен");
			this.chkIgnoreEndRevocationUnknown.UseVisualStyleBackColor = true;
			this.chkIgnoreEndRevocationUnknown.CheckedChanged += new System.EventHandler(this.chkIgnoreEndRevocationUnknown_CheckedChanged);
			// 
			// chkIgnoreInvalidPolicy
			// 
			this.chkIgnoreInvalidPolicy.AutoSize = true;
			this.chkIgnoreInvalidPolicy.Location = new System.Drawing.Point(37, 243);
			this.chkIgnoreInvalidPolicy.Name = "chkIgnoreInvalidPolicy";
			this.chkIgnoreInvalidPolicy.Size = new System.Drawing.Size(246, 17);
			this.chkIgnoreInvalidPolicy.TabIndex = 14;
			this.chkIgnoreInvalidPolicy.Text = "Сертификат имеет недопустимую политику";
			this.toolTip.SetToolTip(this.chkIgnoreInvalidPolicy, "При проверке сертификата не учитывать, что сертификат имеет недопустимую   полити" +
					"ку");
			this.chkIgnoreInvalidPolicy.UseVisualStyleBackColor = true;
			this.chkIgnoreInvalidPolicy.CheckedChanged += new System.EventHandler(this.chkIgnoreInvalidPolicy_CheckedChanged);
			// 
			// chkIgnoreInvalidName
			// 
			this.chkIgnoreInvalidName.AutoSize = true;
			this.chkIgnoreInvalidName.Location = new System.Drawing.Point(37, 228);
			this.chkIgnoreInvalidName.Name = "chkIgnoreInvalidName";
			this.chkIgnoreInvalidName.Size = new System.Drawing.Size(219, 17);
			this.chkIgnoreInvalidName.TabIndex = 13;
			this.chkIgnoreInvalidName.Text = "Сертификат имеет недопустимое имя";
			this.toolTip.SetToolTip(this.chkIgnoreInvalidName, "При проверке сертификата не учитывать, что сертификат имеет недопустимое имя");
			this.chkIgnoreInvalidName.UseVisualStyleBackColor = true;
			this.chkIgnoreInvalidName.CheckedChanged += new System.EventHandler(this.chkIgnoreInvalidName_CheckedChanged);
			// 
			// chkIgnoreWrongUsage
			// 
			this.chkIgnoreWrongUsage.AutoSize = true;
			this.chkIgnoreWrongUsage.Location = new System.Drawing.Point(37, 214);
			this.chkIgnoreWrongUsage.Name = "chkIgnoreWrongUsage";
			this.chkIgnoreWrongUsage.Size = new System.Drawing.Size(292, 17);
			this.chkIgnoreWrongUsage.TabIndex = 12;
			this.chkIgnoreWrongUsage.Text = "Сертификат был выдан не текущему  пользователю";
			this.toolTip.SetToolTip(this.chkIgnoreWrongUsage, "При проверке сертификата не учитывать, что сертификат был выдан не текущему  поль" +
					"зователю");
			this.chkIgnoreWrongUsage.UseVisualStyleBackColor = true;
			this.chkIgnoreWrongUsage.CheckedChanged += new System.EventHandler(this.chkIgnoreWrongUsage_CheckedChanged);
			// 
			// chkAllowUnknownCertificateAuthority
			// 
			this.chkAllowUnknownCertificateAuthority.AutoSize = true;
			this.chkAllowUnknownCertificateAuthority.Location = new System.Drawing.Point(37, 199);
			this.chkAllowUnknownCertificateAuthority.Name = "chkAllowUnknownCertificateAuthority";
			this.chkAllowUnknownCertificateAuthority.Size = new System.Drawing.Size(227, 17);
			this.chkAllowUnknownCertificateAuthority.TabIndex = 11;
			this.chkAllowUnknownCertificateAuthority.Text = "Неизвестный центр сертификации (ЦС)";
			this.toolTip.SetToolTip(this.chkAllowUnknownCertificateAuthority, "Не учитывать, что цепочку нельзя проверить из-за неизвестного центра сертификаци" +
					"и (ЦС)");
			this.chkAllowUnknownCertificateAuthority.UseVisualStyleBackColor = true;
			this.chkAllowUnknownCertificateAuthority.CheckedChanged += new System.EventHandler(this.chkAllowUnknownCertificateAuthority_CheckedChanged);
			// 
			// chkIgnoreInvalidBasicConstraints
			// 
			this.chkIgnoreInvalidBasicConstraints.AutoSize = true;
			this.chkIgnoreInvalidBasicConstraints.Location = new System.Drawing.Point(37, 184);
			this.chkIgnoreInvalidBasicConstraints.Name = "chkIgnoreInvalidBasicConstraints";
			this.chkIgnoreInvalidBasicConstraints.Size = new System.Drawing.Size(216, 17);
			this.chkIgnoreInvalidBasicConstraints.TabIndex = 10;
			this.chkIgnoreInvalidBasicConstraints.Text = "Основные ограничения недопустимы";
			this.toolTip.SetToolTip(this.chkIgnoreInvalidBasicConstraints, "При проверке сертификата не учитывать, что основные ограничения недопустимы");
			this.chkIgnoreInvalidBasicConstraints.UseVisualStyleBackColor = true;
			this.chkIgnoreInvalidBasicConstraints.CheckedChanged += new System.EventHandler(this.chkIgnoreInvalidBasicConstraints_CheckedChanged);
			// 
			// chkIgnoreNotTimeNested
			// 
			this.chkIgnoreNotTimeNested.AutoSize = true;
			this.chkIgnoreNotTimeNested.Location = new System.Drawing.Point(37, 169);
			this.chkIgnoreNotTimeNested.Name = "chkIgnoreNotTimeNested";
			this.chkIgnoreNotTimeNested.Size = new System.Drawing.Size(271, 17);
			this.chkIgnoreNotTimeNested.TabIndex = 9;
			this.chkIgnoreNotTimeNested.Text = "Невложенность сроков действия сертификатов";
			this.toolTip.SetToolTip(this.chkIgnoreNotTimeNested, resources.GetString("chkIgnoreNotTimeNested.ToolTip"));
			this.chkIgnoreNotTimeNested.UseVisualStyleBackColor = true;
			this.chkIgnoreNotTimeNested.CheckedChanged += new System.EventHandler(this.chkIgnoreNotTimeNested_CheckedChanged);
			// 
			// chkIgnoreCtlNotTimeValid
			// 
			this.chkIgnoreCtlNotTimeValid.AutoSize = true;
			this.chkIgnoreCtlNotTimeValid.Location = new System.Drawing.Point(37, 154);
			this.chkIgnoreCtlNotTimeValid.Name = "chkIgnoreCtlNotTimeValid";
			this.chkIgnoreCtlNotTimeValid.Size = new System.Drawing.Size(128, 17);
			this.chkIgnoreCtlNotTimeValid.TabIndex = 8;
			this.chkIgnoreCtlNotTimeValid.Text = "Истекший срок CRL";
			this.toolTip.SetToolTip(this.chkIgnoreCtlNotTimeValid, "При проверке сертификата не учитывать, что список доверия сертификатов  (CTL) нед" +
					"ействителен, например, из-за истечения срока действия списка доверия сертифика" +
					"тов");
			this.chkIgnoreCtlNotTimeValid.UseVisualStyleBackColor = true;
			this.chkIgnoreCtlNotTimeValid.CheckedChanged += new System.EventHandler(this.chkIgnoreCtlNotTimeValid_CheckedChanged);
			// 
			// chkIgnoreNotTimeValid
			// 
			this.chkIgnoreNotTimeValid.AutoSize = true;
			this.chkIgnoreNotTimeValid.Location = new System.Drawing.Point(37, 139);
			this.chkIgnoreNotTimeValid.Name = "chkIgnoreNotTimeValid";
			this.chkIgnoreNotTimeValid.Size = new System.Drawing.Size(201, 17);
			this.chkIgnoreNotTimeValid.TabIndex = 7;
			this.chkIgnoreNotTimeValid.Text = "Сертификаты с мстекшим сроком";
			this.toolTip.SetToolTip(this.chkIgnoreNotTimeValid, "При проверке сертификата не учитывать сертификаты в цепочке,  которые недействите" +
					"льны, так как срок их действия истек или не наступил");
			this.chkIgnoreNotTimeValid.UseVisualStyleBackColor = true;
			this.chkIgnoreNotTimeValid.CheckedChanged += new System.EventHandler(this.chkIgnoreNotTimeValid_CheckedChanged);
			// 
			// chkAllFlags
			// 
			this.chkAllFlags.AutoSize = true;
			this.chkAllFlags.Location = new System.Drawing.Point(120, 103);
			this.chkAllFlags.Name = "chkAllFlags";
			this.chkAllFlags.Size = new System.Drawing.Size(79, 17);
			this.chkAllFlags.TabIndex = 6;
			this.chkAllFlags.Text = "Все флаги";
			this.toolTip.SetToolTip(this.chkAllFlags, "Включены все флаги, относящиеся к проверке");
			this.chkAllFlags.UseVisualStyleBackColor = true;
			this.chkAllFlags.CheckedChanged += new System.EventHandler(this.chkAllFlags_CheckedChanged);
			// 
			// chkNoFlag
			// 
			this.chkNoFlag.AutoSize = true;
			this.chkNoFlag.Location = new System.Drawing.Point(9, 104);
			this.chkNoFlag.Name = "chkNoFlag";
			this.chkNoFlag.Size = new System.Drawing.Size(85, 17);
			this.chkNoFlag.TabIndex = 5;
			this.chkNoFlag.Text = "Нет флагов";
			this.toolTip.SetToolTip(this.chkNoFlag, "Не включены флаги, относящиеся к проверке");
			this.chkNoFlag.UseVisualStyleBackColor = true;
			this.chkNoFlag.CheckedChanged += new System.EventHandler(this.chkNoFlag_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(140, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Флаги  проверки доверия";
			// 
			// cbRevocationMode
			// 
			this.cbRevocationMode.FormattingEnabled = true;
			this.cbRevocationMode.Items.AddRange(new object[] {
            "Проверка отзыва сертификата не выполняется",
            "Проверка выполняется с помощью CRL с подключением к сети",
            "Проверка выполняется с помощью кэшированного CRL"});
			this.cbRevocationMode.Location = new System.Drawing.Point(6, 64);
			this.cbRevocationMode.MaxDropDownItems = 3;
			this.cbRevocationMode.Name = "cbRevocationMode";
			this.cbRevocationMode.Size = new System.Drawing.Size(424, 21);
			this.cbRevocationMode.TabIndex = 3;
			this.toolTip.SetToolTip(this.cbRevocationMode, "Выберите режим проверки доверия к сертификату из списка");
			this.cbRevocationMode.SelectedIndexChanged += new System.EventHandler(this.cbRevocationMode_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(133, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Режим проверки отзыва";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Флаг проверки отзыва";
			// 
			// cbRevocationFlag
			// 
			this.cbRevocationFlag.FormattingEnabled = true;
			this.cbRevocationFlag.Items.AddRange(new object[] {
            "Только конечный сертификат пользователя",
            "Вся цепочка сертификатов",
            "Вся цепочка сертификатов, за исключением корневого"});
			this.cbRevocationFlag.Location = new System.Drawing.Point(9, 28);
			this.cbRevocationFlag.MaxDropDownItems = 3;
			this.cbRevocationFlag.Name = "cbRevocationFlag";
			this.cbRevocationFlag.Size = new System.Drawing.Size(424, 21);
			this.cbRevocationFlag.TabIndex = 0;
			this.toolTip.SetToolTip(this.cbRevocationFlag, "Выберите флаг проверки доверия к сертификату из списка");
			this.cbRevocationFlag.SelectedIndexChanged += new System.EventHandler(this.cbRevocationFlag_SelectedIndexChanged);
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			this.toolTip.ToolTipTitle = "Справка проверки сертификатов";
			// 
			// CertificateUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox3);
			this.Name = "CertificateUserControl";
			this.Size = new System.Drawing.Size(446, 333);
			this.Load += new System.EventHandler(this.CertificateUserControl_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
