/*
 * A WinForms user control that gathers live Exchange settings: admin credentials, a server
 * version, and the server and directory IP addresses. The XmlNode constructor styles the labels
 * from the node's attributes and child elements, fills the version list, and copies saved
 * credentials from Settings.GeneralSettings into the text boxes. The event handlers check the IP
 * boxes against a dotted-quad pattern and write their results straight into static flags in
 * Settings.Constant and Settings.GeneralSettings. Several handlers set and clear the same
 * m_IsInvalidSettings flag, so whichever handler ran last decides its value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GalneVan.Tools.SysCheckBox;
using GalneVan.Tools.SysGroupBox;
using GalneVan.Tools.SysPanel;
using GalneVan.Tools.SysTableLayout;
using GalneVan.Tools.SysTextBox;
using GalneVan.Tools.SysLabel;
using System.Text.RegularExpressions;

namespace ExportModule.UserControls
{
    public class LiveExchange : UserControl
    {
        #region "Class Members"

        /// <summary>
        /// Name passed to the exception logger when the XmlNode constructor creates it.
        /// </summary>
        private const string CLASS_NAME = "Live Exchange Control";

        private const string m_strIP_Regx = @"^([01]?\d\d?|2[0-4]\d|25[0-5])\." + @"([01]?\d\d?|2[0-4]\d|25[0-5])\." + @"([01]?\d\d?|2[0-4]\d|25[0-5])\." + @"([01]?\d\d?|2[0-4]\d|25[0-5])$";

        /// <summary>
        /// Scratch colour that every colour parse in the constructor overwrites; only the label it
        /// is assigned to right afterwards keeps the value.
        /// </summary>
        Color objColor;

        /// <summary>
        /// Holds the "R,G,B" parts of the colour attribute that was parsed last.
        /// </summary>
        string[] f_colorCode;

        /// <summary>
        /// Result of the last regex check made by whichever Leave or checkbox handler ran most
        /// recently, so it is not tied to one particular box.
        /// </summary>
        public bool m_bisValidIP;

        /// <summary>
        /// Static, so every instance shares one logger. Each XmlNode construction replaces it, and
        /// the parameterless constructor never sets it.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose goes
        /// straight to base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysPanel.SysPanel sysExchangePanel;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTblPnlLiveExchange;
        private GalneVan.Tools.SysPanel.SysPanel sysPnlAdmin;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpBxAdmin;
        private GalneVan.Tools.SysLabel.SysLabel sysLblServerVersion;
        private GalneVan.Tools.SysLabel.SysLabel sysLblAdminName;
        private GalneVan.Tools.SysLabel.SysLabel sysLblAdminPass;
        internal System.Windows.Forms.ComboBox comBxExchangeVersion;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtBxAdminName;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtBxAdminPass;
        internal GalneVan.Tools.SysLabel.SysLabel syslblErrorServerVersion;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkUseAdminCredential;
        private GalneVan.Tools.SysPanel.SysPanel sysPnlIpAddress;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGroupBox1;
        private GalneVan.Tools.SysLabel.SysLabel sysLblInvalidIP;
        private GalneVan.Tools.SysLabel.SysLabel sysLblServerIP;
        private GalneVan.Tools.SysLabel.SysLabel sysLblActDirIP;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkBxSame;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtServerIP;
        internal GalneVan.Tools.SysTextBox.SysTextBox sysTxtActDirIP;
        private GalneVan.Tools.SysCheckBox.SysCheckBox sysChkSubdomain;
        /// <summary>
        /// Red asterisks; the constructor moves them beside the server and directory labels when
        /// those child elements are present.
        /// </summary>
        private System.Windows.Forms.Label Mandatory;
        private System.Windows.Forms.Label Mandatory_2;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Constructor initialize all controls added on LiveExchange Control
        /// </summary>
        public LiveExchange()
        {
            // Builds the controls only: no XML styling, no saved credentials and no logger.
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded constructor bind live exchange control with corresponding node values 
        /// </summary>
        /// <param name="objXmlNode">Xml node corresponding to live exchange node</param>
        public LiveExchange(XmlNode objXmlNode)
        {
            // The logger is created first so the catch block at the end of this constructor can
            // use it.
            m_objLogFile = new Logger.ExceptionLogger(CLASS_NAME);
            InitializeComponent();

            // A missing attribute (a null indexer result), a colour part that isn't an integer, a
            // bad boolean, or a failed settings-file load all land in the outer catch. That catch
            // logs the error and skips the remaining child elements, leaving the control partly
            // styled.
            try
            {
                //Set the property for use admin credentials check box
                if (objXmlNode.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                {
                    f_colorCode = objXmlNode.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                    objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]),
                                                int.Parse(f_colorCode[2]));
                }
                else
                {
                    objColor = Color.FromName(objXmlNode.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                }

                // Only the font family comes from the XML; the size is fixed at 8.25 and the style
                // is bold.
                sysChkUseAdminCredential.Font = new Font(objXmlNode.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Bold);
                sysChkUseAdminCredential.Text = objXmlNode.Attributes[Settings.XMLDoc.m_strAttribDisplayName].Value.ToString();
                // bool.Parse accepts "true" or "false" in any case; any other text throws
                // FormatException.
                sysChkUseAdminCredential.Checked = bool.Parse(objXmlNode.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString());
                // Setting Checked raises CheckedChanged only when the value changes, and the
                // checkbox starts unchecked, so a loaded false would not fire it. The explicit
                // call makes the impersonation flag and the enabled state of the admin boxes match
                // the loaded value either way.
                sysChkUseAdminCredential_CheckedChanged(sysChkUseAdminCredential, new EventArgs());

                //Set the properties of live exchange controls from given xml node
                foreach (XmlNode key in objXmlNode.ChildNodes)
                {
                    switch (key.Name)
                    {
                        case "AdminName" :
                            if (key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]),
                                                            int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblAdminName.ForeColor = objColor;
                            sysLblAdminName.Font = new Font(key.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Regular);
                            sysLblAdminName.Text = key.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString();
                            break;
                        case "AdminPassword":
                            if (key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]),
                                                            int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblAdminPass.ForeColor = objColor;
                            sysLblAdminPass.Font = new Font(key.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Regular);
                            sysLblAdminPass.Text = key.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString();
                            break;
                        case "ServerIP":
                            if (key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]),
                                                            int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblServerIP.ForeColor = objColor;
                            sysLblServerIP.Font = new Font(key.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Regular);
                            sysLblServerIP.Text = key.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString();
                            // Fixed coordinates inside the IP group box that place the asterisk
                            // next to the relabelled server IP caption.
                            Mandatory.Location = new Point(95, 40);
                            break;
                        case "ActiveDirectory":
                            if (key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]),
                                                            int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblActDirIP.ForeColor = objColor;
                            sysLblActDirIP.Font = new Font(key.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Regular);
                            sysLblActDirIP.Text = key.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString();
                            // Fixed coordinates that place the second asterisk next to the
                            // directory caption.
                            Mandatory_2.Location = new Point(138, 78);
                            break;
                        case "ServerVersion":
                            if (key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Contains(","))
                            {
                                f_colorCode = key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString().Split(',');
                                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]),
                                                            int.Parse(f_colorCode[2]));
                            }
                            else
                            {
                                objColor = Color.FromName(key.Attributes[Settings.XMLDoc.m_strAttribForeColor].Value.ToString());
                            }
                            sysLblServerVersion.ForeColor = objColor;
                            sysLblServerVersion.Font = new Font(key.Attributes[Settings.XMLDoc.m_strAttribFont].Value.ToString(), 8.25f, FontStyle.Regular);
                            sysLblServerVersion.Text = key.Attributes[Settings.XMLDoc.m_strAttribName].Value.ToString();

                            // Version entries come from this element's own children when it has
                            // any, and otherwise from the basic export settings file.
                            if (key.HasChildNodes)
                            {
                                foreach (XmlNode exchVersion in key.ChildNodes)
                                {

                                    comBxExchangeVersion.Items.Add(exchVersion.Attributes[Settings.XMLDoc.m_strAttribDisplyValue].Value.ToString());
                                }
                                // Selecting index 0 raises SelectedIndexChanged, which treats
                                // index 0 as an invalid choice: it shows the version error and
                                // sets m_IsInvalidSettings. The selection from the value attribute
                                // below can then replace that choice.
                                comBxExchangeVersion.SelectedIndex = 0;
                            }
                            else
                            {
                                XmlDocument messageXMLDoc = new XmlDocument();
                                // A null resolver keeps XmlDocument from fetching external DTDs or
                                // entities while it loads the settings file.
                                messageXMLDoc.XmlResolver = null;
                                XmlNodeList serverVersionNode = null;
                                messageXMLDoc.Load(Settings.XMLDoc.m_strBasicExportSettings);
                                // Matches every ServerVersion element anywhere in that file, so
                                // the children of each match are added in document order. Unlike
                                // the other branch, nothing is selected here until the value
                                // attribute below is applied.
                                serverVersionNode = messageXMLDoc.GetElementsByTagName("ServerVersion");
                                foreach (XmlNode serverVersionList in serverVersionNode)
                                {
                                    // Enumerating an XmlNode walks its child nodes, one list entry
                                    // per child.
                                    foreach (XmlNode serverVersion in serverVersionList)
                                    {
                                        comBxExchangeVersion.Items.Add(serverVersion.Attributes[Settings.XMLDoc.m_strAttribDisplayValue].Value.ToString());
                                    }
                                }

                            }
                            // If this value equals a list entry, the index-change handler runs
                            // again and sets the error label and flags for that index.
                            comBxExchangeVersion.SelectedItem = key.Attributes[Settings.XMLDoc.m_strAttribValue].Value.ToString();

                            //Get the live exchange credentials and bind the corresponding controls 
                            try
                            {
                                if (Settings.GeneralSettings.m_objExchangeUserCredentials != null)
                                {
                                    sysTxtActDirIP.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeActDirIP;
                                    sysTxtServerIP.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP;
                                    // Ticking the box runs sysChkBxSame_CheckedChanged. For
                                    // example, if both saved IPs are empty, the handler clears the
                                    // directory box, finds the server IP invalid and unticks
                                    // itself. That runs the handler again through the unchecked
                                    // branch, which shows Invalid IP and sets m_IsInvalidSettings.
                                    // Equal valid IPs are re-copied and the directory box becomes
                                    // read-only.
                                    if (string.Equals(sysTxtServerIP.Text, sysTxtActDirIP.Text))
                                    {
                                        sysChkBxSame.Checked = true;
                                    }
                                    else
                                    {
                                        sysChkBxSame.Checked = false;
                                    }

                                    // The handler writes the same value back, so the static flag
                                    // is unchanged whether or not the event fires.
                                    sysChkSubdomain.Checked = Settings.GeneralSettings.m_boolSearchInSubdomain;

                                    // When no admin user is stored, the admin boxes keep whatever
                                    // text they already have.
                                    if (Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin != null)
                                    {
                                        sysTxtBxAdminName.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin.UserName;
                                        sysTxtBxAdminPass.Text = Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin.Password;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with fixed labels rather than CLASS_NAME; construction ends with whatever
                // had been set before the failure.
                m_objLogFile.LogError("LiveExchangeControl", "LiveExchange", ex);
            }
        }
        #endregion

        #region "Events"

        /// <summary>
        ///  Restricts the non-numeric charactors from sysTxtServer IP textbox
        /// </summary>
        /// <param name="sender">object of sysTxtServerIP textbox</param>
        /// <param name="e">Event that has occured</param>
        private void sysTxtServerIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates the server name enterd by user in sysTxtServerIP textbox on leave event
        /// </summary>
        /// <param name="sender">object of sysTxtServerIP textbox</param>
        /// <param name="e">Lost Focus event</param>
        private void sysTxtServerIP_Leave(object sender, EventArgs e)
        {
            // Runs when focus leaves the server box; the result also lands in the shared
            // m_bisValidIP.
            m_bisValidIP = Regex.IsMatch(sysTxtServerIP.Text, m_strIP_Regx);
            if (!m_bisValidIP)
            {
                sysLblInvalidIP.Text = "Invalid IP";
                Settings.Constant.m_IsExchangeSettingsInvalid = true;
                Settings.Constant.m_IsInvalidSettings = true;
                sysLblInvalidIP.Visible = true;
            }
            else
            {
                // A valid server IP alone does not clear the error. The directory box is checked
                // next, and that check decides the label and both flags.
                sysTxtActDirIP_Leave(sysTxtActDirIP, new EventArgs());
            }
        }

        /// <summary>
        ///  Validates the server name enterd by user in sysTxtActDirIP textbox on leave events
        /// </summary>
        /// <param name="sender">object of sysTxtActDirIP textbox</param>
        /// <param name="e">Lost Focus event</param>
        private void sysTxtActDirIP_Leave(object sender, EventArgs e)
        {
            // The directory check re-tests the server box too, so the label and flags reflect both
            // boxes together.
            m_bisValidIP = Regex.IsMatch(sysTxtActDirIP.Text, m_strIP_Regx);
            if ((!m_bisValidIP) || (!Regex.IsMatch(sysTxtServerIP.Text, m_strIP_Regx)))
            {
                sysLblInvalidIP.Text = "Invalid IP";
                Settings.Constant.m_IsExchangeSettingsInvalid = true;
                Settings.Constant.m_IsInvalidSettings = true;
                sysLblInvalidIP.Visible = true;
            }
            else
            {
                // Apart from the same-as-above tick, this is the only path that clears
                // m_IsExchangeSettingsInvalid.
                sysLblInvalidIP.Visible = false;
                Settings.Constant.m_IsExchangeSettingsInvalid = false;
                Settings.Constant.m_IsInvalidSettings = false;
            }
        }

        /// <summary>
        ///  Hides the invalid ip label
        /// </summary>
        /// <param name="sender">object of sysTxtServerIP textbox</param>
        /// <param name="e">Enter Focus event</param>
        private void sysTxtServerIP_Enter(object sender, EventArgs e)
        {
            if (sysLblInvalidIP.Visible)
            {
                sysLblInvalidIP.Visible = false;
            }
        }

        /// <summary>
        /// Hides the invalid ip label
        /// </summary>
        /// <param name="sender">object of sysTxtActDirIP textbox</param>
        /// <param name="e">Enter Focus event</param>
        private void sysTxtActDirIP_Enter(object sender, EventArgs e)
        {
            if (sysLblInvalidIP.Visible)
            {
                sysLblInvalidIP.Visible = false;
            }
        }

        /// <summary>
        /// Handles the check changed event of sysChkBxSame checkbox
        /// </summary>
        /// <param name="sender">Object of sysChkBxSame checkbox</param>
        /// <param name="e">check changed event</param>
        private void sysChkBxSame_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing first means a failed copy or an untick always leaves the directory box
            // empty.
            sysTxtActDirIP.Text = "";
            if (sysChkBxSame.Checked)
            {
                // Only a valid server IP is mirrored; otherwise the tick is undone, which runs
                // this handler again through the unchecked branch.
                if (Regex.IsMatch(sysTxtServerIP.Text, m_strIP_Regx))
                {
                    sysTxtActDirIP.Text = sysTxtServerIP.Text;
                    Settings.Constant.m_IsInvalidSettings = false;
                    if (Settings.Constant.m_IsExchangeSettingsInvalid)
                    {
                        Settings.Constant.m_IsExchangeSettingsInvalid = false;
                    }
                    m_bisValidIP = true;
                    // The copy is taken at the moment of ticking and then locked against editing
                    // while the box stays ticked.
                    sysTxtActDirIP.ReadOnly = true;
                    if (sysLblInvalidIP.Visible)
                    {
                        sysLblInvalidIP.Visible = false;
                    }
                }
                else
                {
                    // Unticking from inside the handler fires CheckedChanged again, so the
                    // unchecked branch below runs before this call returns.
                    sysChkBxSame.Checked = false;
                }
            }
            else
            {
                // Because the directory box was just cleared, unticking always shows Invalid IP
                // and sets m_IsInvalidSettings. Only m_IsInvalidSettings is set here; the user
                // must type a valid directory IP and leave the box to clear it.
                sysLblInvalidIP.Visible = true;
                Settings.Constant.m_IsInvalidSettings = true;
               sysTxtActDirIP.ReadOnly = false;

            }
        }

        /// <summary>
        /// Handles the index changed event of comBxExchangeVersion combobox
        /// </summary>
        /// <param name="sender">Object of comBxExchangeVersion combobox</param>
        /// <param name="e">index changed event</param>
        private void comBxExchangeVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The error label is hidden first and shown again only for index 0.
            syslblErrorServerVersion.Visible = false;
            // Index 0 is treated as an invalid choice, and index 1 selects the 2003 export path.
            // Any other index, including -1 when nothing is selected, clears the invalid flag and
            // turns the 2003 flag off.
            switch (comBxExchangeVersion.SelectedIndex)
            {
                case 0:
                    syslblErrorServerVersion.Visible = true;
                    Settings.Constant.m_IsInvalidSettings = true;
                    break;
                case 1:
                    Settings.Constant.m_IsInvalidSettings = false;
                    Settings.GeneralSettings.ExportToExchangServer2003 = true;
                    break;
                default:
                    Settings.Constant.m_IsInvalidSettings = false;
                    Settings.GeneralSettings.ExportToExchangServer2003 = false;
                    break;
            }
        }

        /// <summary>
        /// Handles the check changed event of sysChkUseAdminCredential checkbox
        /// </summary>
        /// <param name="sender">Object of sysChkUseAdminCredential checkbox</param>
        /// <param name="e">check changed event</param>
        private void sysChkUseAdminCredential_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is copied to the static impersonation flag, and the admin name
            // and password boxes are enabled to match.
            if (sysChkUseAdminCredential.Checked)
            {
                Settings.GeneralSettings.m_useImpersonationExch = true;
                this.EnableAllControls();
            }
            else
            {
                Settings.GeneralSettings.m_useImpersonationExch = false;
                this.DisableAllControls();
            }
        }

        /// <summary>
        /// Disable the  administrator username and password
        /// </summary>
        private void DisableAllControls()
        {
            // The boxes keep their text while disabled; only the enabled state changes.
            this.sysTxtBxAdminName.Enabled = false;
            this.sysTxtBxAdminPass.Enabled = false;
        }

        /// <summary>
        /// Enable the administrator username and password
        /// </summary>
        private void EnableAllControls()
        {
            this.sysTxtBxAdminName.Enabled = true;
            this.sysTxtBxAdminPass.Enabled = true;
        }

        /// <summary>
        /// Handles the check changed event of sysChkSubdomain checkbox
        /// </summary>
        /// <param name="sender">Object of sysChkSubdomain checkbox</param>
        /// <param name="e">check changed event</param>
        private void sysChkSubdomain_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state into the static subdomain search flag, which the
            // constructor also reads back.
            if (sysChkSubdomain.Checked)
            {
                Settings.GeneralSettings.m_boolSearchInSubdomain = true;
            }
            else
            {
                Settings.GeneralSettings.m_boolSearchInSubdomain = false;
            }
        }
        #endregion

        #region "Component Designer"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Designer cleanup; with components never assigned, only the base class disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the live exchange control
        /// </summary>
        private void InitializeComponent()
        {
            this.sysExchangePanel = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysTblPnlLiveExchange = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPnlAdmin = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysGrpBxAdmin = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysChkUseAdminCredential = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.syslblErrorServerVersion = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblServerVersion = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblAdminName = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblAdminPass = new GalneVan.Tools.SysLabel.SysLabel();
            this.comBxExchangeVersion = new System.Windows.Forms.ComboBox();
            this.sysTxtBxAdminName = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysTxtBxAdminPass = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysPnlIpAddress = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysGroupBox1 = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.Mandatory = new System.Windows.Forms.Label();
            this.sysChkSubdomain = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysLblInvalidIP = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblServerIP = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblActDirIP = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysChkBxSame = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.sysTxtServerIP = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.sysTxtActDirIP = new GalneVan.Tools.SysTextBox.SysTextBox();
            this.Mandatory_2 = new System.Windows.Forms.Label();
            this.sysExchangePanel.SuspendLayout();
            this.sysTblPnlLiveExchange.SuspendLayout();
            this.sysPnlAdmin.SuspendLayout();
            this.sysGrpBxAdmin.SuspendLayout();
            this.sysPnlIpAddress.SuspendLayout();
            this.sysGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysExchangePanel
            // 
            this.sysExchangePanel.BackColor = System.Drawing.Color.Transparent;
            this.sysExchangePanel.Controls.Add(this.sysTblPnlLiveExchange);
            this.sysExchangePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysExchangePanel.DoubleBuffer = false;
            this.sysExchangePanel.IsCurledEdge = false;
            this.sysExchangePanel.Location = new System.Drawing.Point(0, 0);
            this.sysExchangePanel.Movable = false;
            this.sysExchangePanel.Name = "sysExchangePanel";
            this.sysExchangePanel.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.BorderColor);
            this.sysExchangePanel.Size = new System.Drawing.Size(726, 244);
            this.sysExchangePanel.TabIndex = 0;
            // 
            // sysTblPnlLiveExchange
            // 
            this.sysTblPnlLiveExchange.BackColor = System.Drawing.Color.Transparent;
            this.sysTblPnlLiveExchange.ColumnCount = 1;
            this.sysTblPnlLiveExchange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTblPnlLiveExchange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sysTblPnlLiveExchange.Controls.Add(this.sysPnlAdmin, 0, 0);
            this.sysTblPnlLiveExchange.Controls.Add(this.sysPnlIpAddress, 0, 1);
            this.sysTblPnlLiveExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTblPnlLiveExchange.Location = new System.Drawing.Point(0, 0);
            this.sysTblPnlLiveExchange.Margin = new System.Windows.Forms.Padding(0);
            this.sysTblPnlLiveExchange.Name = "sysTblPnlLiveExchange";
            this.sysTblPnlLiveExchange.RowCount = 2;
            this.sysTblPnlLiveExchange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTblPnlLiveExchange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTblPnlLiveExchange.Size = new System.Drawing.Size(726, 244);
            this.sysTblPnlLiveExchange.TabIndex = 4;
            // 
            // sysPnlAdmin
            // 
            this.sysPnlAdmin.BackColor = System.Drawing.Color.Transparent;
            this.sysPnlAdmin.Controls.Add(this.sysGrpBxAdmin);
            this.sysPnlAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlAdmin.DoubleBuffer = false;
            this.sysPnlAdmin.IsCurledEdge = false;
            this.sysPnlAdmin.Location = new System.Drawing.Point(0, 0);
            this.sysPnlAdmin.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlAdmin.Movable = false;
            this.sysPnlAdmin.Name = "sysPnlAdmin";
            this.sysPnlAdmin.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.BorderColor);
            this.sysPnlAdmin.Size = new System.Drawing.Size(726, 122);
            this.sysPnlAdmin.TabIndex = 0;
            // 
            // sysGrpBxAdmin
            // 
            this.sysGrpBxAdmin.BackColor = System.Drawing.Color.White;
            this.sysGrpBxAdmin.Controls.Add(this.sysChkUseAdminCredential);
            this.sysGrpBxAdmin.Controls.Add(this.syslblErrorServerVersion);
            this.sysGrpBxAdmin.Controls.Add(this.sysLblServerVersion);
            this.sysGrpBxAdmin.Controls.Add(this.sysLblAdminName);
            this.sysGrpBxAdmin.Controls.Add(this.sysLblAdminPass);
            this.sysGrpBxAdmin.Controls.Add(this.comBxExchangeVersion);
            this.sysGrpBxAdmin.Controls.Add(this.sysTxtBxAdminName);
            this.sysGrpBxAdmin.Controls.Add(this.sysTxtBxAdminPass);
            this.sysGrpBxAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpBxAdmin.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGrpBxAdmin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpBxAdmin.GroupBoxBorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.sysGrpBxAdmin.Location = new System.Drawing.Point(0, 0);
            this.sysGrpBxAdmin.Name = "sysGrpBxAdmin";
            this.sysGrpBxAdmin.Size = new System.Drawing.Size(726, 122);
            this.sysGrpBxAdmin.TabIndex = 2;
            this.sysGrpBxAdmin.TabStop = false;
            this.sysGrpBxAdmin.Text = "        Use Admin Credentials";
            // 
            // sysChkUseAdminCredential
            // 
            this.sysChkUseAdminCredential.AutoSize = true;
            this.sysChkUseAdminCredential.Location = new System.Drawing.Point(14, 1);
            this.sysChkUseAdminCredential.Name = "sysChkUseAdminCredential";
            this.sysChkUseAdminCredential.Size = new System.Drawing.Size(15, 14);
            this.sysChkUseAdminCredential.TabIndex = 28;
            this.sysChkUseAdminCredential.UseVisualStyleBackColor = true;
            this.sysChkUseAdminCredential.CheckedChanged += new System.EventHandler(this.sysChkUseAdminCredential_CheckedChanged);
            // 
            // syslblErrorServerVersion
            // 
            this.syslblErrorServerVersion.AutoSize = true;
            this.syslblErrorServerVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblErrorServerVersion.ForeColor = System.Drawing.Color.Red;
            this.syslblErrorServerVersion.Location = new System.Drawing.Point(498, 39);
            this.syslblErrorServerVersion.Movable = false;
            this.syslblErrorServerVersion.Name = "syslblErrorServerVersion";
            this.syslblErrorServerVersion.Size = new System.Drawing.Size(114, 13);
            this.syslblErrorServerVersion.TabIndex = 27;
            this.syslblErrorServerVersion.Text = "Invalid server version";
            this.syslblErrorServerVersion.Visible = false;
            // 
            // sysLblServerVersion
            // 
            this.sysLblServerVersion.AutoSize = true;
            this.sysLblServerVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblServerVersion.Location = new System.Drawing.Point(398, 69);
            this.sysLblServerVersion.Movable = false;
            this.sysLblServerVersion.Name = "sysLblServerVersion";
            this.sysLblServerVersion.Size = new System.Drawing.Size(55, 13);
            this.sysLblServerVersion.TabIndex = 26;
            this.sysLblServerVersion.Text = "sysLabel4";
            // 
            // sysLblAdminName
            // 
            this.sysLblAdminName.AutoSize = true;
            this.sysLblAdminName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblAdminName.Location = new System.Drawing.Point(41, 39);
            this.sysLblAdminName.Movable = false;
            this.sysLblAdminName.Name = "sysLblAdminName";
            this.sysLblAdminName.Size = new System.Drawing.Size(55, 13);
            this.sysLblAdminName.TabIndex = 24;
            this.sysLblAdminName.Text = "sysLabel3";
            // 
            // sysLblAdminPass
            // 
            this.sysLblAdminPass.AutoSize = true;
            this.sysLblAdminPass.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblAdminPass.Location = new System.Drawing.Point(41, 68);
            this.sysLblAdminPass.Movable = false;
            this.sysLblAdminPass.Name = "sysLblAdminPass";
            this.sysLblAdminPass.Size = new System.Drawing.Size(55, 13);
            this.sysLblAdminPass.TabIndex = 25;
            this.sysLblAdminPass.Text = "sysLabel4";
            // 
            // comBxExchangeVersion
            // 
            this.comBxExchangeVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBxExchangeVersion.FormattingEnabled = true;
            this.comBxExchangeVersion.Location = new System.Drawing.Point(501, 65);
            this.comBxExchangeVersion.Name = "comBxExchangeVersion";
            this.comBxExchangeVersion.Size = new System.Drawing.Size(184, 21);
            this.comBxExchangeVersion.TabIndex = 3;
            this.comBxExchangeVersion.SelectedIndexChanged += new System.EventHandler(this.comBxExchangeVersion_SelectedIndexChanged);
            // 
            // sysTxtBxAdminName
            // 
            this.sysTxtBxAdminName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.sysTxtBxAdminName.CueText = "administrator@YourDomain.com";
            this.sysTxtBxAdminName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtBxAdminName.Location = new System.Drawing.Point(167, 36);
            this.sysTxtBxAdminName.Name = "sysTxtBxAdminName";
            this.sysTxtBxAdminName.Size = new System.Drawing.Size(224, 21);
            this.sysTxtBxAdminName.TabIndex = 1;
            // 
            // sysTxtBxAdminPass
            // 
            this.sysTxtBxAdminPass.CueText = null;
            this.sysTxtBxAdminPass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtBxAdminPass.Location = new System.Drawing.Point(167, 65);
            this.sysTxtBxAdminPass.Name = "sysTxtBxAdminPass";
            this.sysTxtBxAdminPass.Size = new System.Drawing.Size(224, 21);
            this.sysTxtBxAdminPass.TabIndex = 2;
            this.sysTxtBxAdminPass.UseSystemPasswordChar = true;
            // 
            // sysPnlIpAddress
            // 
            this.sysPnlIpAddress.BackColor = System.Drawing.Color.Transparent;
            this.sysPnlIpAddress.Controls.Add(this.sysGroupBox1);
            this.sysPnlIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnlIpAddress.DoubleBuffer = false;
            this.sysPnlIpAddress.IsCurledEdge = false;
            this.sysPnlIpAddress.Location = new System.Drawing.Point(0, 122);
            this.sysPnlIpAddress.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnlIpAddress.Movable = false;
            this.sysPnlIpAddress.Name = "sysPnlIpAddress";
            this.sysPnlIpAddress.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.BorderColor);
            this.sysPnlIpAddress.Size = new System.Drawing.Size(726, 122);
            this.sysPnlIpAddress.TabIndex = 1;
            // 
            // sysGroupBox1
            // 
            this.sysGroupBox1.BackColor = System.Drawing.Color.White;
            this.sysGroupBox1.Controls.Add(this.Mandatory_2);
            this.sysGroupBox1.Controls.Add(this.Mandatory);
            this.sysGroupBox1.Controls.Add(this.sysChkSubdomain);
            this.sysGroupBox1.Controls.Add(this.sysLblInvalidIP);
            this.sysGroupBox1.Controls.Add(this.sysLblServerIP);
            this.sysGroupBox1.Controls.Add(this.sysLblActDirIP);
            this.sysGroupBox1.Controls.Add(this.sysChkBxSame);
            this.sysGroupBox1.Controls.Add(this.sysTxtServerIP);
            this.sysGroupBox1.Controls.Add(this.sysTxtActDirIP);
            this.sysGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGroupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGroupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGroupBox1.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.sysGroupBox1.Name = "sysGroupBox1";
            this.sysGroupBox1.Size = new System.Drawing.Size(726, 122);
            this.sysGroupBox1.TabIndex = 0;
            this.sysGroupBox1.TabStop = false;
            this.sysGroupBox1.Text = "IP Address";
            // 
            // Mandatory
            // 
            this.Mandatory.AutoSize = true;
            this.Mandatory.ForeColor = System.Drawing.Color.Red;
            this.Mandatory.Location = new System.Drawing.Point(91, 18);
            this.Mandatory.Name = "Mandatory";
            this.Mandatory.Size = new System.Drawing.Size(12, 13);
            this.Mandatory.TabIndex = 57;
            this.Mandatory.Text = "*";
            // 
            // sysChkSubdomain
            // 
            this.sysChkSubdomain.AutoSize = true;
            this.sysChkSubdomain.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkSubdomain.Location = new System.Drawing.Point(501, 80);
            this.sysChkSubdomain.Name = "sysChkSubdomain";
            this.sysChkSubdomain.Size = new System.Drawing.Size(162, 17);
            this.sysChkSubdomain.TabIndex = 6;
            this.sysChkSubdomain.Text = "Search within subdomains";
            this.sysChkSubdomain.UseVisualStyleBackColor = true;
            this.sysChkSubdomain.CheckedChanged += new System.EventHandler(this.sysChkSubdomain_CheckedChanged);
            // 
            // sysLblInvalidIP
            // 
            this.sysLblInvalidIP.AutoSize = true;
            this.sysLblInvalidIP.BackColor = System.Drawing.Color.White;
            this.sysLblInvalidIP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblInvalidIP.ForeColor = System.Drawing.Color.Red;
            this.sysLblInvalidIP.Location = new System.Drawing.Point(504, 41);
            this.sysLblInvalidIP.Movable = false;
            this.sysLblInvalidIP.Name = "sysLblInvalidIP";
            this.sysLblInvalidIP.Size = new System.Drawing.Size(53, 13);
            this.sysLblInvalidIP.TabIndex = 56;
            this.sysLblInvalidIP.Text = "Invalid IP";
            this.sysLblInvalidIP.Visible = false;
            // 
            // sysLblServerIP
            // 
            this.sysLblServerIP.AutoSize = true;
            this.sysLblServerIP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblServerIP.Location = new System.Drawing.Point(48, 41);
            this.sysLblServerIP.Movable = false;
            this.sysLblServerIP.Name = "sysLblServerIP";
            this.sysLblServerIP.Size = new System.Drawing.Size(55, 13);
            this.sysLblServerIP.TabIndex = 54;
            this.sysLblServerIP.Text = "sysLabel1";
            // 
            // sysLblActDirIP
            // 
            this.sysLblActDirIP.AutoSize = true;
            this.sysLblActDirIP.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLblActDirIP.Location = new System.Drawing.Point(44, 80);
            this.sysLblActDirIP.Movable = false;
            this.sysLblActDirIP.Name = "sysLblActDirIP";
            this.sysLblActDirIP.Size = new System.Drawing.Size(55, 13);
            this.sysLblActDirIP.TabIndex = 55;
            this.sysLblActDirIP.Text = "sysLabel2";
            // 
            // sysChkBxSame
            // 
            this.sysChkBxSame.AutoSize = true;
            this.sysChkBxSame.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysChkBxSame.Location = new System.Drawing.Point(501, 57);
            this.sysChkBxSame.Name = "sysChkBxSame";
            this.sysChkBxSame.Size = new System.Drawing.Size(101, 17);
            this.sysChkBxSame.TabIndex = 5;
            this.sysChkBxSame.Text = "Same as above";
            this.sysChkBxSame.UseVisualStyleBackColor = true;
            this.sysChkBxSame.CheckedChanged += new System.EventHandler(this.sysChkBxSame_CheckedChanged);
            // 
            // sysTxtServerIP
            // 
            this.sysTxtServerIP.CueText = null;
            this.sysTxtServerIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtServerIP.Location = new System.Drawing.Point(167, 41);
            this.sysTxtServerIP.MaxLength = 15;
            this.sysTxtServerIP.Name = "sysTxtServerIP";
            this.sysTxtServerIP.Size = new System.Drawing.Size(224, 21);
            this.sysTxtServerIP.TabIndex = 4;
            this.sysTxtServerIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtServerIP_KeyPress);
            this.sysTxtServerIP.Leave += new System.EventHandler(this.sysTxtServerIP_Leave);
            // 
            // sysTxtActDirIP
            // 
            this.sysTxtActDirIP.CueText = null;
            this.sysTxtActDirIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTxtActDirIP.Location = new System.Drawing.Point(167, 76);
            this.sysTxtActDirIP.MaxLength = 15;
            this.sysTxtActDirIP.Name = "sysTxtActDirIP";
            this.sysTxtActDirIP.Size = new System.Drawing.Size(224, 21);
            this.sysTxtActDirIP.TabIndex = 6;
            this.sysTxtActDirIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sysTxtServerIP_KeyPress);
            this.sysTxtActDirIP.Leave += new System.EventHandler(this.sysTxtActDirIP_Leave);
            // 
            // Mandatory_2
            // 
            this.Mandatory_2.AutoSize = true;
            this.Mandatory_2.ForeColor = System.Drawing.Color.Red;
            this.Mandatory_2.Location = new System.Drawing.Point(109, 18);
            this.Mandatory_2.Name = "Mandatory_2";
            this.Mandatory_2.Size = new System.Drawing.Size(12, 13);
            this.Mandatory_2.TabIndex = 58;
            this.Mandatory_2.Text = "*";
            // 
            // LiveExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sysExchangePanel);
            this.Name = "LiveExchange";
            this.Size = new System.Drawing.Size(726, 244);
            this.sysExchangePanel.ResumeLayout(false);
            this.sysTblPnlLiveExchange.ResumeLayout(false);
            this.sysPnlAdmin.ResumeLayout(false);
            this.sysGrpBxAdmin.ResumeLayout(false);
            this.sysGrpBxAdmin.PerformLayout();
            this.sysPnlIpAddress.ResumeLayout(false);
            this.sysGroupBox1.ResumeLayout(false);
            this.sysGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
