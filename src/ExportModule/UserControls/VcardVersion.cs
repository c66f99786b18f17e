/*
 * Lets the user choose one vCard version (2.1, 3.0 or 4.0) and whether to merge contacts into one
 * vCard, and mirrors each choice into static Settings flags. The XML constructor loads localized
 * labels first, then reads the saved choices into both Settings and the controls. After that, the
 * check-change handlers keep the flags in step with the user's clicks.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ExportModule.Classes;

namespace ExportModule.UserControls
{
    public partial class VcardVersion : UserControl
    {
        /// <summary>
        /// Keeps the designer labels and does not touch Settings or the resource manager.
        /// </summary>
        public VcardVersion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shortens a label longer than 45 characters to its first 45 plus "...", so a 60-character
        /// label shows 48 characters, and moves the full text into the tooltip. Any exception is
        /// swallowed.
        /// </summary>
        internal void SetTextLengthrdbv2()
        {
            try
            {
                if (rdbv2.Text.Length > 45)
                {
                    string str = rdbv2.Text.Substring(0, 45) + "...";
                    // The tooltip is set before the text is replaced so that it holds the full
                    // label.
                    toolTip.SetToolTip(rdbv2, rdbv2.Text);
                    rdbv2.Text = str;
                }
                
            }
            catch (Exception)
            {

            }
        }

        public VcardVersion(XmlNode xmlNode)
        {
            InitializeComponent();
            InitializeControlLableFromResourseFile();
            setvCardversionSettingsFromXml(xmlNode);
        }

        /// <summary>
        /// Expects the first child of xmlNode to hold, in order, the 2.1, 3.0, 4.0 and merge
        /// elements. Each must carry the attribute named by Settings.XMLDoc.m_strAttribValue, or
        /// the constructor throws.
        /// </summary>
        void setvCardversionSettingsFromXml(XmlNode xmlNode)
        {
            Settings.GeneralSettings.m_ExportInToSingleVcard = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[3].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            Settings.DefalutVcardSettings.Vcard2_1 = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            Settings.DefalutVcardSettings.Vcard3_0 = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            Settings.DefalutVcardSettings.Vcard4_0 = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value);

            // Setting Checked raises the handlers, so the last version read as true wins. If 2.1
            // and 3.0 are both true, 3.0 ends up checked with only Vcard3_0 set. If all three are
            // false, no button is checked and every flag stays false.
            rdbv2.Checked = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[0].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            rdbv3.Checked = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[1].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            rdbv4.Checked = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[2].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
            sysChkMergeVcard.Checked = Convert.ToBoolean(xmlNode.ChildNodes[0].ChildNodes[3].Attributes[Settings.XMLDoc.m_strAttribValue].Value);
        }
        private void sysChkMergeVcard_CheckedChanged(object sender, EventArgs e)
        {
            if(sysChkMergeVcard.Checked)
            {
                Settings.GeneralSettings.m_ExportInToSingleVcard = true;
            }
            else
            {
                Settings.GeneralSettings.m_ExportInToSingleVcard = false;
            }
        }

        /// <summary>
        /// Acts only on the newly checked button; the event from the button being unchecked is
        /// ignored, which keeps exactly one version flag true.
        /// </summary>
        private void rdbv2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbv2.Checked==true)
            {
                Settings.DefalutVcardSettings.Vcard2_1 = true;
                Settings.DefalutVcardSettings.Vcard3_0 = false;
                Settings.DefalutVcardSettings.Vcard4_0 = false;
            }
        }

        private void rdbv3_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbv3.Checked == true)
            {
                Settings.DefalutVcardSettings.Vcard2_1 = false;
                Settings.DefalutVcardSettings.Vcard3_0 = true;
                Settings.DefalutVcardSettings.Vcard4_0 = false;
            }
        }

        private void rdbv4_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbv4.Checked == true)
            {
                Settings.DefalutVcardSettings.Vcard2_1 = false;
                Settings.DefalutVcardSettings.Vcard3_0 = false;
                Settings.DefalutVcardSettings.Vcard4_0 = true;
            }
        }

        #region  InitializeControlLableFromResourseFile
        /// <summary>
        /// Base name here is "ExportModule.UserControls.ExportModule", looked up in the assembly of
        /// ExportOptionView; an existing shared manager is reused.
        /// </summary>
        private void InitializeControlLableFromResourseFile()
        {
            if (Classes.Commons.ClassObjects.ResourceStrManager == null)
                Classes.Commons.ClassObjects.ResourceStrManager = new SYSLocalLibrary.ClassResourceManager(this.GetType().Namespace + ".ExportModule", typeof(ExportOptionView).Assembly);
            

            // A failing lookup leaves the rest of the labels at their designer text and skips the
            // truncation.
            try
            {
                grbPageFormatText = Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_GRBPAGEFORMAT", Commons.Strings.AppLanguage);
                rdbv4Text = Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_RDBV4", Commons.Strings.AppLanguage);
                rdbv2Text = Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_RDBV2", Commons.Strings.AppLanguage);
                rdbv3Text = Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_RDBV3", Commons.Strings.AppLanguage);

                groupBox1Text = Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_GROUPBOX1", Commons.Strings.AppLanguage);

                sysChkMergeVcardext = Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_SYSCHKMERGEVCARD", Commons.Strings.AppLanguage);
                // Runs after the resource text is applied, because that text replaces the label
                // being measured.
                SetTextLengthrdbv2();
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
