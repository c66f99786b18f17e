/*
 * Builds one grid row per source reader and checks each destination mailbox through
 * ADOperations.ValidateOffice365EmailID. The constructor fills each destination from the CSV
 * credentials or a placeholder. When the CSV supplied credentials, it checks every row once, and
 * the shared Constant.m_boolStopValidation flag keeps later constructions from repeating that
 * pass. Each finished cell edit rechecks its row. ValidateRow writes the outcome into cell tags
 * and the image. SetMailboxNameInvalid then folds every row's result into
 * GeneralSettings.m_bIsMailboxNameInvalid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Logger;
using TORTEZA.ADExchangeManager;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Writer.SysWriterCommon;
using ExportModule.Properties;
using static ExportModule.Settings;

namespace ExportModule.UserControls
{
    /// <summary>
    /// Mapping page of an export to Exchange or Office 365 from a folder tree: a row per checked
    /// mailbox, keyed by its reader ID in the row's Tag. Cell 2 is the destination mailbox, cell 3's
    /// Tag the destination that passed the check (Export copies it into the hidden cell 3), and
    /// cell 4 the result, with Tag "Valid" for a row that passed.
    /// </summary>
    public class MailboxMappingGridControl : UserControl
    {
        private const string CLASS_NAME = "MailboxMappingGridControl";
        /// <summary>
        /// Destination shown where the CSV gives none; ValidateRow rejects it before any lookup
        /// runs.
        /// </summary>
        internal const string m_strEnterMailboxName = "<Enter mailbox name here>";
        public static ExceptionLogger m_objLogFile = new ExceptionLogger(CLASS_NAME);

        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpMailbox;
        public GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridMailbox;

        /// <summary>
        /// Credentials from the CSV, keyed by reader ID.
        /// </summary>
        private Dictionary<string, UserCredentials> m_dictMailboxToCredentials;

        /// <summary>
        /// A row the CSV names starts with the CSV's user name, any other with the placeholder. A
        /// grid the CSV filled is checked once, until Back clears m_boolStopValidation.
        /// </summary>
        public MailboxMappingGridControl(Dictionary<string, UserCredentials> p_dictMailboxToCredentials, Dictionary<string, string> p_dictReaderID_FilePath, Dictionary<string, string> p_dictReaderID_MailboxName)
        {
            InitializeComponent();
            m_dictMailboxToCredentials = p_dictMailboxToCredentials;
            try
            {
                foreach (KeyValuePair<string, string> objReader in p_dictReaderID_FilePath)
                {
                    UserCredentials objCredentials;
                    string strDestination = p_dictMailboxToCredentials.TryGetValue(objReader.Key, out objCredentials) ? objCredentials.UserName : m_strEnterMailboxName;
                    // Cells in column order are source file, source mailbox name, destination, an
                    // empty hidden value and no image. A reader missing from
                    // p_dictReaderID_MailboxName throws here; the catch logs it, and the rows
                    // already added stay.
                    int intRow = sysDataGridMailbox.Rows.Add(objReader.Value, p_dictReaderID_MailboxName[objReader.Key], strDestination, "", null);
                    sysDataGridMailbox.Rows[intRow].Tag = objReader.Key;
                    // Starts empty, as ValidateRow also leaves it for a rejected destination.
                    sysDataGridMailbox.Rows[intRow].Cells[3].Tag = "";
                }
                if (p_dictMailboxToCredentials.Count > 0 && !Constant.m_boolStopValidation)
                {
                    foreach (DataGridViewRow objRow in sysDataGridMailbox.Rows)
                    {
                        ValidateRow(objRow);
                    }
                    Constant.m_boolStopValidation = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, CLASS_NAME, ex);
            }
            // Runs even after the loop threw. Rows never checked have no result tag, so they count
            // as invalid.
            SetMailboxNameInvalid();
        }

        private void sysDataGridMailbox_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Rechecks the edited row from its current cell 2 value, then recomputes the flag for
            // the whole page.
            ValidateRow(sysDataGridMailbox.Rows[e.RowIndex]);
            SetMailboxNameInvalid();
        }

        /// <summary>
        /// Checks the destination with the admin of the advanced settings, or with the CSV's user
        /// and password where the CSV gives a password. The placeholder is not valid.
        /// </summary>
        private void ValidateRow(DataGridViewRow p_objRow)
        {
            bool bValid = false;
            string strDestination = Convert.ToString(p_objRow.Cells[2].Value);
            try
            {
                // Either credentials object or its admin may be null, which gives a null user and
                // password.
                ExchangeUserCredentials objAdmin = ExportOptionView.ExpAs == ExportAs.Office365 ? GeneralSettings.m_objO365UserCredentials : GeneralSettings.m_objExchangeUserCredentials;
                string strUser = objAdmin?.UserAdmin?.UserName;
                string strPassword = objAdmin?.UserAdmin?.Password;
                UserCredentials objCredentials;
                if (m_dictMailboxToCredentials.TryGetValue((string)p_objRow.Tag, out objCredentials) && !string.IsNullOrEmpty(objCredentials.UserPass))
                {
                    strUser = objCredentials.UserName;
                    strPassword = objCredentials.UserPass;
                }
                // The placeholder short-circuits, so an unfilled row makes no lookup. A thrown
                // exception leaves bValid false.
                bValid = strDestination != m_strEnterMailboxName && new ADOperations().ValidateOffice365EmailID(strDestination, strUser, strPassword, GeneralSettings.m_boolSearchInSubdomain);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "ValidateRow", ex);
            }
            // Written after the try, so a failed check still marks the row Invalid and clears its
            // checked destination.
            p_objRow.Cells[3].Tag = bValid ? strDestination : "";
            p_objRow.Cells[4].Tag = bValid ? "Valid" : "Invalid";
            p_objRow.Cells[4].Value = bValid ? Resources.valid : Resources.Invalid;
        }

        /// <summary>
        /// Export refuses Exchange while any row has not passed the check.
        /// </summary>
        private void SetMailboxNameInvalid()
        {
            GeneralSettings.m_bIsMailboxNameInvalid = false;
            foreach (DataGridViewRow objRow in sysDataGridMailbox.Rows)
            {
                // Equals on the literal matches only the string Valid, so a null tag sets the
                // flag. With no rows the flag stays false.
                if (!"Valid".Equals(objRow.Cells[4].Tag))
                {
                    GeneralSettings.m_bIsMailboxNameInvalid = true;
                }
            }
        }

        /// <summary>
        /// AllowSort is set before the columns are added, because SysDataGridView fixes sortability
        /// as each column arrives. A NullValue of null keeps an unchecked row's image cell blank.
        /// </summary>
        private void InitializeComponent()
        {
            this.sysGrpMailbox = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysDataGridMailbox = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.sysGrpMailbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridMailbox)).BeginInit();
            this.SuspendLayout();
            // 
            // sysGrpMailbox
            // 
            this.sysGrpMailbox.Controls.Add(this.sysDataGridMailbox);
            this.sysGrpMailbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysGrpMailbox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGrpMailbox.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpMailbox.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpMailbox.Name = "sysGrpMailbox";
            this.sysGrpMailbox.TabIndex = 0;
            this.sysGrpMailbox.TabStop = false;
            this.sysGrpMailbox.Text = "Destination Mailboxes";
            // 
            // sysDataGridMailbox
            // 
            this.sysDataGridMailbox.AllowSort = false;
            this.sysDataGridMailbox.AllowUserToAddRows = false;
            this.sysDataGridMailbox.AllowUserToDeleteRows = false;
            this.sysDataGridMailbox.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridMailbox.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridMailbox.Columns.Add("SourceFile", "Source File");
            this.sysDataGridMailbox.Columns.Add("SourceMailbox", "Source Mailbox");
            this.sysDataGridMailbox.Columns.Add("DestinationMailbox", "Destination Mailbox");
            this.sysDataGridMailbox.Columns.Add("ValidatedMailbox", "Validated Mailbox");
            this.sysDataGridMailbox.Columns.Add(new System.Windows.Forms.DataGridViewImageColumn());
            this.sysDataGridMailbox.Columns[0].ReadOnly = true;
            this.sysDataGridMailbox.Columns[1].ReadOnly = true;
            this.sysDataGridMailbox.Columns[3].Visible = false;
            this.sysDataGridMailbox.Columns[4].DefaultCellStyle.NullValue = null;
            this.sysDataGridMailbox.Columns[4].HeaderText = "Valid";
            this.sysDataGridMailbox.Columns[4].ReadOnly = true;
            this.sysDataGridMailbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridMailbox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysDataGridMailbox.Name = "sysDataGridMailbox";
            this.sysDataGridMailbox.PagingSize = 0;
            this.sysDataGridMailbox.RowHeadersVisible = false;
            this.sysDataGridMailbox.TabIndex = 0;
            this.sysDataGridMailbox.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridMailbox_CellEndEdit);
            // 
            // MailboxMappingGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sysGrpMailbox);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = CLASS_NAME;
            this.Size = new System.Drawing.Size(719, 438);
            this.sysGrpMailbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridMailbox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
