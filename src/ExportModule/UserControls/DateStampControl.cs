/*
 * Builds a date-stamp options panel from one XML settings node. The constructor reads the node's
 * attributes to set the group box colour and the checkbox caption, checked state and font. It
 * fills the format and position combo boxes with display names taken from the shared XML document.
 * It then shows the node's first two children as the starting position and format. The checkbox's
 * handler turns both combo boxes on or off together.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using static ExportModule.Settings;

namespace ExportModule.UserControls
{
    public partial class DateStampControl : UserControl
    {
        private XmlNode f_xmlCtrl = null;
        private Color objColor = new Color();
        private string[] f_colorCode;

        public DateStampControl()
        {
            InitializeComponent();
        }

        public DateStampControl(XmlNode f_xmlCtrl)
        {
            this.f_xmlCtrl = f_xmlCtrl;
            InitializeComponent();
            // The back colour is either a comma list such as "10,20,30", which becomes
            // FromArgb(10, 20, 30), or a colour name such as "White", which goes through FromName.
            if (f_xmlCtrl.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Contains(","))
            {
                f_colorCode = f_xmlCtrl.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Split(',');

                // Only the first three parts are used; int.Parse throws on text that is not a
                // number, and FromArgb throws on values outside 0–255.
                objColor = Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
            }
            else
            {
                objColor = Color.FromName(f_xmlCtrl.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString());
            }
            
            sysGrpDateBates.BackColor = objColor;
           
                  
            sysChkDateStamp.Text = f_xmlCtrl.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
            // bool.Parse accepts only "True" or "False", in any case, and throws on anything else.
            sysChkDateStamp.Checked = bool.Parse(f_xmlCtrl.Attributes[XMLDoc.m_strAttribValue].Value.ToString());

            // Setting Checked raises CheckedChanged only when the value changes, and it starts as
            // false, so a stored false would leave the combos enabled without this direct call.
            sysChkDateStamp_CheckedChanged(sysChkDateStamp, new EventArgs());
            sysChkDateStamp.Font = new Font(f_xmlCtrl.Attributes["font"].Value.ToString(), 8.25F, FontStyle.Bold);

            XmlNodeList xmlChildList;
            XmlNode NodeItem;
            // Only the first element with this tag is read, and its children are added in document
            // order; the element must exist, or the loop fails on null.
            xmlChildList = XMLDoc.m_xmlDoc.GetElementsByTagName(Settings.UserControls.m_strDateFormat);
            NodeItem = xmlChildList[0];
            foreach (XmlNode Node in NodeItem)
            {
                sysCmbDateFormat.Items.Add(Node.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString());
            }

            
            
            xmlChildList = XMLDoc.m_xmlDoc.GetElementsByTagName(Settings.UserControls.m_strCtrlDateStamp);
            NodeItem = xmlChildList[0];
            foreach (XmlNode Node in NodeItem)
            {
                sysCmbDatePosition.Items.Add(Node.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString());
            }

            // The node's children are read by position, so child 0 must hold the position value
            // and child 1 the format value.
            sysCmbDatePosition.SelectedText = f_xmlCtrl.ChildNodes[0].Attributes[XMLDoc.m_strAttribValue].Value.ToString();
            sysCmbDateFormat.SelectedText = f_xmlCtrl.ChildNodes[1].Attributes[XMLDoc.m_strAttribValue].Value.ToString();
        }

        private void sysChkDateStamp_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkDateStamp.Checked == true)
            {
                sysCmbDateFormat.Enabled = true;
                sysCmbDatePosition.Enabled = true;

            }
            else
            {
                sysCmbDateFormat.Enabled = false;
                sysCmbDatePosition.Enabled = false;
            }
        }
    }
}
