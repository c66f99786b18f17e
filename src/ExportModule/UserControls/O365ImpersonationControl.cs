/*
 * Shows an Office 365 impersonation option built from an XML node: a checkbox whose text, font,
 * colors and initial state come from the node's attributes, plus admin email and password boxes
 * whose labels come from its child nodes. The constructor applies the XML and prefills saved
 * credentials when impersonation is on. A finally block then runs the checked-changed handler so
 * that the shared impersonation flag and the enabled state of the text boxes match the checkbox.
 * Validation runs on Enter in either box or when focus leaves the password box, and writes its
 * result to Settings.GeneralSettings and the picture box.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Logger;
using GalneVan.Tools.SysLabel;
using GalneVan.Tools.SysTextBox;
using System.Drawing;
using TORTEZA.Writer.SysWriterCommon;
using static ExportModule.Settings;
using TORTEZA.ADExchangeManager;
using ExportModule.Properties;

namespace ExportModule.UserControls
{
    /// <summary>
    /// The logger field is static, so constructing a second control replaces the logger used by the
    /// first.
    /// </summary>
    public class O365ImpersonationControl : UserControl
    {
        #region Private member variables
        private const string CLASS_NAME = "O365ImpersonationControl";
        /// <summary>
        /// The node passed to the constructor, read only while the constructor applies it.
        /// </summary>
        private XmlNode objXmlNode;
        public static ExceptionLogger m_objLogFile;
        /// <summary>
        /// Scratch value reused for each color parsed from the XML.
        /// </summary>
        private Color objColor;
        private XmlDocument m_xmlDoc;
        private XmlNodeList f_nodeList;
        /// <summary>
        /// Only the first three parts are used, so "240,240,240" gives R=240, G=240, B=240; fewer
        /// than three parts throws and the empty catch skips the remaining setup.
        /// </summary>
        private string[] f_colorCode;

        /// <summary>
        /// Last result of ValidateOffice365EmailID, which is also copied to
        /// Settings.GeneralSettings.m_bIsvalidAdminCredentials.
        /// </summary>
        private bool m_bIsValidAdminCredentials;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor & Event handlers

        /// <summary>
        /// Constructor of the control class
        /// </summary>
        public O365ImpersonationControl(XmlNode p_xml)
        {
            m_objLogFile = new ExceptionLogger(CLASS_NAME);
            objXmlNode = p_xml;
            // Runs before the try block because every step in the try sets properties on controls
            // created here.
            InitializeComponent();
            try
            {
                // Back color takes either "R,G,B" decimal components, such as "240,240,240", or a
                // known color name. Any parse error or missing attribute jumps to the empty catch
                // and skips the rest of the setup, but not the checked-changed sync in finally.
                if (objXmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Contains(","))
                {
                    f_colorCode = objXmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Split(',');
                    // Int32.Parse throws on non-numeric parts, and FromArgb throws on components
                    // outside 0 to 255.
                    objColor = Color.FromArgb(Int32.Parse(f_colorCode[0]), Int32.Parse(f_colorCode[1]), Int32.Parse(f_colorCode[2]));
                }
                else
                {
                    // Color.FromName does not throw for an unknown name, so a misspelled color
                    // gives a non-known color instead of reaching the catch.
                    objColor = Color.FromName(objXmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString());
                }

                sysGrpO365Impersonation.BackColor = objColor;
                sysChkUseImpersonation.Text = objXmlNode.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
                // Replaces the designer font. Only the family comes from the XML, while the size
                // and bold style are fixed.
                sysChkUseImpersonation.Font = new System.Drawing.Font(
                                                                        objXmlNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(),
                                                                        8.25F,
                                                                        FontStyle.Bold
                                                                        );
                objColor = System.Drawing.Color.FromName(objXmlNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                sysChkUseImpersonation.ForeColor = objColor;
                // Boolean.Parse accepts only "true" or "false", ignoring case. The handler is
                // already wired, so a change here fires CheckedChanged at once.
                sysChkUseImpersonation.Checked = Boolean.Parse(objXmlNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());

                if (objXmlNode.HasChildNodes)
                {
                    foreach (XmlNode objNode in objXmlNode.ChildNodes)
                    {
                        // A name containing "Admin Email" sets the email label and any other child
                        // sets the password label, so with several such children the last one
                        // wins. A child without a name attribute throws and skips the credential
                        // prefill.
                        if (objNode.Attributes[XMLDoc.m_strAttribName].Value.Contains("Admin Email"))
                        {
                            sysLblAdminName.Text = objNode.Attributes[XMLDoc.m_strAttribName].Value;
                            objColor = System.Drawing.Color.FromName(objNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            sysLblAdminName.ForeColor = objColor;
                        }
                        else
                        {
                            sysLblAdminPass.Text = objNode.Attributes[XMLDoc.m_strAttribName].Value;
                            objColor = System.Drawing.Color.FromName(objNode.Attributes[XMLDoc.m_strAttribForeColor].Value.ToString());
                            sysLblAdminPass.ForeColor = objColor;
                        }
                    }
                }

                // Saved credentials are copied in only when impersonation starts checked and both
                // the credentials object and its admin entry exist.
                if (Settings.GeneralSettings.m_objO365UserCredentials != null
                      && Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin != null
                      && (sysChkUseImpersonation.Checked == true))
                {
                    sysTxtAdminName.Text = Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin.UserName;
                    sysTxtAdminPass.Text = Settings.GeneralSettings.m_objO365UserCredentials.UserAdmin.Password;
                }
            }
            catch (Exception)
            { }
            finally
            {
                // Runs even after a parse failure, so the shared flag and text box state always
                // follow whatever Checked ended up as.
                sysChkUseImpersonation_CheckedChanged(sysChkUseImpersonation, new EventArgs());
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Event handler for sysChkUseImpersonation checked is changed. 
        /// </summary>
        /// <param name="sender">sender of the event.</param>
        /// <param name="e">EventArgs.</param>
        private void sysChkUseImpersonation_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the process-wide impersonation flag that other code reads through
            // Settings.GeneralSettings.
            if (sysChkUseImpersonation.Checked == true)
            {
                Settings.GeneralSettings.m_UseImpersonationO365 = true;
                sysTxtAdminName.Enabled = true;
                sysTxtAdminPass.Enabled = true;
            }
            else
            {
                Settings.GeneralSettings.m_UseImpersonationO365 = false;
                sysTxtAdminName.Enabled = false;
                sysTxtAdminPass.Enabled = false;
            }
        }

        /// <summary> 
        /// Validates the admin credentials when Enter is pressed in the password box.
        /// </summary>
        private void sysTxtAdminPass_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key character. An empty password does nothing and leaves the
            // previous result in place.
            if ((e.KeyChar == '\r') && (sysTxtAdminPass.Text != string.Empty))
            {
                ADOperations adOperations = new ADOperations();
                ExchangeUserCredentials objExchangeUserCredentials = new ExchangeUserCredentials();

                try
                {
                    if (sysTxtAdminName.Text != string.Empty)
                    {
                        sysLblPlzwait.Visible = true;
                        // Validation blocks the UI thread, so the wait label is painted before the
                        // call starts.
                        this.Refresh();
                        sysValidationPicBx.Visible = false;
                        objExchangeUserCredentials.UserAdmin = new Credentials(sysTxtAdminName.Text, sysTxtAdminPass.Text);
                        // The email text is passed both as the address to check and, through the
                        // new Credentials, as the user name.
                        m_bIsValidAdminCredentials = adOperations.ValidateOffice365EmailID(sysTxtAdminName.Text,
                                                                                           objExchangeUserCredentials.UserAdmin.UserName,
                                                                                           objExchangeUserCredentials.UserAdmin.Password, false);
                        sysLblPlzwait.Visible = false;
                        sysValidationPicBx.Visible = true;
                        if (m_bIsValidAdminCredentials)
                        {
                            sysValidationPicBx.Image = Resources.valid;
                            Settings.GeneralSettings.m_bIsvalidAdminCredentials = true;
                        }
                        else
                        {
                            sysValidationPicBx.Image = Resources.Invalid;
                            e.KeyChar = '\n';
                            Settings.GeneralSettings.m_bIsvalidAdminCredentials = false;
                        }
                    }
                    else
                    {
                        sysLblPlzwait.Visible = false;
                        sysValidationPicBx.Visible = true;
                        sysValidationPicBx.Image = Resources.Invalid;
                        Settings.GeneralSettings.m_bIsvalidAdminCredentials = false;
                    }
                }
                catch (Exception)
                {
                    // Any exception from validation counts as invalid credentials and hides the
                    // wait label again.
                    sysValidationPicBx.Image = Resources.Invalid;
                    sysValidationPicBx.Visible = true;
                    sysLblPlzwait.Visible = false;
                    Settings.GeneralSettings.m_bIsvalidAdminCredentials = false;
                }
            }
        }

        private void sysTxtAdminPass_MouseLeave(object sender, EventArgs e)
        {
        }

        private void sysTxtAdminPass_Leave(object sender, EventArgs e)
        {
            // Leaving the password box triggers the same validation through a synthetic Enter
            // press, so it still does nothing when the password is empty.
            sysTxtAdminPass_KeyPress(sender, new KeyPressEventArgs('\r'));
        }

        private void sysTxtAdminName_TextChanged(object sender, EventArgs e)
        {
            // An edited email has not been checked, so an earlier result no longer holds.
            Settings.GeneralSettings.m_bIsvalidAdminCredentials = false;
            // Hides the old valid or invalid icon until the next validation finishes.
            sysValidationPicBx.Visible = false;
        }

        private void sysTxtAdminName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The email must be non-empty here, and the password check still applies in the called
            // handler.
            if ((e.KeyChar == '\r') && (sysTxtAdminName.Text != string.Empty))
            {
                // Passes the email box as the sender. The called handler ignores the sender and
                // reads both boxes directly.
                sysTxtAdminPass_KeyPress(sysTxtAdminName, new KeyPressEventArgs('\r'));
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose and not during finalization.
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
            this.sysGrpO365Impersonation = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysValidationPicBx = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysLblPlzwait = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblAdminPass = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblAdminName = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysTxtAdminPass = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysTxtAdminName = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysChkUseImpersonation = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysGrpO365Impersonation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysValidationPicBx)).BeginInit();
            this.SuspendLayout();
            // 
            // sysGrpO365Impersonation
            // 
            this.sysGrpO365Impersonation.Controls.Add(this.sysValidationPicBx);
            this.sysGrpO365Impersonation.Controls.Add(this.sysLblPlzwait);
            this.sysGrpO365Impersonation.Controls.Add(this.sysLblAdminPass);
            this.sysGrpO365Impersonation.Controls.Add(this.sysLblAdminName);
            this.sysGrpO365Impersonation.Controls.Add(this.sysTxtAdminPass);
            this.sysGrpO365Impersonation.Controls.Add(this.sysTxtAdminName);
            this.sysGrpO365Impersonation.Controls.Add(this.sysChkUseImpersonation);
            this.sysGrpO365Impersonation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpO365Impersonation.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpO365Impersonation.Location = new System.Drawing.Point(0, 0);
            this.sysGrpO365Impersonation.Name = "sysGrpO365Impersonation";
            this.sysGrpO365Impersonation.Size = new System.Drawing.Size(712, 100);
            this.sysGrpO365Impersonation.TabIndex = 1;
            this.sysGrpO365Impersonation.TabStop = false;
            this.sysGrpO365Impersonation.Text = "                                   ";
            // 
            // sysValidationPicBx
            // 
            this.sysValidationPicBx.Location = new System.Drawing.Point(587, 27);
            this.sysValidationPicBx.Name = "sysValidationPicBx";
            this.sysValidationPicBx.Size = new System.Drawing.Size(28, 20);
            this.sysValidationPicBx.TabIndex = 5;
            this.sysValidationPicBx.TabStop = false;
            this.sysValidationPicBx.Visible = false;
            // 
            // sysLblPlzwait
            // 
            this.sysLblPlzwait.AutoSize = true;
            this.sysLblPlzwait.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblPlzwait.ForeColor = System.Drawing.Color.Crimson;
            this.sysLblPlzwait.Location = new System.Drawing.Point(564, 30);
            this.sysLblPlzwait.Movable = false;
            this.sysLblPlzwait.Name = "sysLblPlzwait";
            this.sysLblPlzwait.Size = new System.Drawing.Size(124, 13);
            this.sysLblPlzwait.TabIndex = 6;
            this.sysLblPlzwait.Text = "Validating, please wait";
            this.sysLblPlzwait.Visible = false;
            // 
            // sysLblAdminPass
            // 
            this.sysLblAdminPass.AutoSize = true;
            this.sysLblAdminPass.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblAdminPass.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysLblAdminPass.Location = new System.Drawing.Point(70, 64);
            this.sysLblAdminPass.Movable = false;
            this.sysLblAdminPass.Name = "sysLblAdminPass";
            this.sysLblAdminPass.Size = new System.Drawing.Size(98, 13);
            this.sysLblAdminPass.TabIndex = 2;
            this.sysLblAdminPass.Text = "Admin Password :";
            // 
            // sysLblAdminName
            // 
            this.sysLblAdminName.AutoSize = true;
            this.sysLblAdminName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblAdminName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysLblAdminName.Location = new System.Drawing.Point(78, 31);
            this.sysLblAdminName.Movable = false;
            this.sysLblAdminName.Name = "sysLblAdminName";
            this.sysLblAdminName.Size = new System.Drawing.Size(90, 13);
            this.sysLblAdminName.TabIndex = 1;
            this.sysLblAdminName.Text = "Admin Email ID :";
            // 
            // sysTxtAdminPass
            // 
            this.sysTxtAdminPass.Location = new System.Drawing.Point(228, 61);
            this.sysTxtAdminPass.Name = "sysTxtAdminPass";
            this.sysTxtAdminPass.PasswordChar = '*';
            this.sysTxtAdminPass.Size = new System.Drawing.Size(329, 20);
            this.sysTxtAdminPass.TabIndex = 4;
            this.sysTxtAdminPass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtAdminPass_KeyPress);
            this.sysTxtAdminPass.MouseLeave += new System.EventHandler(this.sysTxtAdminPass_MouseLeave);
            this.sysTxtAdminPass.Leave += new System.EventHandler(this.sysTxtAdminPass_Leave);
            // 
            // sysTxtAdminName
            // 
            this.sysTxtAdminName.Location = new System.Drawing.Point(228, 28);
            this.sysTxtAdminName.Name = "sysTxtAdminName";
            this.sysTxtAdminName.Size = new System.Drawing.Size(329, 20);
            this.sysTxtAdminName.TabIndex = 3;
            this.sysTxtAdminName.TextChanged += new System.EventHandler(this.sysTxtAdminName_TextChanged);
            this.sysTxtAdminName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtAdminName_KeyPress);
            // 
            // sysChkUseImpersonation
            // 
            this.sysChkUseImpersonation.AutoSize = true;
            this.sysChkUseImpersonation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysChkUseImpersonation.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkUseImpersonation.Location = new System.Drawing.Point(12, 0);
            this.sysChkUseImpersonation.Name = "sysChkUseImpersonation";
            this.sysChkUseImpersonation.Size = new System.Drawing.Size(128, 17);
            this.sysChkUseImpersonation.TabIndex = 0;
            this.sysChkUseImpersonation.Text = "User Impersonation";
            this.sysChkUseImpersonation.UseVisualStyleBackColor = true;
            this.sysChkUseImpersonation.CheckedChanged += new System.EventHandler(this.sysChkUseImpersonation_CheckedChanged);
            // 
            // O365ImpersonationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sysGrpO365Impersonation);
            this.Name = CLASS_NAME;
            this.Size = new System.Drawing.Size(712, 100);
            this.sysGrpO365Impersonation.ResumeLayout(false);
            this.sysGrpO365Impersonation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysValidationPicBx)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Member Variables for Controls
        /// <summary>
        /// Group Box.
        /// </summary>
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpO365Impersonation;

        /// <summary>
        /// Label for sysLblAdminPass.
        /// </summary>
        private SysLabel sysLblAdminPass;

        /// <summary>
        /// Label for sysLblAdminName.
        /// </summary>
        private SysLabel sysLblAdminName;

        /// <summary>
        /// TextBox for sysTxtAdminName.
        /// </summary>
        public SysTextBox sysTxtAdminName;

        /// <summary>
        /// TextBox for sysTxtAdminPass.
        /// </summary>
        public SysTextBox sysTxtAdminPass;

        /// <summary>
        /// CheckBox for sysChkUseImpersonation.
        /// </summary>
        public GalneVan.Tools.SysCheckBox.SysCheckBox sysChkUseImpersonation;
        /// <summary>
        /// Holds the valid or invalid image. It starts hidden and becomes visible after each
        /// validation attempt.
        /// </summary>
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysValidationPicBx;

        /// <summary>
        /// Label for Validating please wait.
        /// </summary>
        private SysLabel sysLblPlzwait;
        #endregion
    }
}
