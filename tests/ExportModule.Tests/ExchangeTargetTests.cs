/*
 * Exercises the Exchange export options view in two modes: a single typed mailbox through
 * UserValidationControl, and a folder tree mapped through MailboxMappingGridControl, optionally
 * filled from a CSV. Helpers write GeneralSettings directly, as the settings dialogs would, and
 * fire the controls' private handlers by name. They compare the message texts that Click collects
 * against Settings.Message. GeneralSettings and Constant are static, so whatever one step sets
 * stays for the rest of the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExportModule.UserControls;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace ExportModule.Tests
{
    public class ExchangeTargetTests : DialogTest
    {
        /// <summary>
        /// What a good Save of the Live Exchange settings leaves in GeneralSettings.
        /// </summary>
        private static void GiveLiveExchangeSettings()
        {
            // Both the admin name and the password are non-empty, which ValidateOffice365EmailID
            // requires before it looks at the address.
            Settings.GeneralSettings.m_objExchangeUserCredentials = new ExchangeUserCredentials { ExchangeServerIP = "127.0.0.1", ExchangeActDirIP = "127.0.0.1", UserAdmin = new Credentials("admin@example.com", "admin-pass") };
        }

        private static UserValidationControl EnterMailbox(ExportOptionView p_objView, string p_strMailbox)
        {
            // Single throws unless exactly one UserValidationControl sits in the panel.
            UserValidationControl objValidation = UI.Get<Control>(p_objView, "sysPnlControls").Controls.OfType<UserValidationControl>().Single();
            objValidation.sysTxtMailbox.Text = p_strMailbox;
            // Calls the Leave handler directly, so validation runs without any focus change.
            UI.Call(objValidation, "sysTxtMailbox_Leave", null, EventArgs.Empty);
            return objValidation;
        }

        private static string[] Click(ExportOptionView p_objView, string p_strButton, DialogResult p_Answer = DialogResult.OK)
        {
            // Tests pass Yes or No here where the CSV question appears.
            return UI.Run(() => UI.Get<Button>(p_objView, p_strButton).PerformClick(), null, p_Answer).ToArray();
        }

        /// <summary>
        /// Chooses Exchange in folder-tree mode with both mailboxes of the example tree checked.
        /// </summary>
        private ExportOptionView OpenTreeForExchange()
        {
            ExportOptionView objView = Open(true);
            UI.ChooseType(objView, "Exchange");
            objView.sysTreeView_ExportList.Nodes[0].Checked = true;
            return objView;
        }

        /// <summary>
        /// What choosing the CSV option and browsing to a file with these lines leaves in
        /// GeneralSettings.
        /// </summary>
        private static void UseCsv(string p_strLines)
        {
            // The temporary file receives the given lines verbatim, header included.
            string strCsv = Path.GetTempFileName();
            File.WriteAllText(strCsv, p_strLines);
            Settings.GeneralSettings.m_strExchUseCSV = true;
            Settings.GeneralSettings.m_strExchCSVFilePath = strCsv;
        }

        private static DataGridView MappingGrid(ExportOptionView p_objView)
        {
            return UI.Get<MailboxMappingGridControl>(p_objView, "ctrlMailboxMapping").sysDataGridMailbox;
        }

        private static void EnterDestination(DataGridView p_objGrid, int p_intRow, string p_strMailbox)
        {
            p_objGrid.Rows[p_intRow].Cells[2].Value = p_strMailbox;
            // Parent.Parent is the MailboxMappingGridControl, because its grid sits inside the
            // group box. The handler reads only the row index.
            UI.Call(p_objGrid.Parent.Parent, "sysDataGridMailbox_CellEndEdit", null, new DataGridViewCellEventArgs(2, p_intRow));
        }

        [Fact]
        public void ExchangeMailboxIsValidatedBeforeExport()
        {
            GiveLiveExchangeSettings();
            ExportOptionView objView = Open();
            UI.ChooseType(objView, "Exchange");

            // MailAddress cannot parse this text, so the check fails, the red label shows, and
            // Export answers only with the invalid-mailbox message.
            UserValidationControl objValidation = EnterMailbox(objView, "not an address");
            Assert.True(objValidation.sysLblInvalidMailbox.Visible);
            Assert.Equal(Settings.Message.m_strMailboxNameNotValid, objValidation.sysLblInvalidMailbox.Text);
            Assert.Equal(new[] { Settings.Message.m_MailboxNameInvalid }, Click(objView, "sysBtnExport"));

            EnterMailbox(objView, "jane.doe@example.com");
            Assert.False(objValidation.sysLblInvalidMailbox.Visible);
            Assert.Equal("jane.doe", Settings.GeneralSettings.m_strSamAccountName);
            // After a passing check, Export shows no message and the view closes as a completed
            // export.
            Assert.Empty(Click(objView, "sysBtnExport"));
            Assert.False(objView.ExportCanceled);
            Assert.True(objView.IsDisposed);
        }

        [Fact]
        public void MailboxWithoutTextOrAdminCredentialsIsNotValid()
        {
            ExportOptionView objView = Open();
            UI.ChooseType(objView, "Exchange");
            // No admin credentials exist yet in this test, so even a well-formed address is
            // rejected.
            Assert.True(EnterMailbox(objView, "jane.doe@example.com").sysLblInvalidMailbox.Visible);

            GiveLiveExchangeSettings();
            // With credentials set, an empty box is still rejected and sets the flag that Export
            // reads.
            Assert.True(EnterMailbox(objView, "").sysLblInvalidMailbox.Visible);
            Assert.True(Settings.GeneralSettings.m_bIsMailboxNameInvalid);
        }

        [Fact]
        public void CheckingAMailboxChecksItsFolders()
        {
            ExportOptionView objView = Open(true);
            TreeNode objAlice = objView.sysTreeView_ExportList.Nodes[0].Nodes[0];
            objAlice.Checked = true;

            // Checking a mailbox node checks each folder below it, while the second mailbox's
            // folder stays unchecked.
            Assert.True(objAlice.Nodes.Cast<TreeNode>().All(n => n.Checked));
            Assert.False(objView.sysTreeView_ExportList.Nodes[0].Nodes[1].Nodes[0].Checked);
        }

        [Fact]
        public void FolderTreeExportMapsEachMailboxAndClosesWhenAllAreValid()
        {
            ExportOptionView objView = Open(true);
            UI.ChooseType(objView, "Exchange");
            Assert.True(UI.Get<Control>(objView, "sysPnlControls").Controls.OfType<ExchangeExportControl>().Single().Visible);
            // Next with nothing checked stops at the select-folder message.
            Assert.Equal(new[] { Settings.Message.m_SelectFolderForExport }, Click(objView, "sysBtnNext"));

            objView.sysTreeView_ExportList.Nodes[0].Checked = true;
            // A checked tree without Exchange settings stops at the settings error.
            Assert.Equal(new[] { Settings.Message.m_strErrorExchangeSettings }, Click(objView, "sysBtnNext"));

            GiveLiveExchangeSettings();
            // With settings and no CSV, the mapping page opens without messages. Its rows are
            // Alice and then Bob, each starting with the placeholder.
            Assert.Empty(Click(objView, "sysBtnNext"));
            DataGridView objGrid = MappingGrid(objView);
            Assert.Equal(new[] { "Alice", "Bob" }, objGrid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            Assert.All(objGrid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(MailboxMappingGridControl.m_strEnterMailboxName, r.Cells[2].Value));

            // Each edit fires CellEndEdit, which rechecks the row. Once both rows pass, Export
            // shows nothing.
            EnterDestination(objGrid, 0, "alice@dest.example.com");
            EnterDestination(objGrid, 1, "bob@dest.example.com");
            Assert.Empty(Click(objView, "sysBtnExport"));
            Assert.False(objView.ExportCanceled);
        }

        [Fact]
        public void BackReturnsToTheOptions()
        {
            GiveLiveExchangeSettings();
            ExportOptionView objView = OpenTreeForExchange();
            Click(objView, "sysBtnNext");
            // Back discards the mapping control and restores the options page, with Next shown and
            // Export hidden.
            Click(objView, "sysBtnBack");

            Assert.True(UI.Get<Control>(objView, "sysPanelMainContainer").Visible);
            Assert.Null(UI.Get<MailboxMappingGridControl>(objView, "ctrlMailboxMapping"));
            Assert.True(UI.Get<Button>(objView, "sysBtnNext").Visible);
            Assert.False(UI.Get<Button>(objView, "sysBtnExport").Visible);
        }

        [Fact]
        public void CsvFillsTheRowsItNamesAndAsksAboutOthers()
        {
            GiveLiveExchangeSettings();
            ExportOptionView objView = OpenTreeForExchange();
            UseCsv("Mailbox,User,Password\nalice,alice@dest.example.com,alice-pass\ncarol,carol@dest.example.com,carol-pass\n");

            // The CSV names carol, whom the tree lacks, so Next raises the not-found question.
            // Answering No keeps the options page and builds no grid.
            Assert.Equal(new[] { Settings.Message.m_MailboxNotFound }, Click(objView, "sysBtnNext", DialogResult.No));
            Assert.Null(UI.Get<MailboxMappingGridControl>(objView, "ctrlMailboxMapping"));

            // Answering Yes opens the grid. Alice's row takes the CSV user and passes with the CSV
            // password during construction. Bob's row keeps the placeholder and fails, and the
            // one-time check flag is set.
            Click(objView, "sysBtnNext", DialogResult.Yes);
            DataGridView objGrid = MappingGrid(objView);
            Assert.Equal("alice@dest.example.com", objGrid.Rows[0].Cells[2].Value);
            Assert.Equal("Valid", objGrid.Rows[0].Cells[4].Tag);
            Assert.Equal("Invalid", objGrid.Rows[1].Cells[4].Tag);
            Assert.True(Settings.Constant.m_boolStopValidation);

            // The blank row stops Export.
            Assert.Equal(new[] { Settings.Message.m_MailboxNameInvalid }, Click(objView, "sysBtnExport"));
            Assert.True(objView.Visible);
        }

        [Fact]
        public void CsvRowWithoutAUserIsReportedUnreadable()
        {
            GiveLiveExchangeSettings();
            ExportOptionView objView = OpenTreeForExchange();
            // A line with a mailbox but no user makes Next report the CSV file error.
            UseCsv("Mailbox,User,Password\nalice\n");

            Assert.Equal(new[] { Settings.Message.m_strCsvFileError }, Click(objView, "sysBtnNext"));
        }
    }
}
