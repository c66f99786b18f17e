/*
 * Keeps the per-type export settings in the shared XMLDoc.m_xmlDoc, which every constructor
 * reloads from the settings file. When the form is built with tabs, each control is paired with
 * its node in m_dictControlNodes. Save then checks the static Constant flags, writes every control
 * back through SaveControl, saves the file and pushes values into the static GeneralSettings. When
 * only the file is loaded, ExportBtnClicked saves the General section and then calls
 * ReadAllExportSettings, which copies one type's stored values into GeneralSettings. Every node
 * value lives in one attribute, read and written only through GetValue and SetValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GalneVan.Tools;
using Logger;
using TORTEZA.Writer.SysWriterCommon;
using ExportModule.UserControls;
using static ExportModule.Settings;

namespace ExportModule
{
    /// <summary>
    /// Advanced settings: a tab per export type of the settings file's ExportTabSettings section,
    /// each holding the controls that the file names for it. Save keeps their values in
    /// GeneralSettings and in the file, passwords left out; ReadAllExportSettings and
    /// ExportBtnClicked bring the saved values of one type back into GeneralSettings.
    /// </summary>
    public partial class ExportSettings : Form
    {
        private const string CLASS_NAME = "ExportSettings";
        /// <summary>
        /// Settings.UserControls has no name for the vCard control, so its node has the class name.
        /// </summary>
        private const string m_strCtrlVcardVersion = "VcardVersion";
        public static ExceptionLogger m_objLogFile = new ExceptionLogger(CLASS_NAME);

        /// <summary>
        /// Each control of the tabs with the settings node it was built from.
        /// </summary>
        private Dictionary<Control, XmlNode> m_dictControlNodes = new Dictionary<Control, XmlNode>();

        /// <summary>
        /// With p_bLoadOnly the file is only loaded, for Export and ReadAllExportSettings; otherwise
        /// the tabs are built too.
        /// </summary>
        public ExportSettings(bool p_bLoadOnly, string p_strExportType)
        {
            InitializeComponent();
            try
            {
                // The shared document is replaced on every construction, so edits that an earlier
                // instance made in memory and did not save are dropped.
                XMLDoc.m_xmlDoc = new XmlDocument();
                XMLDoc.m_xmlDoc.Load(XMLDoc.m_strBasicExportSettings);
                if (!p_bLoadOnly)
                {
                    LoadExportTabs(p_strExportType);
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable file, or a failure while building tabs, is only logged;
                // the form still opens, keeping whatever tabs were added before the failure.
                m_objLogFile.LogError(CLASS_NAME, CLASS_NAME, ex);
            }
        }

        /// <summary>
        /// The chosen type's controls are built last, after the invalid-settings flags are cleared,
        /// so the flags start as that tab shows them rather than as another tab left them.
        /// </summary>
        private void LoadExportTabs(string p_strExportType)
        {
            XmlNode xmlSelectedTab = null;
            TabPage objSelectedPage = null;
            // Only the first element with the section's tag name is used; if there is none, the
            // indexer gives null and the constructor's catch logs the failure.
            foreach (XmlNode xmlTab in XMLDoc.m_xmlDoc.GetElementsByTagName(XMLDoc.m_strTagBasicExportSettings_CommonTabs)[0].ChildNodes)
            {
                // Each tab node must carry the export-type attribute; its value is both the page
                // caption and the text that p_strExportType and GetSelectedTab are matched
                // against.
                TabPage objPage = new TabPage(xmlTab.Attributes[XMLDoc.m_strExportType].Value);
                objPage.AutoScroll = true;
                sysTabSettings.TabPages.Add(objPage);
                // Example: with tabs A, B and C and p_strExportType "b", A and C get their
                // controls inside the loop, and B only after the flags below are reset.
                if (string.Equals(objPage.Text, p_strExportType, StringComparison.OrdinalIgnoreCase))
                {
                    xmlSelectedTab = xmlTab;
                    objSelectedPage = objPage;
                }
                else
                {
                    AddControls(objPage, xmlTab);
                }
            }
            Constant.m_IsInvalidSettings = false;
            Constant.m_IsExchangeSettingsInvalid = false;
            // When no tab matches, every tab was already built in the loop, and only the flags are
            // reset.
            if (xmlSelectedTab != null)
            {
                AddControls(objSelectedPage, xmlSelectedTab);
            }
        }

        /// <summary>
        /// Stacks the controls of one tab; a node with no control class here is skipped.
        /// </summary>
        private void AddControls(TabPage p_objPage, XmlNode p_xmlTab)
        {
            // Each control goes right under the one before it: controls 120 and 80 pixels high
            // land at Top 0 and Top 120, and the next one at 200.
            int intTop = 0;
            foreach (XmlNode xmlCtrl in p_xmlTab.ChildNodes)
            {
                try
                {
                    Control objControl;
                    switch (xmlCtrl.Name)
                    {
                        case Settings.UserControls.m_strCtrlDateFilterControl:
                            objControl = new DateFilterControl(xmlCtrl);
                            break;
                        case Settings.UserControls.m_strCtrlDateStamp:
                            objControl = new DateStampControl(xmlCtrl);
                            break;
                        case Settings.UserControls.m_strCtrlLiveExchangeControl:
                            objControl = new LiveExchange(xmlCtrl);
                            break;
                        case Settings.UserControls.m_strCtrlUserImpersonationControl:
                            objControl = new O365ImpersonationControl(xmlCtrl);
                            break;
                        case m_strCtrlVcardVersion:
                            objControl = new VcardVersion(xmlCtrl);
                            break;
                        // Node names with no control class add nothing and take no height.
                        default:
                            continue;
                    }
                    objControl.Top = intTop;
                    intTop += objControl.Height;
                    p_objPage.Controls.Add(objControl);
                    // Save walks only this dictionary, so a control that is never added here is
                    // never saved.
                    m_dictControlNodes.Add(objControl, xmlCtrl);
                }
                catch (Exception ex)
                {
                    // A control whose constructor throws is logged and left out; the controls
                    // after it still stack from the same intTop.
                    m_objLogFile.LogError(CLASS_NAME, "AddControls", ex);
                }
            }
        }

        /// <summary>
        /// Selects the tab of the export type, matched without regard to case.
        /// </summary>
        public void GetSelectedTab(string p_strExportType)
        {
            // Each match is selected in turn, so with more than one match the last wins; with
            // none, the selection stays as it was.
            foreach (TabPage objPage in sysTabSettings.TabPages)
            {
                if (string.Equals(objPage.Text, p_strExportType, StringComparison.OrdinalIgnoreCase))
                {
                    sysTabSettings.SelectedTab = objPage;
                }
            }
        }

        private void sysBtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The IP checks clear m_IsInvalidSettings whatever the version, so a Live Exchange
                // server given without a version is looked for here.
                bool bNoServerVersion = m_dictControlNodes.Keys.OfType<LiveExchange>().Any(objLive => objLive.sysTxtServerIP.Text != string.Empty && objLive.comBxExchangeVersion.SelectedIndex <= 0);
                // A SelectedIndex of 0 or -1 counts as no version. Any of the three conditions
                // stops the save before any node is touched, and the form stays open.
                if (Constant.m_IsInvalidSettings || Constant.m_IsExchangeSettingsInvalid || bNoServerVersion)
                {
                    SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_strInvalidSettings);
                    return;
                }
                foreach (KeyValuePair<Control, XmlNode> objPair in m_dictControlNodes)
                {
                    // Controls sit directly on their TabPage, so Parent equals SelectedTab only
                    // for the tab on show; that flag decides whether the date filter reaches
                    // GeneralSettings.
                    SaveControl(objPair.Key, objPair.Value, objPair.Key.Parent == sysTabSettings.SelectedTab);
                }
                // The file is written once, after all nodes. If a control throws first, its
                // earlier SetValue edits stay only in the shared document, and the form stays
                // open.
                XMLDoc.m_xmlDoc.Save(XMLDoc.m_strBasicExportSettings);
                SysUtil.ShowAlert(Constant.m_Product, Settings.Message.m_strSettingsSaveSuccessfully);
                this.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "sysBtnSave_Click", ex);
            }
        }

        private void sysBtnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written, since values reach the nodes only in Save.
            this.Close();
        }

        /// <summary>
        /// Writes a control's values into its node. The date filter goes into GeneralSettings only
        /// from the tab on show, which holds one date filter for all types. Credentials go in once
        /// a server IP or admin e-mail is given, so saving another tab leaves them unset.
        /// </summary>
        private void SaveControl(Control p_objControl, XmlNode p_xmlNode, bool p_bSelectedTab)
        {
            switch (p_objControl)
            {
                case DateFilterControl objDateFilter:
                    // Dates are stored with DateTime.ToString() and read back by
                    // Convert.ToDateTime, both in the current culture, so saving and reading must
                    // run under the same culture.
                    SetValue(p_xmlNode, objDateFilter.sysCheckBoxDateFilter.Checked.ToString());
                    SetValue(p_xmlNode[Settings.UserControls.m_strDateFilterControlFromDate], objDateFilter.dateTimePickerFromDate.Value.ToString());
                    SetValue(p_xmlNode[Settings.UserControls.m_strDateFilterControlToDate], objDateFilter.dateTimePickerToDate.Value.ToString());
                    if (p_bSelectedTab)
                    {
                        ReadDateFilter(p_xmlNode);
                    }
                    break;
                case DateStampControl objDateStamp:
                    SetValue(p_xmlNode, objDateStamp.sysChkDateStamp.Checked.ToString());
                    // Position and format are found by order, so the node's first child must be
                    // the position and its second child the format.
                    SetValue(p_xmlNode.ChildNodes[0], objDateStamp.sysCmbDatePosition.Text);
                    SetValue(p_xmlNode.ChildNodes[1], objDateStamp.sysCmbDateFormat.Text);
                    break;
                case LiveExchange objLiveExchange:
                    // The admin-credential check box is kept in the node's own value and becomes
                    // m_useImpersonationExch when it is read back.
                    SetValue(p_xmlNode, objLiveExchange.sysChkUseAdminCredential.Checked.ToString());
                    SetValue(p_xmlNode["AdminName"], objLiveExchange.sysTxtBxAdminName.Text);
                    SetValue(p_xmlNode["ServerIP"], objLiveExchange.sysTxtServerIP.Text);
                    SetValue(p_xmlNode["ActiveDirectory"], objLiveExchange.sysTxtActDirIP.Text);
                    SetValue(p_xmlNode["ServerVersion"], objLiveExchange.comBxExchangeVersion.Text);
                    // The typed password goes only to GeneralSettings, never to the node; with
                    // several Live Exchange tabs, the one saved last sets the credentials.
                    ReadLiveExchange(p_xmlNode, objLiveExchange.sysTxtBxAdminPass.Text);
                    break;
                case O365ImpersonationControl objImpersonation:
                    SetValue(p_xmlNode, objImpersonation.sysChkUseImpersonation.Checked.ToString());
                    SetValue(p_xmlNode["AdminEmail"], objImpersonation.sysTxtAdminName.Text);
                    ReadImpersonation(p_xmlNode, objImpersonation.sysTxtAdminPass.Text);
                    break;
                case VcardVersion objVcardVersion:
                    // The version node's first four children hold, in order, v2, v3, v4 and the
                    // merge option; ReadAllExportSettings reads the same positions.
                    SetValue(p_xmlNode.ChildNodes[0].ChildNodes[0], objVcardVersion.rdbv2.Checked.ToString());
                    SetValue(p_xmlNode.ChildNodes[0].ChildNodes[1], objVcardVersion.rdbv3.Checked.ToString());
                    SetValue(p_xmlNode.ChildNodes[0].ChildNodes[2], objVcardVersion.rdbv4.Checked.ToString());
                    SetValue(p_xmlNode.ChildNodes[0].ChildNodes[3], objVcardVersion.sysChkMergeVcard.Checked.ToString());
                    break;
            }
        }

        /// <summary>
        /// Reads the saved values of the type's tab into GeneralSettings. A password is not in the
        /// file, so credentials keep the one they hold.
        /// </summary>
        public void ReadAllExportSettings(ExportAs p_ExpAs)
        {
            try
            {
                foreach (XmlNode xmlTab in XMLDoc.m_xmlDoc.GetElementsByTagName(XMLDoc.m_strTagBasicExportSettings_CommonTabs)[0].ChildNodes)
                {
                    // The enum name is matched to the tab attribute without regard to case; a type
                    // with no tab changes nothing.
                    if (!string.Equals(xmlTab.Attributes[XMLDoc.m_strExportType].Value, p_ExpAs.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    foreach (XmlNode xmlCtrl in xmlTab.ChildNodes)
                    {
                        // Only these four node kinds reach GeneralSettings; a date stamp node is
                        // saved by SaveControl but not read back here.
                        switch (xmlCtrl.Name)
                        {
                            case Settings.UserControls.m_strCtrlDateFilterControl:
                                ReadDateFilter(xmlCtrl);
                                break;
                            case Settings.UserControls.m_strCtrlLiveExchangeControl:
                                // The password held now is carried into the rebuilt credentials;
                                // it is null when no credentials exist yet.
                                Credentials objAdmin = GeneralSettings.m_objExchangeUserCredentials?.UserAdmin;
                                ReadLiveExchange(xmlCtrl, objAdmin?.Password);
                                break;
                            case Settings.UserControls.m_strCtrlUserImpersonationControl:
                                objAdmin = GeneralSettings.m_objO365UserCredentials?.UserAdmin;
                                ReadImpersonation(xmlCtrl, objAdmin?.Password);
                                break;
                            case m_strCtrlVcardVersion:
                                XmlNode xmlVersions = xmlCtrl.ChildNodes[0];
                                // Convert.ToBoolean accepts the "True" or "False" text that
                                // SaveControl writes; any other text throws, is logged, and the
                                // nodes after it are not read.
                                DefalutVcardSettings.Vcard2_1 = Convert.ToBoolean(GetValue(xmlVersions.ChildNodes[0]));
                                DefalutVcardSettings.Vcard3_0 = Convert.ToBoolean(GetValue(xmlVersions.ChildNodes[1]));
                                DefalutVcardSettings.Vcard4_0 = Convert.ToBoolean(GetValue(xmlVersions.ChildNodes[2]));
                                GeneralSettings.m_ExportInToSingleVcard = Convert.ToBoolean(GetValue(xmlVersions.ChildNodes[3]));
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Settings read before the failure stay applied.
                m_objLogFile.LogError(CLASS_NAME, "ReadAllExportSettings", ex);
            }
        }

        /// <summary>
        /// Runs when Export is pressed: the General section takes the dialog's choices and is
        /// saved, then the chosen type's saved values are read in.
        /// </summary>
        public void ExportBtnClicked()
        {
            try
            {
                // A missing child makes the indexer return null, and SetValue then throws, so the
                // General section is logged as failed and not saved.
                XmlNode xmlGeneral = XMLDoc.m_xmlDoc.GetElementsByTagName(XMLDoc.m_strGeneralSettings)[0];
                SetValue(xmlGeneral[Constant.m_strGeneralSettingsUseOutlook], GeneralSettings.m_bUseOutlook.ToString());
                SetValue(xmlGeneral[Constant.m_strGeneralSettingsSkipSystemFolder], GeneralSettings.m_bSkipSystemFolder.ToString());
                SetValue(xmlGeneral[Constant.m_strGeneralSettingsMaintainFolderHirarchy], GeneralSettings.m_bMaintainFolderHirarchy.ToString());
                SetValue(xmlGeneral[Constant.m_strGeneralSettingsDestinationPath], GeneralSettings.m_strDestinationFolderPath);
                XMLDoc.m_xmlDoc.Save(XMLDoc.m_strBasicExportSettings);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ExportBtnClicked", ex);
            }
            // This call sits outside the try, so the type's settings are read even when writing
            // the General section failed.
            ReadAllExportSettings(ExportOptionView.ExpAs);
        }

        /// <summary>
        /// An empty date keeps the one GeneralSettings holds.
        /// </summary>
        private static void ReadDateFilter(XmlNode p_xmlCtrl)
        {
            // The apply flag is always overwritten, unlike the dates below.
            GeneralSettings.m_bApplyDateFilter = Convert.ToBoolean(GetValue(p_xmlCtrl));
            string strFromDate = GetValue(p_xmlCtrl[Settings.UserControls.m_strDateFilterControlFromDate]);
            string strToDate = GetValue(p_xmlCtrl[Settings.UserControls.m_strDateFilterControlToDate]);
            if (strFromDate != string.Empty)
            {
                GeneralSettings.m_FromDate = Convert.ToDateTime(strFromDate);
            }
            if (strToDate != string.Empty)
            {
                GeneralSettings.m_ToDate = Convert.ToDateTime(strToDate);
            }
        }

        private static void ReadLiveExchange(XmlNode p_xmlCtrl, string p_strAdminPassword)
        {
            GeneralSettings.m_useImpersonationExch = Convert.ToBoolean(GetValue(p_xmlCtrl));
            // Without a server IP, the earlier Exchange credentials are kept, not cleared. With
            // one, a new object replaces them, and the Active Directory value is taken even if it
            // is empty.
            if (GetValue(p_xmlCtrl["ServerIP"]) != string.Empty)
            {
                GeneralSettings.m_objExchangeUserCredentials = new ExchangeUserCredentials();
                GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP = GetValue(p_xmlCtrl["ServerIP"]);
                GeneralSettings.m_objExchangeUserCredentials.ExchangeActDirIP = GetValue(p_xmlCtrl["ActiveDirectory"]);
                GeneralSettings.m_objExchangeUserCredentials.UserAdmin = new Credentials(GetValue(p_xmlCtrl["AdminName"]), p_strAdminPassword);
            }
        }

        private static void ReadImpersonation(XmlNode p_xmlCtrl, string p_strAdminPassword)
        {
            GeneralSettings.m_UseImpersonationO365 = Convert.ToBoolean(GetValue(p_xmlCtrl));
            // Without an admin e-mail, the earlier O365 credentials stay. This object holds only
            // the admin, with no server values.
            if (GetValue(p_xmlCtrl["AdminEmail"]) != string.Empty)
            {
                GeneralSettings.m_objO365UserCredentials = new ExchangeUserCredentials();
                GeneralSettings.m_objO365UserCredentials.UserAdmin = new Credentials(GetValue(p_xmlCtrl["AdminEmail"]), p_strAdminPassword);
            }
        }

        private static string GetValue(XmlNode p_xmlNode)
        {
            // A missing node or value attribute throws here; every caller runs inside a try that
            // logs it.
            return p_xmlNode.Attributes[XMLDoc.m_strAttribValue].Value;
        }

        /// <summary>
        /// SetAttribute adds the value attribute or replaces it. A null node passes the cast as
        /// null and throws when SetAttribute is called.
        /// </summary>
        private static void SetValue(XmlNode p_xmlNode, string p_strValue)
        {
            ((XmlElement)p_xmlNode).SetAttribute(XMLDoc.m_strAttribValue, p_strValue);
        }
    }
}
