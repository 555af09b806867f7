namespace Push2Linux
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.lblHost = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.lblArchive = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbSrc = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbStatus = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbFileToRun = new System.Windows.Forms.TextBox();
            this.btnDeploy = new System.Windows.Forms.Button();
            this.chbxHostList = new System.Windows.Forms.CheckBox();
            this.tbLoadFromFile = new System.Windows.Forms.TextBox();
            this.btnBrowseLFF = new System.Windows.Forms.Button();
            this.ttLoadFromFile = new System.Windows.Forms.ToolTip(this.components);
            this.lblUser = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbDest = new System.Windows.Forms.TextBox();
            this.lblCopyArchiveTo = new System.Windows.Forms.Label();
            this.chbUnzip = new System.Windows.Forms.CheckBox();
            this.ttUnTar = new System.Windows.Forms.ToolTip(this.components);
            this.chbScript = new System.Windows.Forms.CheckBox();
            this.ttScript = new System.Windows.Forms.ToolTip(this.components);
            this.ttArchive = new System.Windows.Forms.ToolTip(this.components);
            this.ttCommand = new System.Windows.Forms.ToolTip(this.components);
            this.chkIncludeArchive = new System.Windows.Forms.CheckBox();
            this.ttCopyTo = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new System.Drawing.Point(9, 12);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(32, 13);
            this.lblHost.TabIndex = 0;
            this.lblHost.Text = "Host:";
            // 
            // tbHost
            // 
            this.tbHost.Location = new System.Drawing.Point(39, 9);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new System.Drawing.Size(87, 20);
            this.tbHost.TabIndex = 1;
            // 
            // lblArchive
            // 
            this.lblArchive.AutoSize = true;
            this.lblArchive.Enabled = false;
            this.lblArchive.Location = new System.Drawing.Point(66, 100);
            this.lblArchive.Name = "lblArchive";
            this.lblArchive.Size = new System.Drawing.Size(46, 13);
            this.lblArchive.TabIndex = 2;
            this.lblArchive.Text = "Archive:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(367, 97);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(56, 23);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbSrc
            // 
            this.tbSrc.Enabled = false;
            this.tbSrc.Location = new System.Drawing.Point(118, 97);
            this.tbSrc.Name = "tbSrc";
            this.tbSrc.Size = new System.Drawing.Size(243, 20);
            this.tbSrc.TabIndex = 4;
            this.ttUnTar.SetToolTip(this.tbSrc, "Assume you are sending a single bash script. However if you would like to send a " +
        "whole package, tick unzip to have it uncompress on the host.");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbStatus);
            this.groupBox1.Location = new System.Drawing.Point(12, 186);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 281);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status:";
            // 
            // tbStatus
            // 
            this.tbStatus.Location = new System.Drawing.Point(6, 19);
            this.tbStatus.Multiline = true;
            this.tbStatus.Name = "tbStatus";
            this.tbStatus.ReadOnly = true;
            this.tbStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbStatus.Size = new System.Drawing.Size(447, 256);
            this.tbStatus.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Command (or Script):";
            this.ttCommand.SetToolTip(this.label3, "Command to run on remote host. Alternatively script found in Archive to execute (" +
        "/usr/local/share/setup.sh)");
            // 
            // tbFileToRun
            // 
            this.tbFileToRun.Location = new System.Drawing.Point(118, 150);
            this.tbFileToRun.Name = "tbFileToRun";
            this.tbFileToRun.Size = new System.Drawing.Size(243, 20);
            this.tbFileToRun.TabIndex = 9;
            // 
            // btnDeploy
            // 
            this.btnDeploy.Location = new System.Drawing.Point(378, 149);
            this.btnDeploy.Name = "btnDeploy";
            this.btnDeploy.Size = new System.Drawing.Size(88, 28);
            this.btnDeploy.TabIndex = 10;
            this.btnDeploy.Text = "Deploy";
            this.btnDeploy.UseVisualStyleBackColor = true;
            this.btnDeploy.Click += new System.EventHandler(this.btnDeploy_Click);
            // 
            // chbxHostList
            // 
            this.chbxHostList.AutoSize = true;
            this.chbxHostList.Location = new System.Drawing.Point(39, 35);
            this.chbxHostList.Name = "chbxHostList";
            this.chbxHostList.Size = new System.Drawing.Size(98, 17);
            this.chbxHostList.TabIndex = 10;
            this.chbxHostList.Text = "Load From File:";
            this.ttLoadFromFile.SetToolTip(this.chbxHostList, "File CSV Format; eg. 10.7.10.22,root,password");
            this.chbxHostList.UseVisualStyleBackColor = true;
            this.chbxHostList.CheckedChanged += new System.EventHandler(this.chbxHostList_CheckedChanged);
            // 
            // tbLoadFromFile
            // 
            this.tbLoadFromFile.Enabled = false;
            this.tbLoadFromFile.Location = new System.Drawing.Point(134, 35);
            this.tbLoadFromFile.Name = "tbLoadFromFile";
            this.tbLoadFromFile.Size = new System.Drawing.Size(227, 20);
            this.tbLoadFromFile.TabIndex = 11;
            this.ttLoadFromFile.SetToolTip(this.tbLoadFromFile, "A list of hosts which you would like to deploy too. Each host is seperated by a n" +
        "ewline.");
            // 
            // btnBrowseLFF
            // 
            this.btnBrowseLFF.Enabled = false;
            this.btnBrowseLFF.Location = new System.Drawing.Point(367, 35);
            this.btnBrowseLFF.Name = "btnBrowseLFF";
            this.btnBrowseLFF.Size = new System.Drawing.Size(56, 23);
            this.btnBrowseLFF.TabIndex = 12;
            this.btnBrowseLFF.Text = "Browse";
            this.btnBrowseLFF.UseVisualStyleBackColor = true;
            this.btnBrowseLFF.Click += new System.EventHandler(this.btnBrowseLFF_Click);
            // 
            // ttLoadFromFile
            // 
            this.ttLoadFromFile.IsBalloon = true;
            this.ttLoadFromFile.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttLoadFromFile.ToolTipTitle = "Information:";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(144, 12);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(32, 13);
            this.lblUser.TabIndex = 13;
            this.lblUser.Text = "User:";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(173, 9);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(89, 20);
            this.tbUser.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(282, 12);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 15;
            this.lblPassword.Text = "Password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(344, 9);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(115, 20);
            this.tbPassword.TabIndex = 3;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // tbDest
            // 
            this.tbDest.Enabled = false;
            this.tbDest.Location = new System.Drawing.Point(118, 124);
            this.tbDest.Name = "tbDest";
            this.tbDest.Size = new System.Drawing.Size(243, 20);
            this.tbDest.TabIndex = 6;
            this.ttArchive.SetToolTip(this.tbDest, "Destination Directory and File Name ");
            // 
            // lblCopyArchiveTo
            // 
            this.lblCopyArchiveTo.AutoSize = true;
            this.lblCopyArchiveTo.Enabled = false;
            this.lblCopyArchiveTo.Location = new System.Drawing.Point(23, 123);
            this.lblCopyArchiveTo.Name = "lblCopyArchiveTo";
            this.lblCopyArchiveTo.Size = new System.Drawing.Size(89, 13);
            this.lblCopyArchiveTo.TabIndex = 17;
            this.lblCopyArchiveTo.Text = "Copy Archive To:";
            this.ttCopyTo.SetToolTip(this.lblCopyArchiveTo, "Ensure you add the trailing backslash");
            // 
            // chbUnzip
            // 
            this.chbUnzip.AutoSize = true;
            this.chbUnzip.Enabled = false;
            this.chbUnzip.Location = new System.Drawing.Point(368, 126);
            this.chbUnzip.Name = "chbUnzip";
            this.chbUnzip.Size = new System.Drawing.Size(53, 17);
            this.chbUnzip.TabIndex = 7;
            this.chbUnzip.Text = "Unzip";
            this.ttUnTar.SetToolTip(this.chbUnzip, "Assume you are sending a single bash script. However if you would like to send a " +
        "whole package, tick unzip to have it uncompress on the host.");
            this.chbUnzip.UseVisualStyleBackColor = true;
            // 
            // ttUnTar
            // 
            this.ttUnTar.IsBalloon = true;
            this.ttUnTar.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttUnTar.ToolTipTitle = "Information:";
            // 
            // chbScript
            // 
            this.chbScript.AutoSize = true;
            this.chbScript.Enabled = false;
            this.chbScript.Location = new System.Drawing.Point(419, 126);
            this.chbScript.Name = "chbScript";
            this.chbScript.Size = new System.Drawing.Size(53, 17);
            this.chbScript.TabIndex = 8;
            this.chbScript.Text = "Script";
            this.ttScript.SetToolTip(this.chbScript, "If a Script instead of Command, this will make the script executable on the host" +
        ".");
            this.chbScript.UseVisualStyleBackColor = true;
            // 
            // ttScript
            // 
            this.ttScript.IsBalloon = true;
            this.ttScript.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttScript.ToolTipTitle = "Information:";
            // 
            // ttArchive
            // 
            this.ttArchive.IsBalloon = true;
            this.ttArchive.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttArchive.ToolTipTitle = "Information:";
            // 
            // ttCommand
            // 
            this.ttCommand.IsBalloon = true;
            this.ttCommand.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttCommand.ToolTipTitle = "Information:";
            // 
            // chkIncludeArchive
            // 
            this.chkIncludeArchive.AutoSize = true;
            this.chkIncludeArchive.Location = new System.Drawing.Point(12, 74);
            this.chkIncludeArchive.Name = "chkIncludeArchive";
            this.chkIncludeArchive.Size = new System.Drawing.Size(116, 17);
            this.chkIncludeArchive.TabIndex = 20;
            this.chkIncludeArchive.Text = "Use Archive/Script";
            this.chkIncludeArchive.UseVisualStyleBackColor = true;
            this.chkIncludeArchive.CheckedChanged += new System.EventHandler(this.chkIncludeArchive_CheckedChanged);
            // 
            // ttCopyTo
            // 
            this.ttCopyTo.IsBalloon = true;
            this.ttCopyTo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttCopyTo.ToolTipTitle = "Information:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 479);
            this.Controls.Add(this.chkIncludeArchive);
            this.Controls.Add(this.chbScript);
            this.Controls.Add(this.chbUnzip);
            this.Controls.Add(this.lblCopyArchiveTo);
            this.Controls.Add(this.tbDest);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.btnBrowseLFF);
            this.Controls.Add(this.tbLoadFromFile);
            this.Controls.Add(this.chbxHostList);
            this.Controls.Add(this.btnDeploy);
            this.Controls.Add(this.tbFileToRun);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbSrc);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblArchive);
            this.Controls.Add(this.tbHost);
            this.Controls.Add(this.lblHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Push2Linux";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.Label lblArchive;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox tbSrc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbFileToRun;
        private System.Windows.Forms.Button btnDeploy;
        private System.Windows.Forms.CheckBox chbxHostList;
        private System.Windows.Forms.TextBox tbLoadFromFile;
        private System.Windows.Forms.Button btnBrowseLFF;
        private System.Windows.Forms.ToolTip ttLoadFromFile;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbDest;
        private System.Windows.Forms.Label lblCopyArchiveTo;
        private System.Windows.Forms.ToolTip ttUnTar;
        private System.Windows.Forms.CheckBox chbUnzip;
        private System.Windows.Forms.CheckBox chbScript;
        private System.Windows.Forms.ToolTip ttScript;
        private System.Windows.Forms.ToolTip ttArchive;
        private System.Windows.Forms.ToolTip ttCommand;
        private System.Windows.Forms.CheckBox chkIncludeArchive;
        private System.Windows.Forms.ToolTip ttCopyTo;


    }
}
