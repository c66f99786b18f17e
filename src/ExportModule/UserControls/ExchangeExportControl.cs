/*
 * Lets the user choose how Exchange or Office 365 export destinations are given: typed in on a
 * later page, or read from a CSV file. Choices are not kept in the control but written straight
 * into static GeneralSettings fields: the use-CSV flag, the enter-mailbox flag and the CSV path.
 * Both radio buttons' Click events go to rdoBtnCsv_Click, which reads rdoBtnCsv.Checked to pick a
 * branch. The constructor changes the label texts by export type, and any other ExportAs value
 * keeps the designer texts.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using static ExportModule.Settings;
using Logger;

namespace ExportModule.UserControls
{
    public partial class ExchangeExportControl : UserControl
    {
        ExportSettings objExportSettings = new ExportSettings(true, null);
        public static ExceptionLogger m_objLogFile;
        string CLASS_NAME = "ExchangeExportControl";

        public ExchangeExportControl(ExportAs p_ExpAs)
        {
            // The logger field is static, so each new instance replaces the logger used by every
            // instance.
            m_objLogFile = new ExceptionLogger(CLASS_NAME);
            InitializeComponent();

            if (p_ExpAs == ExportAs.EXCHANGE)
            {
                lbl_MailboxExplanation.Text = "(Enter Mailbox (SMTP address) on next page)";
                rdoBtnCsv.Text = "Provide destination Mailbox(SMTP address) from CSV";
            }
            else if (p_ExpAs == ExportAs.Office365)
            {
                lbl_MailboxExplanation.Text = "(Enter O365 Account on next page)";
                rdoBtnCsv.Text = "Provide destination 365 Account from CSV";
            }
        }
        
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The sample file is looked for beside the running assembly and opened with the
                // shell's program for .csv; errors such as a missing file are logged under
                // "LinkSampleCSVClick" and not shown to the user.
                string f_strExamplePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\sample.csv";
                Process.Start(f_strExamplePath);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError(CLASS_NAME, "LinkSampleCSVClick", objException.Message); 
            }
        }

        private void btnCsvBrowse_Click(object sender, EventArgs e)
        {

            OpenFileDialog f_Selectfile = new OpenFileDialog();
            f_Selectfile.Filter = "CSV Files(*.csv)|*.csv";
            // If the dialog is cancelled, the text box and the stored path are left as they were.
            if (DialogResult.OK == f_Selectfile.ShowDialog())
            {
                if (f_Selectfile.FileName != string.Empty)
                {
                    txtExportToExchangeCSVFile.Text = f_Selectfile.FileName;
                    GeneralSettings.m_strExchCSVFilePath = f_Selectfile.FileName;
                }
            }
            f_Selectfile.Dispose();
        }

        private void rdoBtnCsv_Click(object sender, EventArgs e)
        {
            if (rdoBtnCsv.Checked == true)
            {
                GeneralSettings.m_strExchUseCSV = true;
                GeneralSettings.m_strExchEnterMailbox = false;
                // Switching to CSV empties the box but keeps any earlier stored path until a new
                // file is chosen; switching back to mailbox clears that path as well.
                txtExportToExchangeCSVFile.Text = "";
                txtExportToExchangeCSVFile.Enabled = true;
                btnCsvBrowse.Enabled = true;
            }
            else
            {
                GeneralSettings.m_strExchUseCSV = false;
                GeneralSettings.m_strExchEnterMailbox = true;
                GeneralSettings.m_strExchCSVFilePath = "";
                txtExportToExchangeCSVFile.Text = "";
                txtExportToExchangeCSVFile.Enabled = false;
                btnCsvBrowse.Enabled = false;
            }
        }

        private void ExchangeExportControl_Validated(object sender, EventArgs e)
        {
           
        }
    }
}
