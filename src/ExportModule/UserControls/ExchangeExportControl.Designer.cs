namespace ExportModule.UserControls
{
    partial class ExchangeExportControl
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
		this.sysGrpBxAdmin = new GalneVan.Tools.SysGroupBox.SysGroupBox();
		this.txtExportToExchangeCSVFile = new GalneVan.Tools.SysTextBox.SysTextBox();
		this.lbl_MailboxExplanation = new System.Windows.Forms.Label();
		this.btnCsvBrowse = new System.Windows.Forms.Button();
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.rdoBtnCsv = new System.Windows.Forms.RadioButton();
		this.rdoBtnMailbox = new System.Windows.Forms.RadioButton();
		this.sysGrpBxAdmin.SuspendLayout();
		this.SuspendLayout();
		// 
		// sysGrpBxAdmin
		// 
		this.sysGrpBxAdmin.BackColor = System.Drawing.Color.Transparent;
		this.sysGrpBxAdmin.Controls.Add(this.txtExportToExchangeCSVFile);
		this.sysGrpBxAdmin.Controls.Add(this.lbl_MailboxExplanation);
		this.sysGrpBxAdmin.Controls.Add(this.btnCsvBrowse);
		this.sysGrpBxAdmin.Controls.Add(this.linkLabel1);
		this.sysGrpBxAdmin.Controls.Add(this.rdoBtnCsv);
		this.sysGrpBxAdmin.Controls.Add(this.rdoBtnMailbox);
		this.sysGrpBxAdmin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.sysGrpBxAdmin.ForeColor = System.Drawing.Color.MidnightBlue;
		this.sysGrpBxAdmin.GroupBoxBorderColor = System.Drawing.Color.Empty;
		this.sysGrpBxAdmin.Location = new System.Drawing.Point(3, 3);
		this.sysGrpBxAdmin.Name = "sysGrpBxAdmin";
		this.sysGrpBxAdmin.Size = new System.Drawing.Size(426, 123);
		this.sysGrpBxAdmin.TabIndex = 3;
		this.sysGrpBxAdmin.TabStop = false;
		this.sysGrpBxAdmin.Text = "Export Exchange Option";
		// 
		// txtExportToExchangeCSVFile
		// 
		this.txtExportToExchangeCSVFile.CueText = null;
		this.txtExportToExchangeCSVFile.Enabled = false;
		this.txtExportToExchangeCSVFile.Location = new System.Drawing.Point(12, 88);
		this.txtExportToExchangeCSVFile.Name = "txtExportToExchangeCSVFile";
		this.txtExportToExchangeCSVFile.Size = new System.Drawing.Size(222, 21);
		this.txtExportToExchangeCSVFile.TabIndex = 7;
		// 
		// lbl_MailboxExplanation
		// 
		this.lbl_MailboxExplanation.AutoSize = true;
		this.lbl_MailboxExplanation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lbl_MailboxExplanation.ForeColor = System.Drawing.Color.SteelBlue;
		this.lbl_MailboxExplanation.Location = new System.Drawing.Point(35, 41);
		this.lbl_MailboxExplanation.Name = "lbl_MailboxExplanation";
		this.lbl_MailboxExplanation.Size = new System.Drawing.Size(248, 13);
		this.lbl_MailboxExplanation.TabIndex = 6;
		this.lbl_MailboxExplanation.Text = "(Enter Mailbox/O365 Account name on next page)";
		// 
		// btnCsvBrowse
		// 
		this.btnCsvBrowse.Enabled = false;
		this.btnCsvBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btnCsvBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.btnCsvBrowse.Location = new System.Drawing.Point(302, 86);
		this.btnCsvBrowse.Name = "btnCsvBrowse";
		this.btnCsvBrowse.Size = new System.Drawing.Size(114, 23);
		this.btnCsvBrowse.TabIndex = 5;
		this.btnCsvBrowse.Text = "Browse";
		this.btnCsvBrowse.UseVisualStyleBackColor = true;
		this.btnCsvBrowse.Click += new System.EventHandler(this.btnCsvBrowse_Click);
		// 
		// linkLabel1
		// 
		this.linkLabel1.AutoSize = true;
		this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.linkLabel1.LinkColor = System.Drawing.Color.SteelBlue;
		this.linkLabel1.Location = new System.Drawing.Point(299, 60);
		this.linkLabel1.Name = "linkLabel1";
		this.linkLabel1.Size = new System.Drawing.Size(63, 13);
		this.linkLabel1.TabIndex = 3;
		this.linkLabel1.TabStop = true;
		this.linkLabel1.Text = "Sample CSV";
		this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
		// 
		// rdoBtnCsv
		// 
		this.rdoBtnCsv.AutoSize = true;
		this.rdoBtnCsv.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.rdoBtnCsv.Location = new System.Drawing.Point(12, 58);
		this.rdoBtnCsv.Name = "rdoBtnCsv";
		this.rdoBtnCsv.Size = new System.Drawing.Size(280, 17);
		this.rdoBtnCsv.TabIndex = 2;
		this.rdoBtnCsv.Text = "Provide destination Mailbox/O365 Accounts from CSV";
		this.rdoBtnCsv.UseVisualStyleBackColor = true;
		this.rdoBtnCsv.Click += new System.EventHandler(this.rdoBtnCsv_Click);
		// 
		// rdoBtnMailbox
		// 
		this.rdoBtnMailbox.AutoSize = true;
		this.rdoBtnMailbox.Checked = true;
		this.rdoBtnMailbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.rdoBtnMailbox.Location = new System.Drawing.Point(12, 22);
		this.rdoBtnMailbox.Name = "rdoBtnMailbox";
		this.rdoBtnMailbox.Size = new System.Drawing.Size(147, 17);
		this.rdoBtnMailbox.TabIndex = 0;
		this.rdoBtnMailbox.TabStop = true;
		this.rdoBtnMailbox.Text = "Enter Destination Mailbox";
		this.rdoBtnMailbox.UseVisualStyleBackColor = true;
		this.rdoBtnMailbox.Click += new System.EventHandler(this.rdoBtnCsv_Click);
		// 
		// ExchangeExportControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Transparent;
		this.Controls.Add(this.sysGrpBxAdmin);
		this.Name = "ExchangeExportControl";
		this.Size = new System.Drawing.Size(429, 134);
		this.Validated += new System.EventHandler(this.ExchangeExportControl_Validated);
		this.sysGrpBxAdmin.ResumeLayout(false);
		this.sysGrpBxAdmin.PerformLayout();
		this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpBxAdmin;
        private System.Windows.Forms.LinkLabel linkLabel1;
        internal System.Windows.Forms.RadioButton rdoBtnCsv;
        internal System.Windows.Forms.RadioButton rdoBtnMailbox;
        private System.Windows.Forms.Label lbl_MailboxExplanation;
        internal GalneVan.Tools.SysTextBox.SysTextBox txtExportToExchangeCSVFile;
        internal System.Windows.Forms.Button btnCsvBrowse;

    }
}
