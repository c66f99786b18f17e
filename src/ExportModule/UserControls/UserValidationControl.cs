/*
 * Checks one typed destination mailbox against the admin credentials chosen by export type. Both
 * the Leave handler and the Enter-key handler run ValidateMailbox. It writes
 * GeneralSettings.m_bIsMailboxNameInvalid and m_strSamAccountName, sets the status picture and
 * shows or hides the red message label.
 */
using System;
using System.Windows.Forms;
using Logger;
using TORTEZA.ADExchangeManager;
using TORTEZA.Writer.SysWriterCommon;
using ExportModule.Properties;
using static ExportModule.Settings;

namespace ExportModule.UserControls
{
    /// <summary>
    /// Destination mailbox of an export to Exchange or Office 365 made without a folder tree.
    /// Leaving the box, or pressing Enter in it, checks the mailbox with the admin credentials that
    /// the advanced settings put in GeneralSettings; an empty box is not valid.
    /// </summary>
    public class UserValidationControl : UserControl
    {
        private const string CLASS_NAME = "UserValidationControl";
        public static ExceptionLogger m_objLogFile = new ExceptionLogger(CLASS_NAME);

        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpMailbox;
        private GalneVan.Tools.SysLabel.SysLabel sysLblMailbox;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtMailbox;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysValidationPicBx;
        internal GalneVan.Tools.SysLabel.SysLabel sysLblInvalidMailbox;

        public UserValidationControl()
        {
            InitializeComponent();
        }

        private void sysTxtMailbox_Leave(object sender, EventArgs e)
        {
            ValidateMailbox();
        }

        private void sysTxtMailbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives in KeyPress as a carriage return.
            if (e.KeyChar == '\r')
            {
                ValidateMailbox();
            }
        }

        /// <summary>
        /// Office 365 checks with the impersonation admin, Exchange with the Live Exchange admin.
        /// The result is what Export reads: m_bIsMailboxNameInvalid, and the SAM account name, the
        /// part of a valid address before the @.
        /// </summary>
        private void ValidateMailbox()
        {
            bool bValid = false;
            try
            {
                ExchangeUserCredentials objCredentials = ExportOptionView.ExpAs == ExportAs.Office365 ? GeneralSettings.m_objO365UserCredentials : GeneralSettings.m_objExchangeUserCredentials;
                // Without admin credentials the lookup is skipped and the mailbox stays invalid.
                if (objCredentials != null && objCredentials.UserAdmin != null)
                {
                    // An exception from the lookup is logged below and leaves the mailbox invalid.
                    bValid = new ADOperations().ValidateOffice365EmailID(sysTxtMailbox.Text, objCredentials.UserAdmin.UserName, objCredentials.UserAdmin.Password, GeneralSettings.m_boolSearchInSubdomain);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ValidateMailbox", ex);
            }
            GeneralSettings.m_bIsMailboxNameInvalid = !bValid;
            GeneralSettings.m_strSamAccountName = bValid ? sysTxtMailbox.Text.Split('@')[0] : "";
            sysValidationPicBx.Image = bValid ? Resources.valid : Resources.Invalid;
            // The label shows exactly when the check failed, including the case with no
            // credentials.
            sysLblInvalidMailbox.Visible = !bValid;
        }

        private void InitializeComponent()
        {
            this.sysGrpMailbox = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysLblMailbox = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysTxtMailbox = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysValidationPicBx = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysLblInvalidMailbox = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysGrpMailbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysValidationPicBx)).BeginInit();
            this.SuspendLayout();
            // 
            // sysGrpMailbox
            // 
            this.sysGrpMailbox.Controls.Add(this.sysLblMailbox);
            this.sysGrpMailbox.Controls.Add(this.sysTxtMailbox);
            this.sysGrpMailbox.Controls.Add(this.sysValidationPicBx);
            this.sysGrpMailbox.Controls.Add(this.sysLblInvalidMailbox);
            this.sysGrpMailbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpMailbox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGrpMailbox.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpMailbox.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpMailbox.Name = "sysGrpMailbox";
            this.sysGrpMailbox.TabIndex = 0;
            this.sysGrpMailbox.TabStop = false;
            this.sysGrpMailbox.Text = "Destination";
            // 
            // sysLblMailbox
            // 
            this.sysLblMailbox.AutoSize = true;
            this.sysLblMailbox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblMailbox.Location = new System.Drawing.Point(18, 30);
            this.sysLblMailbox.Movable = false;
            this.sysLblMailbox.Name = "sysLblMailbox";
            this.sysLblMailbox.Text = "Destination Mailbox :";
            // 
            // sysTxtMailbox
            // 
            this.sysTxtMailbox.CueText = "user@YourDomain.com";
            this.sysTxtMailbox.Location = new System.Drawing.Point(140, 27);
            this.sysTxtMailbox.Name = "sysTxtMailbox";
            this.sysTxtMailbox.Size = new System.Drawing.Size(250, 22);
            this.sysTxtMailbox.TabIndex = 0;
            this.sysTxtMailbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtMailbox_KeyPress);
            this.sysTxtMailbox.Leave += new System.EventHandler(this.sysTxtMailbox_Leave);
            // 
            // sysValidationPicBx
            // 
            this.sysValidationPicBx.Location = new System.Drawing.Point(400, 29);
            this.sysValidationPicBx.Name = "sysValidationPicBx";
            this.sysValidationPicBx.Size = new System.Drawing.Size(16, 16);
            this.sysValidationPicBx.TabStop = false;
            // 
            // sysLblInvalidMailbox
            // 
            this.sysLblInvalidMailbox.AutoSize = true;
            this.sysLblInvalidMailbox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblInvalidMailbox.ForeColor = System.Drawing.Color.Red;
            this.sysLblInvalidMailbox.Location = new System.Drawing.Point(140, 55);
            this.sysLblInvalidMailbox.Movable = false;
            this.sysLblInvalidMailbox.Name = "sysLblInvalidMailbox";
            this.sysLblInvalidMailbox.Text = Settings.Message.m_strMailboxNameNotValid;
            this.sysLblInvalidMailbox.Visible = false;
            // 
            // UserValidationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysGrpMailbox);
            this.Name = CLASS_NAME;
            this.Size = new System.Drawing.Size(460, 86);
            this.sysGrpMailbox.ResumeLayout(false);
            this.sysGrpMailbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysValidationPicBx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
