namespace Pelteza.TCrypt.Controls
{
    partial class CertificateStoreListControl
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
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabStore = new System.Windows.Forms.TabControl();
            this.cmsStore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiReload = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.pagePersonal = new System.Windows.Forms.TabPage();
            this.lwPersonal = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.pageOther = new System.Windows.Forms.TabPage();
            this.lwOther = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtReload = new System.Windows.Forms.ToolStripButton();
            this.tsbtView = new System.Windows.Forms.ToolStripButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tslStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabStore.SuspendLayout();
            this.cmsStore.SuspendLayout();
            this.pagePersonal.SuspendLayout();
            this.pageOther.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabStore);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(539, 275);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(539, 325);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // tabStore
            // 
            this.tabStore.ContextMenuStrip = this.cmsStore;
            this.tabStore.Controls.Add(this.pagePersonal);
            this.tabStore.Controls.Add(this.pageOther);
            this.tabStore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStore.Location = new System.Drawing.Point(0, 0);
            this.tabStore.Name = "tabStore";
            this.tabStore.SelectedIndex = 0;
            this.tabStore.Size = new System.Drawing.Size(539, 275);
            this.tabStore.TabIndex = 3;
            // 
            // cmsStore
            // 
            this.cmsStore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiReload,
            this.cmiView});
            this.cmsStore.Name = "cmsStore";
            this.cmsStore.Size = new System.Drawing.Size(126, 52);
            // 
            // cmiReload
            // 
            this.cmiReload.Image = global::Pelteza.TCrypt.Controls.Properties.Resources.reload;
            this.cmiReload.Name = "cmiReload";
            this.cmiReload.Size = new System.Drawing.Size(125, 24);
            this.cmiReload.Text = "&Reload";
            this.cmiReload.ToolTipText = "Reload certificates from local store";
            this.cmiReload.Click += new System.EventHandler(this.cmiReload_Click);
            // 
            // cmiView
            // 
            this.cmiView.Image = global::Pelteza.TCrypt.Controls.Properties.Resources.view;
            this.cmiView.Name = "cmiView";
            this.cmiView.Size = new System.Drawing.Size(125, 24);
            this.cmiView.Text = "&View";
            this.cmiView.ToolTipText = "View selected certificate in store";
            this.cmiView.Click += new System.EventHandler(this.cmiView_Click);
            // 
            // pagePersonal
            // 
            this.pagePersonal.Controls.Add(this.lwPersonal);
            this.pagePersonal.Location = new System.Drawing.Point(4, 25);
            this.pagePersonal.Name = "pagePersonal";
            this.pagePersonal.Size = new System.Drawing.Size(531, 246);
            this.pagePersonal.TabIndex = 0;
            this.pagePersonal.Text = "Personal";
            this.pagePersonal.UseVisualStyleBackColor = true;
            // 
            // lwPersonal
            // 
            this.lwPersonal.AllowDrop = true;
            this.lwPersonal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader1,
            this.columnHeader14,
            this.columnHeader15});
            this.lwPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lwPersonal.FullRowSelect = true;
            this.lwPersonal.Location = new System.Drawing.Point(0, 0);
            this.lwPersonal.Name = "lwPersonal";
            this.lwPersonal.Size = new System.Drawing.Size(531, 246);
            this.lwPersonal.TabIndex = 5;
            this.toolTip.SetToolTip(this.lwPersonal, "This is personal certificates list on local store. Drag any certificate, used for signingand decryption and drop it in the 'My' tab");
            this.lwPersonal.UseCompatibleStateImageBehavior = false;
            this.lwPersonal.View = System.Windows.Forms.View.Details;
            this.lwPersonal.SelectedIndexChanged += new System.EventHandler(this.lwPersonal_SelectedIndexChanged);
            this.lwPersonal.DoubleClick += new System.EventHandler(this.lwPersonal_DoubleClick);
            this.lwPersonal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lwPersonal_MouseDown);
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Name";
            this.columnHeader13.Width = 120;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Email";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Serial Number";
            this.columnHeader14.Width = 160;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Issuer";
            this.columnHeader15.Width = 120;
            // 
            // pageOther
            // 
            this.pageOther.Controls.Add(this.lwOther);
            this.pageOther.Location = new System.Drawing.Point(4, 25);
            this.pageOther.Name = "pageOther";
            this.pageOther.Size = new System.Drawing.Size(531, 271);
            this.pageOther.TabIndex = 1;
            this.pageOther.Text = "Other people";
            this.pageOther.UseVisualStyleBackColor = true;
            // 
            // lwOther
            // 
            this.lwOther.AllowDrop = true;
            this.lwOther.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lwOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lwOther.FullRowSelect = true;
            this.lwOther.Location = new System.Drawing.Point(0, 0);
            this.lwOther.Name = "lwOther";
            this.lwOther.Size = new System.Drawing.Size(531, 271);
            this.lwOther.TabIndex = 6;
            this.toolTip.SetToolTip(this.lwOther, "This is certificates other people list on local store. Drag any certificates for encryption and drop it in the 'Friends' tab");
            this.lwOther.UseCompatibleStateImageBehavior = false;
            this.lwOther.View = System.Windows.Forms.View.Details;
            this.lwOther.SelectedIndexChanged += new System.EventHandler(this.lwOther_SelectedIndexChanged);
            this.lwOther.DoubleClick += new System.EventHandler(this.lwOther_DoubleClick);
            this.lwOther.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lwOther_MouseDown);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Email";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Serial Number";
            this.columnHeader4.Width = 160;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Issuer";
            this.columnHeader5.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Common Name";
            this.columnHeader6.Width = 250;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtReload,
            this.tsbtView});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(58, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // tsbtReload
            // 
            this.tsbtReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtReload.Image = global::Pelteza.TCrypt.Controls.Properties.Resources.reload;
            this.tsbtReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtReload.Name = "tsbtReload";
            this.tsbtReload.Size = new System.Drawing.Size(23, 22);
            this.tsbtReload.Text = "&Reload";
            this.tsbtReload.ToolTipText = "Reload certificates list from local store";
            this.tsbtReload.Click += new System.EventHandler(this.tsbtReload_Click);
            // 
            // tsbtView
            // 
            this.tsbtView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtView.Image = global::Pelteza.TCrypt.Controls.Properties.Resources.view;
            this.tsbtView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtView.Name = "tsbtView";
            this.tsbtView.Size = new System.Drawing.Size(23, 22);
            this.tsbtView.Text = "&View";
            this.tsbtView.ToolTipText = "View certificate in local store";
            this.tsbtView.Click += new System.EventHandler(this.tsbtView_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 5000;
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.toolTip.InitialDelay = 5000;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 1000;
            this.toolTip.ToolTipTitle = "pkiSeries Help";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslStatus});
            this.toolStrip2.Location = new System.Drawing.Point(3, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(183, 25);
            this.toolStrip2.TabIndex = 0;
            // 
            // tslStatus
            // 
            this.tslStatus.Name = "tslStatus";
            this.tslStatus.Size = new System.Drawing.Size(140, 22);
            this.tslStatus.Text = "Certificate list from ";
            // 
            // CertificateStoreListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "CertificateStoreListControl";
            this.Size = new System.Drawing.Size(539, 325);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabStore.ResumeLayout(false);
            this.cmsStore.ResumeLayout(false);
            this.pagePersonal.ResumeLayout(false);
            this.pageOther.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TabControl tabStore;
        private System.Windows.Forms.TabPage pagePersonal;
        private System.Windows.Forms.ListView lwPersonal;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.TabPage pageOther;
        private System.Windows.Forms.ListView lwOther;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStripButton tsbtReload;
        private System.Windows.Forms.ToolStripButton tsbtView;
        private System.Windows.Forms.ContextMenuStrip cmsStore;
        private System.Windows.Forms.ToolStripMenuItem cmiReload;
        private System.Windows.Forms.ToolStripMenuItem cmiView;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel tslStatus;
    }
}
