/*
 * A Windows Forms control offering an optional from/to date filter, built from an XML node that
 * supplies the group box colour, the checkbox caption, font and checked state, and child nodes
 * holding the two dates. Ticking the checkbox enables both date pickers. Every change to either
 * picker re-runs one validation handler. It writes the result to the shared static
 * Settings.Constant.m_IsInvalidSettings flag and shows or hides a red label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using Logger;
using static ExportModule.Settings;

namespace ExportModule.UserControls
{
    public class DateFilterControl : UserControl
    {
        #region Variables
        private const string CLASS_NAME = "DateFilterControl";
        /// <summary>
        /// Static, so all instances share one logger, and each XML-built instance replaces it. The
        /// parameterless constructor never creates it.
        /// </summary>
        public static ExceptionLogger m_objLogFile;

        
        System.Drawing.Color objColor;
        String[] f_colorCode;

        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGroupBoxFilterOptions;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel1;
        private GalneVan.Tools.SysLabel.SysLabel sysLblFrom;
        private GalneVan.Tools.SysLabel.SysLabel sysLblTo;
        internal System.Windows.Forms.DateTimePicker dateTimePickerFromDate;
        internal System.Windows.Forms.DateTimePicker dateTimePickerToDate;
        public GalneVan.Tools.SysCheckBox.SysCheckBox sysCheckBoxDateFilter;
        public GalneVan.Tools.SysLabel.SysLabel syslblInvalidDate;
        
        #endregion

        #region Constructor

        public DateFilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attributes are read in order inside one try block. A missing attribute or bad value
        /// throws, gets logged, and stops processing. Settings applied before the failure stay, and
        /// the rest keep their designer defaults.
        /// </summary>
        public DateFilterControl(XmlNode xmlNode)
        {
            InitializeComponent();

            m_objLogFile = new ExceptionLogger(CLASS_NAME);

            try
            {
                // A comma means an R,G,B triple: "240,248,255" becomes FromArgb(240, 248, 255).
                // Fewer than three parts, non-numbers or values outside 0–255 throw. Any other
                // text is looked up as a colour name.
                if (xmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Contains(","))
                {
                    f_colorCode = xmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString().Split(',');

                    objColor = System.Drawing.Color.FromArgb(int.Parse(f_colorCode[0]), int.Parse(f_colorCode[1]), int.Parse(f_colorCode[2]));
                }
                else
                {
                    objColor = System.Drawing.Color.FromName(xmlNode.Attributes[XMLDoc.m_strAttribBackColor].Value.ToString());
                }

               sysGroupBoxFilterOptions.BackColor = objColor;

                sysCheckBoxDateFilter.Text = xmlNode.Attributes[XMLDoc.m_strAttribDisplayName].Value.ToString();
                // Only the font family comes from XML; size and bold style are fixed.
                sysCheckBoxDateFilter.Font  = new System.Drawing.Font(xmlNode.Attributes[XMLDoc.m_strAttribFont].Value.ToString(), 8.25F, System.Drawing.FontStyle.Bold);
                // Setting Checked to true raises CheckedChanged, which enables the pickers. They
                // start disabled.
                sysCheckBoxDateFilter.Checked = Convert.ToBoolean(xmlNode.Attributes[XMLDoc.m_strAttribValue].Value.ToString());                

                if (xmlNode.HasChildNodes)
                {
                    foreach (XmlNode objXmlNodeDatefilter in xmlNode.ChildNodes)
                    {
                        // A child with an empty value is skipped, so its picker keeps its default.
                        // Each assignment below raises ValueChanged, so validation compares
                        // against whatever the other picker holds at that moment. Child order
                        // therefore affects the intermediate results.
                        if (!String.IsNullOrEmpty(objXmlNodeDatefilter.Attributes[XMLDoc.m_strAttribValue].Value.ToString()))
                        {
                            // Only the two configured node names are used; other children are
                            // ignored.
                            if (objXmlNodeDatefilter.Name == Settings.UserControls.m_strDateFilterControlFromDate)
                            {
                                if (!String.IsNullOrEmpty(objXmlNodeDatefilter.Attributes[XMLDoc.m_strAttribValue].Value.ToString()))
                                {
                                    dateTimePickerFromDate.Value = Convert.ToDateTime(objXmlNodeDatefilter.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                }
                                else
                                {
                                    dateTimePickerFromDate.Value = DateTime.Now;
                                }
                            }
                            else if (objXmlNodeDatefilter.Name == Settings.UserControls.m_strDateFilterControlToDate)
                            {
                                if (!String.IsNullOrEmpty(objXmlNodeDatefilter.Attributes[XMLDoc.m_strAttribValue].Value.ToString()))
                                {
                                    // When the same-dates attribute is true, the To date becomes
                                    // midnight of the previous day. For example, 15:30 on day 10
                                    // becomes 00:00 on day 9.
                                    if (bool .Parse(objXmlNodeDatefilter.Attributes [XMLDoc.m_strSameDates].Value.ToString()))
                                    {
                                        dateTimePickerToDate.Value = Convert.ToDateTime(objXmlNodeDatefilter.Attributes[XMLDoc.m_strAttribValue].Value.ToString());
                                        TimeSpan objTimeToSubtract = new TimeSpan(24, 0, 0);
                                        dateTimePickerToDate.Value = dateTimePickerToDate.Value.Date.Subtract(objTimeToSubtract);
                                    }
                                    else
                                    {
                                        dateTimePickerToDate.Value = Convert.ToDateTime(objXmlNodeDatefilter.Attributes[XMLDoc.m_strAttribValue].Value.ToString());                                        
                                    }

                                }
                                else
                                {
                                    dateTimePickerToDate.Value = DateTime.Now;
                                }
                            }
                        }                       
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, CLASS_NAME, ex);
            }

        }
        #endregion

        #region Methods And Events    | Custom Methods and Event Properties First then Control Events and their Properties      |     Event Wise Order if Possible

        /// <summary>
        /// The pickers stay editable only while the filter is ticked.
        /// </summary>
        private void sysCheckBoxDateFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (sysCheckBoxDateFilter.Checked)
            {
                dateTimePickerFromDate.Enabled = true;
                dateTimePickerToDate.Enabled = true;
            }
            else
            {
                dateTimePickerFromDate.Enabled = false;
                dateTimePickerToDate.Enabled = false;
            }
        }

        /// <summary>
        /// Both pickers share this handler. A positive comparison means From is later than To.
        /// Equal values, including identical times, count as valid. The flag is static, so the most
        /// recent check in any instance decides its value.
        /// </summary>
        private void dateTimePickerToDate_ValueChanged(object sender, EventArgs e)
        {
            int iCompare = DateTime.Compare(dateTimePickerFromDate.Value, dateTimePickerToDate.Value);

            if (iCompare > 0)
            {
                Settings.Constant.m_IsInvalidSettings = true;
                syslblInvalidDate.Visible = true;
            }
            else
            {
                Settings.Constant.m_IsInvalidSettings = false;
                syslblInvalidDate.Visible = false;
            }
        }
        #endregion    

        #region Component Designer generated code

        /// <summary>
        /// Frees designer-created components before the base control is disposed.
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
        /// Designer layout places the control in a fixed 638x90 area with both pickers disabled and
        /// the invalid-date label hidden. Both pickers' ValueChanged events are wired to the same
        /// validation handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.sysGroupBoxFilterOptions = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.syslblInvalidDate = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblFrom = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysLblTo = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysCheckBoxDateFilter = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.dateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.sysPanel1 = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysGroupBoxFilterOptions.SuspendLayout();
            this.sysPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysGroupBoxFilterOptions
            // 
            this.sysGroupBoxFilterOptions.Controls.Add(this.syslblInvalidDate);
            this.sysGroupBoxFilterOptions.Controls.Add(this.sysLblFrom);
            this.sysGroupBoxFilterOptions.Controls.Add(this.sysLblTo);
            this.sysGroupBoxFilterOptions.Controls.Add(this.sysCheckBoxDateFilter);
            this.sysGroupBoxFilterOptions.Controls.Add(this.dateTimePickerToDate);
            this.sysGroupBoxFilterOptions.Controls.Add(this.dateTimePickerFromDate);
            this.sysGroupBoxFilterOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGroupBoxFilterOptions.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysGroupBoxFilterOptions.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGroupBoxFilterOptions.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGroupBoxFilterOptions.Location = new System.Drawing.Point(0, 0);
            this.sysGroupBoxFilterOptions.Margin = new System.Windows.Forms.Padding(0);
            this.sysGroupBoxFilterOptions.Name = "sysGroupBoxFilterOptions";
            this.sysGroupBoxFilterOptions.Padding = new System.Windows.Forms.Padding(0);
            this.sysGroupBoxFilterOptions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sysGroupBoxFilterOptions.Size = new System.Drawing.Size(638, 90);
            this.sysGroupBoxFilterOptions.TabIndex = 14;
            this.sysGroupBoxFilterOptions.TabStop = false;
            this.sysGroupBoxFilterOptions.Text = "                                       ";
            // 
            // syslblInvalidDate
            // 
            this.syslblInvalidDate.AutoSize = true;
            this.syslblInvalidDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblInvalidDate.ForeColor = System.Drawing.Color.Red;
            this.syslblInvalidDate.Location = new System.Drawing.Point(528, 59);
            this.syslblInvalidDate.Movable = false;
            this.syslblInvalidDate.Name = "syslblInvalidDate";
            this.syslblInvalidDate.Size = new System.Drawing.Size(68, 13);
            this.syslblInvalidDate.TabIndex = 16;
            this.syslblInvalidDate.Text = "Invalid Date";
            this.syslblInvalidDate.Visible = false;
            // 
            // sysLblFrom
            // 
            this.sysLblFrom.AutoSize = true;
            this.sysLblFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblFrom.Location = new System.Drawing.Point(88, 23);
            this.sysLblFrom.Movable = false;
            this.sysLblFrom.Name = "sysLblFrom";
            this.sysLblFrom.Size = new System.Drawing.Size(75, 13);
            this.sysLblFrom.TabIndex = 14;
            this.sysLblFrom.Text = "From Date    :";
            // 
            // sysLblTo
            // 
            this.sysLblTo.AutoSize = true;
            this.sysLblTo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblTo.Location = new System.Drawing.Point(102, 60);
            this.sysLblTo.Movable = false;
            this.sysLblTo.Name = "sysLblTo";
            this.sysLblTo.Size = new System.Drawing.Size(61, 13);
            this.sysLblTo.TabIndex = 15;
            this.sysLblTo.Text = "To Date    :";
            // 
            // sysCheckBoxDateFilter
            // 
            this.sysCheckBoxDateFilter.AutoSize = true;
            this.sysCheckBoxDateFilter.Location = new System.Drawing.Point(13, 1);
            this.sysCheckBoxDateFilter.Name = "sysCheckBoxDateFilter";
            this.sysCheckBoxDateFilter.Size = new System.Drawing.Size(15, 14);
            this.sysCheckBoxDateFilter.TabIndex = 13;
            this.sysCheckBoxDateFilter.UseVisualStyleBackColor = true;
            this.sysCheckBoxDateFilter.CheckedChanged += new System.EventHandler(this.sysCheckBoxDateFilter_CheckedChanged);
            // 
            // dateTimePickerToDate
            // 
            this.dateTimePickerToDate.Enabled = false;
            this.dateTimePickerToDate.Location = new System.Drawing.Point(233, 53);
            this.dateTimePickerToDate.Name = "dateTimePickerToDate";
            this.dateTimePickerToDate.Size = new System.Drawing.Size(280, 22);
            this.dateTimePickerToDate.TabIndex = 12;
            this.dateTimePickerToDate.ValueChanged += new System.EventHandler(this.dateTimePickerToDate_ValueChanged);
            // 
            // dateTimePickerFromDate
            // 
            this.dateTimePickerFromDate.Enabled = false;
            this.dateTimePickerFromDate.Location = new System.Drawing.Point(232, 16);
            this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
            this.dateTimePickerFromDate.Size = new System.Drawing.Size(281, 22);
            this.dateTimePickerFromDate.TabIndex = 9;
            this.dateTimePickerFromDate.ValueChanged += new System.EventHandler(this.dateTimePickerToDate_ValueChanged);
            // 
            // sysPanel1
            // 
            this.sysPanel1.Controls.Add(this.sysGroupBoxFilterOptions);
            this.sysPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel1.DoubleBuffer = false;
            this.sysPanel1.IsCurledEdge = false;
            this.sysPanel1.Location = new System.Drawing.Point(0, 0);
            this.sysPanel1.Movable = false;
            this.sysPanel1.Name = "sysPanel1";
            this.sysPanel1.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.BorderColor);
            this.sysPanel1.Size = new System.Drawing.Size(638, 90);
            this.sysPanel1.TabIndex = 15;
            // 
            // DateFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysPanel1);
            this.Name = "DateFilterControl";
            this.Size = new System.Drawing.Size(638, 90);
            this.sysGroupBoxFilterOptions.ResumeLayout(false);
            this.sysGroupBoxFilterOptions.PerformLayout();
            this.sysPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
