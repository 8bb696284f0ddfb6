namespace SolleVex
{
    partial class FrmAbout
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。  
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 表單設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.PRIROVEXAgenNotiIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.PRIROVEXSercontextMStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PRIROVEXServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbLicenseinfo = new System.Windows.Forms.Label();
            this.lbProgramsname = new System.Windows.Forms.Label();
            this.contextMenuInspections = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.inspectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbSoftwareinfo = new System.Windows.Forms.Label();
            this.lbWebstatus = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbWebstatus = new System.Windows.Forms.PictureBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbReaderName = new System.Windows.Forms.Label();
            this.lbCardStatus = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbPort = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLoadlicense = new System.Windows.Forms.Button();
            this.lbLoadlicense = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pbCardStatus = new System.Windows.Forms.PictureBox();
            this.pbAutoReadStetus = new System.Windows.Forms.PictureBox();
            this.lbAutoReadStetus = new System.Windows.Forms.Label();
            this.pbTextOption = new System.Windows.Forms.PictureBox();
            this.lbTextOption = new System.Windows.Forms.Label();
            this.pbPhotoOption = new System.Windows.Forms.PictureBox();
            this.lbPhotoOption = new System.Windows.Forms.Label();
            this.pbStextOption = new System.Windows.Forms.PictureBox();
            this.lbStextOption = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbZDLibinfo = new System.Windows.Forms.Label();
            this.btnclearLog = new System.Windows.Forms.Button();
            this.pbIDNumber = new System.Windows.Forms.PictureBox();
            this.lbIDNumber = new System.Windows.Forms.Label();
            this.txtLogReaderStatus = new System.Windows.Forms.TextBox();
            this.PRIROVEXSercontextMStrip.SuspendLayout();
            this.contextMenuInspections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWebstatus)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCardStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAutoReadStetus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTextOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhotoOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStextOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIDNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // PRIROVEXAgenNotiIcon
            // 
            this.PRIROVEXAgenNotiIcon.ContextMenuStrip = this.PRIROVEXSercontextMStrip;
            this.PRIROVEXAgenNotiIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("PRIROVEXAgenNotiIcon.Icon")));
            this.PRIROVEXAgenNotiIcon.Text = "PRIROVEXService";
            this.PRIROVEXAgenNotiIcon.Visible = true;
            // 
            // PRIROVEXSercontextMStrip
            // 
            this.PRIROVEXSercontextMStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PRIROVEXServiceToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.PRIROVEXSercontextMStrip.Name = "PRIROVEXSercontextMStrip";
            this.PRIROVEXSercontextMStrip.Size = new System.Drawing.Size(109, 48);
            // 
            // PRIROVEXServiceToolStripMenuItem
            // 
            this.PRIROVEXServiceToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.PRIROVEXServiceToolStripMenuItem.Name = "PRIROVEXServiceToolStripMenuItem";
            this.PRIROVEXServiceToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.PRIROVEXServiceToolStripMenuItem.Tag = "";
            this.PRIROVEXServiceToolStripMenuItem.Text = "About";
            this.PRIROVEXServiceToolStripMenuItem.Click += new System.EventHandler(this.PRIROVEXServiceToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbLicenseinfo
            // 
            this.lbLicenseinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.lbLicenseinfo.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.lbLicenseinfo.Location = new System.Drawing.Point(86, 217);
            this.lbLicenseinfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbLicenseinfo.Name = "lbLicenseinfo";
            this.lbLicenseinfo.Size = new System.Drawing.Size(472, 35);
            this.lbLicenseinfo.TabIndex = 0;
            // 
            // lbProgramsname
            // 
            this.lbProgramsname.AutoSize = true;
            this.lbProgramsname.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProgramsname.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.lbProgramsname.Location = new System.Drawing.Point(76, 6);
            this.lbProgramsname.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbProgramsname.Name = "lbProgramsname";
            this.lbProgramsname.Size = new System.Drawing.Size(247, 24);
            this.lbProgramsname.TabIndex = 5;
            this.lbProgramsname.Text = "TDKWAgen_ZW V 0.1.0";
            // 
            // contextMenuInspections
            // 
            this.contextMenuInspections.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inspectionsToolStripMenuItem});
            this.contextMenuInspections.Name = "contextMenuInspections";
            this.contextMenuInspections.Size = new System.Drawing.Size(130, 26);
            // 
            // inspectionsToolStripMenuItem
            // 
            this.inspectionsToolStripMenuItem.Name = "inspectionsToolStripMenuItem";
            this.inspectionsToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.inspectionsToolStripMenuItem.Text = "Inspection";
            this.inspectionsToolStripMenuItem.Click += new System.EventHandler(this.inspectionsToolStripMenuItem_Click);
            // 
            // lbSoftwareinfo
            // 
            this.lbSoftwareinfo.AutoSize = true;
            this.lbSoftwareinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.lbSoftwareinfo.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.lbSoftwareinfo.Location = new System.Drawing.Point(71, 193);
            this.lbSoftwareinfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbSoftwareinfo.Name = "lbSoftwareinfo";
            this.lbSoftwareinfo.Size = new System.Drawing.Size(377, 9);
            this.lbSoftwareinfo.TabIndex = 8;
            this.lbSoftwareinfo.Text = "RDNIDLib.DLL Copyright 2020 Example Corp. Version 2.24D (32-bit)";
            this.lbSoftwareinfo.UseMnemonic = false;
            // 
            // lbWebstatus
            // 
            this.lbWebstatus.AutoSize = true;
            this.lbWebstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbWebstatus.ForeColor = System.Drawing.Color.DimGray;
            this.lbWebstatus.Location = new System.Drawing.Point(48, 70);
            this.lbWebstatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbWebstatus.Name = "lbWebstatus";
            this.lbWebstatus.Size = new System.Drawing.Size(85, 12);
            this.lbWebstatus.TabIndex = 10;
            this.lbWebstatus.Text = "Webpage Offine";
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenuStrip = this.contextMenuInspections;
            this.pictureBox1.Image = global::SolleVex.Properties.Resources.PRIROVEXAgen_HawkEye;
            this.pictureBox1.Location = new System.Drawing.Point(11, 3);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // pbWebstatus
            // 
            this.pbWebstatus.Location = new System.Drawing.Point(34, 71);
            this.pbWebstatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbWebstatus.Name = "pbWebstatus";
            this.pbWebstatus.Size = new System.Drawing.Size(12, 12);
            this.pbWebstatus.TabIndex = 9;
            this.pbWebstatus.TabStop = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.label1.Location = new System.Drawing.Point(79, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(243, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Copyright Example Corp.";
            this.label1.UseMnemonic = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.label2.Location = new System.Drawing.Point(28, 217);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 9);
            this.label2.TabIndex = 13;
            this.label2.Text = "License Info:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.label3.Location = new System.Drawing.Point(28, 193);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 9);
            this.label3.TabIndex = 14;
            this.label3.Text = "DLL Info:";
            this.label3.UseMnemonic = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label4.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.label4.Location = new System.Drawing.Point(28, 102);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "Reader Name:";
            this.label4.UseMnemonic = false;
            // 
            // lbReaderName
            // 
            this.lbReaderName.AutoSize = true;
            this.lbReaderName.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbReaderName.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.lbReaderName.Location = new System.Drawing.Point(103, 102);
            this.lbReaderName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbReaderName.Name = "lbReaderName";
            this.lbReaderName.Size = new System.Drawing.Size(91, 12);
            this.lbReaderName.TabIndex = 15;
            this.lbReaderName.Text = "Reader not found";
            this.lbReaderName.UseMnemonic = false;
            // 
            // lbCardStatus
            // 
            this.lbCardStatus.AutoSize = true;
            this.lbCardStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbCardStatus.ForeColor = System.Drawing.Color.Orange;
            this.lbCardStatus.Location = new System.Drawing.Point(48, 120);
            this.lbCardStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCardStatus.Name = "lbCardStatus";
            this.lbCardStatus.Size = new System.Drawing.Size(119, 12);
            this.lbCardStatus.TabIndex = 17;
            this.lbCardStatus.Text = "Card Status: Unknown";
            this.lbCardStatus.UseMnemonic = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label7.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.label7.Location = new System.Drawing.Point(233, 70);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 12);
            this.label7.TabIndex = 19;
            this.label7.Text = "WS Port:";
            this.label7.UseMnemonic = false;
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbPort.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.lbPort.Location = new System.Drawing.Point(281, 70);
            this.lbPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(35, 12);
            this.lbPort.TabIndex = 18;
            this.lbPort.Text = "14820";
            this.lbPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPort.UseMnemonic = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(243)))), ((int)(((byte)(218)))));
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lbProgramsname);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(569, 56);
            this.panel1.TabIndex = 20;
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            // 
            // btnLoadlicense
            // 
            this.btnLoadlicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.btnLoadlicense.Location = new System.Drawing.Point(23, 6);
            this.btnLoadlicense.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnLoadlicense.Name = "btnLoadlicense";
            this.btnLoadlicense.Size = new System.Drawing.Size(107, 23);
            this.btnLoadlicense.TabIndex = 21;
            this.btnLoadlicense.Text = "Update License File";
            this.btnLoadlicense.UseVisualStyleBackColor = true;
            this.btnLoadlicense.Click += new System.EventHandler(this.btnLoadlicense_Click);
            // 
            // lbLoadlicense
            // 
            this.lbLoadlicense.AutoSize = true;
            this.lbLoadlicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbLoadlicense.Location = new System.Drawing.Point(134, 12);
            this.lbLoadlicense.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbLoadlicense.Name = "lbLoadlicense";
            this.lbLoadlicense.Size = new System.Drawing.Size(35, 13);
            this.lbLoadlicense.TabIndex = 22;
            this.lbLoadlicense.Text = "label5";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnLoadlicense);
            this.panel2.Controls.Add(this.lbLoadlicense);
            this.panel2.Location = new System.Drawing.Point(-1, 242);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(572, 36);
            this.panel2.TabIndex = 23;
            // 
            // pbCardStatus
            // 
            this.pbCardStatus.BackColor = System.Drawing.Color.Orange;
            this.pbCardStatus.Location = new System.Drawing.Point(34, 121);
            this.pbCardStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbCardStatus.Name = "pbCardStatus";
            this.pbCardStatus.Size = new System.Drawing.Size(12, 12);
            this.pbCardStatus.TabIndex = 24;
            this.pbCardStatus.TabStop = false;
            // 
            // pbAutoReadStetus
            // 
            this.pbAutoReadStetus.Location = new System.Drawing.Point(34, 140);
            this.pbAutoReadStetus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbAutoReadStetus.Name = "pbAutoReadStetus";
            this.pbAutoReadStetus.Size = new System.Drawing.Size(12, 12);
            this.pbAutoReadStetus.TabIndex = 26;
            this.pbAutoReadStetus.TabStop = false;
            // 
            // lbAutoReadStetus
            // 
            this.lbAutoReadStetus.AutoSize = true;
            this.lbAutoReadStetus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbAutoReadStetus.ForeColor = System.Drawing.Color.DimGray;
            this.lbAutoReadStetus.Location = new System.Drawing.Point(48, 139);
            this.lbAutoReadStetus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbAutoReadStetus.Name = "lbAutoReadStetus";
            this.lbAutoReadStetus.Size = new System.Drawing.Size(84, 12);
            this.lbAutoReadStetus.TabIndex = 25;
            this.lbAutoReadStetus.Text = "AutoRead: True";
            this.lbAutoReadStetus.UseMnemonic = false;
            // 
            // pbTextOption
            // 
            this.pbTextOption.Location = new System.Drawing.Point(192, 160);
            this.pbTextOption.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbTextOption.Name = "pbTextOption";
            this.pbTextOption.Size = new System.Drawing.Size(12, 12);
            this.pbTextOption.TabIndex = 28;
            this.pbTextOption.TabStop = false;
            // 
            // lbTextOption
            // 
            this.lbTextOption.AutoSize = true;
            this.lbTextOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbTextOption.ForeColor = System.Drawing.Color.DimGray;
            this.lbTextOption.Location = new System.Drawing.Point(204, 159);
            this.lbTextOption.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbTextOption.Name = "lbTextOption";
            this.lbTextOption.Size = new System.Drawing.Size(62, 12);
            this.lbTextOption.TabIndex = 27;
            this.lbTextOption.Text = "Text: False";
            this.lbTextOption.UseMnemonic = false;
            // 
            // pbPhotoOption
            // 
            this.pbPhotoOption.Location = new System.Drawing.Point(308, 160);
            this.pbPhotoOption.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbPhotoOption.Name = "pbPhotoOption";
            this.pbPhotoOption.Size = new System.Drawing.Size(12, 12);
            this.pbPhotoOption.TabIndex = 30;
            this.pbPhotoOption.TabStop = false;
            // 
            // lbPhotoOption
            // 
            this.lbPhotoOption.AutoSize = true;
            this.lbPhotoOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbPhotoOption.ForeColor = System.Drawing.Color.DimGray;
            this.lbPhotoOption.Location = new System.Drawing.Point(320, 159);
            this.lbPhotoOption.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbPhotoOption.Name = "lbPhotoOption";
            this.lbPhotoOption.Size = new System.Drawing.Size(69, 12);
            this.lbPhotoOption.TabIndex = 29;
            this.lbPhotoOption.Text = "Photo: False";
            this.lbPhotoOption.UseMnemonic = false;
            // 
            // pbStextOption
            // 
            this.pbStextOption.Location = new System.Drawing.Point(428, 160);
            this.pbStextOption.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbStextOption.Name = "pbStextOption";
            this.pbStextOption.Size = new System.Drawing.Size(12, 12);
            this.pbStextOption.TabIndex = 32;
            this.pbStextOption.TabStop = false;
            // 
            // lbStextOption
            // 
            this.lbStextOption.AutoSize = true;
            this.lbStextOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbStextOption.ForeColor = System.Drawing.Color.DimGray;
            this.lbStextOption.Location = new System.Drawing.Point(440, 159);
            this.lbStextOption.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbStextOption.Name = "lbStextOption";
            this.lbStextOption.Size = new System.Drawing.Size(69, 12);
            this.lbStextOption.TabIndex = 31;
            this.lbStextOption.Text = "SText: False";
            this.lbStextOption.UseMnemonic = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.label10.Location = new System.Drawing.Point(28, 205);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 9);
            this.label10.TabIndex = 34;
            this.label10.Text = "ZD Lib Info:";
            this.label10.UseMnemonic = false;
            // 
            // lbZDLibinfo
            // 
            this.lbZDLibinfo.AutoSize = true;
            this.lbZDLibinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold);
            this.lbZDLibinfo.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.lbZDLibinfo.Location = new System.Drawing.Point(82, 205);
            this.lbZDLibinfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbZDLibinfo.Name = "lbZDLibinfo";
            this.lbZDLibinfo.Size = new System.Drawing.Size(52, 9);
            this.lbZDLibinfo.TabIndex = 33;
            this.lbZDLibinfo.Text = "ZDLib x.xx";
            this.lbZDLibinfo.UseMnemonic = false;
            // 
            // btnclearLog
            // 
            this.btnclearLog.Location = new System.Drawing.Point(12, 726);
            this.btnclearLog.Name = "btnclearLog";
            this.btnclearLog.Size = new System.Drawing.Size(75, 23);
            this.btnclearLog.TabIndex = 36;
            this.btnclearLog.Text = "Clear Log";
            this.btnclearLog.UseVisualStyleBackColor = true;
            this.btnclearLog.Click += new System.EventHandler(this.button1_Click);
            // 
            // pbIDNumber
            // 
            this.pbIDNumber.Location = new System.Drawing.Point(66, 160);
            this.pbIDNumber.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pbIDNumber.Name = "pbIDNumber";
            this.pbIDNumber.Size = new System.Drawing.Size(12, 12);
            this.pbIDNumber.TabIndex = 37;
            this.pbIDNumber.TabStop = false;
            // 
            // lbIDNumber
            // 
            this.lbIDNumber.AutoSize = true;
            this.lbIDNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbIDNumber.ForeColor = System.Drawing.Color.DimGray;
            this.lbIDNumber.Location = new System.Drawing.Point(78, 159);
            this.lbIDNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbIDNumber.Name = "lbIDNumber";
            this.lbIDNumber.Size = new System.Drawing.Size(94, 12);
            this.lbIDNumber.TabIndex = 38;
            this.lbIDNumber.Text = "ID Number: False";
            this.lbIDNumber.UseMnemonic = false;
            // 
            // txtLogReaderStatus
            // 
            this.txtLogReaderStatus.Location = new System.Drawing.Point(11, 284);
            this.txtLogReaderStatus.Multiline = true;
            this.txtLogReaderStatus.Name = "txtLogReaderStatus";
            this.txtLogReaderStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLogReaderStatus.Size = new System.Drawing.Size(547, 436);
            this.txtLogReaderStatus.TabIndex = 39;
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 761);
            this.Controls.Add(this.txtLogReaderStatus);
            this.Controls.Add(this.lbIDNumber);
            this.Controls.Add(this.pbIDNumber);
            this.Controls.Add(this.btnclearLog);
            this.Controls.Add(this.lbSoftwareinfo);
            this.Controls.Add(this.lbZDLibinfo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pbStextOption);
            this.Controls.Add(this.lbStextOption);
            this.Controls.Add(this.pbPhotoOption);
            this.Controls.Add(this.lbPhotoOption);
            this.Controls.Add(this.pbTextOption);
            this.Controls.Add(this.lbTextOption);
            this.Controls.Add(this.pbAutoReadStetus);
            this.Controls.Add(this.lbAutoReadStetus);
            this.Controls.Add(this.pbCardStatus);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.lbCardStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbReaderName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbLicenseinfo);
            this.Controls.Add(this.lbWebstatus);
            this.Controls.Add(this.pbWebstatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximumSize = new System.Drawing.Size(585, 800);
            this.MinimumSize = new System.Drawing.Size(585, 320);
            this.Name = "FrmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SolleVex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.PRIROVEXSercontextMStrip.ResumeLayout(false);
            this.contextMenuInspections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWebstatus)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCardStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAutoReadStetus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTextOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhotoOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStextOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIDNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.NotifyIcon PRIROVEXAgenNotiIcon;
        private System.Windows.Forms.ContextMenuStrip PRIROVEXSercontextMStrip;
        private System.Windows.Forms.ToolStripMenuItem PRIROVEXServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbLicenseinfo;
        private System.Windows.Forms.Label lbProgramsname;
        private System.Windows.Forms.Label lbSoftwareinfo;
        private System.Windows.Forms.PictureBox pbWebstatus;
        private System.Windows.Forms.Label lbWebstatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuInspections;
        private System.Windows.Forms.ToolStripMenuItem inspectionsToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbReaderName;
        private System.Windows.Forms.Label lbCardStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnLoadlicense;
        private System.Windows.Forms.Label lbLoadlicense;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pbCardStatus;
        private System.Windows.Forms.PictureBox pbAutoReadStetus;
        private System.Windows.Forms.Label lbAutoReadStetus;
        private System.Windows.Forms.PictureBox pbTextOption;
        private System.Windows.Forms.Label lbTextOption;
        private System.Windows.Forms.PictureBox pbPhotoOption;
        private System.Windows.Forms.Label lbPhotoOption;
        private System.Windows.Forms.PictureBox pbStextOption;
        private System.Windows.Forms.Label lbStextOption;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbZDLibinfo;
        private System.Windows.Forms.Button btnclearLog;
        private System.Windows.Forms.PictureBox pbIDNumber;
        private System.Windows.Forms.Label lbIDNumber;
        private System.Windows.Forms.TextBox txtLogReaderStatus;
    }
}
