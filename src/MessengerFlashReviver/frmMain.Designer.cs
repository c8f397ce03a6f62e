namespace MessengerFlashReviver
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInstr = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnAdvanced = new MessengerFlashReviver.MenuButton();
            this.btnHelp = new System.Windows.Forms.Button();
            this.mnuAdvanced = new System.Windows.Forms.ContextMenu();
            this.mnuRestart = new System.Windows.Forms.MenuItem();
            this.mnuBackupFile = new System.Windows.Forms.MenuItem();
            this.mnuShowLog = new System.Windows.Forms.MenuItem();
            this.mnuLanguage = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // lblInstr
            // 
            this.lblInstr.Location = new System.Drawing.Point(12, 9);
            this.lblInstr.Size = new System.Drawing.Size(436, 32);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(12, 50);
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(12, 68);
            this.txtLocation.Size = new System.Drawing.Size(336, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(354, 66);
            this.btnBrowse.Size = new System.Drawing.Size(94, 23);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 104);
            this.btnStart.Size = new System.Drawing.Size(94, 23);
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(112, 104);
            this.btnAdvanced.Menu = this.mnuAdvanced;
            this.btnAdvanced.Size = new System.Drawing.Size(120, 23);
            this.btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(354, 104);
            this.btnHelp.Size = new System.Drawing.Size(94, 23);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuRestart,
            this.mnuBackupFile,
            this.mnuShowLog,
            this.mnuLanguage});
            this.mnuRestart.Click += new System.EventHandler(this.mnuRestart_Click);
            this.mnuBackupFile.Click += new System.EventHandler(this.mnuBackupFile_Click);
            this.mnuShowLog.Click += new System.EventHandler(this.mnuShowLog_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 139);
            this.Controls.Add(this.lblInstr);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInstr;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnStart;
        private MessengerFlashReviver.MenuButton btnAdvanced;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ContextMenu mnuAdvanced;
        private System.Windows.Forms.MenuItem mnuRestart;
        private System.Windows.Forms.MenuItem mnuBackupFile;
        private System.Windows.Forms.MenuItem mnuShowLog;
        private System.Windows.Forms.MenuItem mnuLanguage;
    }
}
