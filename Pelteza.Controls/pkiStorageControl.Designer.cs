namespace Pelteza.Controls
{
    partial class pkiStorageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.tabRecords = new System.Windows.Forms.TabControl();
            this.pageCertificates = new System.Windows.Forms.TabPage();
            this.pagePasswords = new System.Windows.Forms.TabPage();
            this.lvCertificates = new System.Windows.Forms.ListView();
            this.lvPasswords = new System.Windows.Forms.ListView();
            this.colCertName = new System.Windows.Forms.ColumnHeader();
            this.colCertEmail = new System.Windows.Forms.ColumnHeader();
            this.colCertSerial = new System.Windows.Forms.ColumnHeader();
            this.colCertIssuer = new System.Windows.Forms.ColumnHeader();
            this.colCertExpire = new System.Windows.Forms.ColumnHeader();
            this.colCertGroup = new System.Windows.Forms.ColumnHeader();
            this.colPswResource = new System.Windows.Forms.ColumnHeader();
            this.colPswId = new System.Windows.Forms.ColumnHeader();
            this.colPswGroup = new System.Windows.Forms.ColumnHeader();
            this.colPswComment = new System.Windows.Forms.ColumnHeader();
            this.splitProperties = new System.Windows.Forms.SplitContainer();
            this.pgRecord = new System.Windows.Forms.PropertyGrid();
            this.pgStorage = new System.Windows.Forms.PropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.tabRecords.SuspendLayout();
            this.pageCertificates.SuspendLayout();
            this.pagePasswords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitProperties)).BeginInit();
            this.splitProperties.Panel1.SuspendLayout();
            this.splitProperties.Panel2.SuspendLayout();
            this.splitProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.tabRecords);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitProperties);
            this.splitMain.Size = new System.Drawing.Size(1228, 690);
            this.splitMain.SplitterDistance = 800;
            this.splitMain.TabIndex = 0;
            // 
            // tabRecords
            // 
            this.tabRecords.Controls.Add(this.pageCertificates);
            this.tabRecords.Controls.Add(this.pagePasswords);
            this.tabRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRecords.Location = new System.Drawing.Point(0, 0);
            this.tabRecords.Name = "tabRecords";
            this.tabRecords.SelectedIndex = 0;
            this.tabRecords.Size = new System.Drawing.Size(800, 690);
            this.tabRecords.TabIndex = 0;
            this.tabRecords.SelectedIndexChanged += new System.EventHandler(this.tabRecords_SelectedIndexChanged);
            // 
            // pageCertificates
            // 
            this.pageCertificates.Controls.Add(this.lvCertificates);
            this.pageCertificates.Location = new System.Drawing.Point(4, 22);
            this.pageCertificates.Name = "pageCertificates";
            this.pageCertificates.Padding = new System.Windows.Forms.Padding(3);
            this.pageCertificates.Size = new System.Drawing.Size(792, 636);
            this.pageCertificates.TabIndex = 0;
            this.pageCertificates.Text = "Certificates";
            this.pageCertificates.UseVisualStyleBackColor = true;
            // 
            // lvCertificates
            // 
            this.lvCertificates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCertName,
            this.colCertEmail,
            this.colCertSerial,
            this.colCertIssuer,
            this.colCertExpire,
            this.colCertGroup});
            this.lvCertificates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCertificates.FullRowSelect = true;
            this.lvCertificates.HideSelection = false;
            this.lvCertificates.Location = new System.Drawing.Point(3, 3);
            this.lvCertificates.Name = "lvCertificates";
            this.lvCertificates.Size = new System.Drawing.Size(786, 630);
            this.lvCertificates.TabIndex = 0;
            this.lvCertificates.UseCompatibleStateImageBehavior = false;
            this.lvCertificates.View = System.Windows.Forms.View.Details;
            this.lvCertificates.SelectedIndexChanged += new System.EventHandler(this.lvRecords_SelectedIndexChanged);
            this.lvCertificates.DoubleClick += new System.EventHandler(this.lvCertificates_DoubleClick);
            // 
            // colCertName
            // 
            this.colCertName.Text = "Name";
            this.colCertName.Width = 180;
            // 
            // colCertEmail
            // 
            this.colCertEmail.Text = "Email";
            this.colCertEmail.Width = 180;
            // 
            // colCertSerial
            // 
            this.colCertSerial.Text = "Serial";
            this.colCertSerial.Width = 120;
            // 
            // colCertIssuer
            // 
            this.colCertIssuer.Text = "Issuer";
            this.colCertIssuer.Width = 180;
            // 
            // colCertExpire
            // 
            this.colCertExpire.Text = "Expire date";
            this.colCertExpire.Width = 90;
            // 
            // colCertGroup
            // 
            this.colCertGroup.Text = "Group";
            this.colCertGroup.Width = 90;
            // 
            // pagePasswords
            // 
            this.pagePasswords.Controls.Add(this.lvPasswords);
            this.pagePasswords.Location = new System.Drawing.Point(4, 22);
            this.pagePasswords.Name = "pagePasswords";
            this.pagePasswords.Padding = new System.Windows.Forms.Padding(3);
            this.pagePasswords.Size = new System.Drawing.Size(792, 636);
            this.pagePasswords.TabIndex = 1;
            this.pagePasswords.Text = "Passwords";
            this.pagePasswords.UseVisualStyleBackColor = true;
            // 
            // lvPasswords
            // 
            this.lvPasswords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPswResource,
            this.colPswId,
            this.colPswGroup,
            this.colPswComment});
            this.lvPasswords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPasswords.FullRowSelect = true;
            this.lvPasswords.HideSelection = false;
            this.lvPasswords.Location = new System.Drawing.Point(3, 3);
            this.lvPasswords.Name = "lvPasswords";
            this.lvPasswords.Size = new System.Drawing.Size(786, 630);
            this.lvPasswords.TabIndex = 0;
            this.lvPasswords.UseCompatibleStateImageBehavior = false;
            this.lvPasswords.View = System.Windows.Forms.View.Details;
            this.lvPasswords.SelectedIndexChanged += new System.EventHandler(this.lvRecords_SelectedIndexChanged);
            this.lvPasswords.DoubleClick += new System.EventHandler(this.lvPasswords_DoubleClick);
            // 
            // colPswResource
            // 
            this.colPswResource.Text = "Resource (URL)";
            this.colPswResource.Width = 220;
            // 
            // colPswId
            // 
            this.colPswId.Text = "Identifier";
            this.colPswId.Width = 160;
            // 
            // colPswGroup
            // 
            this.colPswGroup.Text = "Group";
            this.colPswGroup.Width = 120;
            // 
            // colPswComment
            // 
            this.colPswComment.Text = "Comment";
            this.colPswComment.Width = 220;
            // 
            // splitProperties
            // 
            this.splitProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitProperties.Location = new System.Drawing.Point(0, 0);
            this.splitProperties.Name = "splitProperties";
            this.splitProperties.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitProperties.Panel1
            // 
            this.splitProperties.Panel1.Controls.Add(this.pgRecord);
            // 
            // splitProperties.Panel2
            // 
            this.splitProperties.Panel2.Controls.Add(this.pgStorage);
            this.splitProperties.Size = new System.Drawing.Size(424, 690);
            this.splitProperties.SplitterDistance = 400;
            this.splitProperties.TabIndex = 0;
            // 
            // pgRecord
            // 
            this.pgRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgRecord.Location = new System.Drawing.Point(0, 0);
            this.pgRecord.Name = "pgRecord";
            this.pgRecord.Size = new System.Drawing.Size(420, 400);
            this.pgRecord.TabIndex = 0;
            this.pgRecord.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgRecord_PropertyValueChanged);
            // 
            // pgStorage
            // 
            this.pgStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgStorage.Location = new System.Drawing.Point(0, 0);
            this.pgStorage.Name = "pgStorage";
            this.pgStorage.Size = new System.Drawing.Size(420, 400);
            this.pgStorage.TabIndex = 0;
            this.pgStorage.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgStorage_PropertyValueChanged);
            // 
            // pkiStorageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Name = "pkiStorageControl";
            this.Size = new System.Drawing.Size(1228, 690);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.tabRecords.ResumeLayout(false);
            this.pageCertificates.ResumeLayout(false);
            this.pagePasswords.ResumeLayout(false);
            this.splitProperties.Panel1.ResumeLayout(false);
            this.splitProperties.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitProperties)).EndInit();
            this.splitProperties.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.TabControl tabRecords;
        private System.Windows.Forms.TabPage pageCertificates;
        private System.Windows.Forms.TabPage pagePasswords;
        private System.Windows.Forms.ListView lvCertificates;
        private System.Windows.Forms.ListView lvPasswords;
        private System.Windows.Forms.ColumnHeader colCertName;
        private System.Windows.Forms.ColumnHeader colCertEmail;
        private System.Windows.Forms.ColumnHeader colCertSerial;
        private System.Windows.Forms.ColumnHeader colCertIssuer;
        private System.Windows.Forms.ColumnHeader colCertExpire;
        private System.Windows.Forms.ColumnHeader colCertGroup;
        private System.Windows.Forms.ColumnHeader colPswResource;
        private System.Windows.Forms.ColumnHeader colPswId;
        private System.Windows.Forms.ColumnHeader colPswGroup;
        private System.Windows.Forms.ColumnHeader colPswComment;
        private System.Windows.Forms.SplitContainer splitProperties;
        private System.Windows.Forms.PropertyGrid pgRecord;
        private System.Windows.Forms.PropertyGrid pgStorage;
    }
}
