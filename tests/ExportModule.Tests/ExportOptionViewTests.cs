/*
 * Drives an ExportOptionView through the UI helpers and checks what it shows and what it writes.
 * The view is checked through its controls, through the static ExportOptionView.ExpAs and through
 * Settings.GeneralSettings. Each test opens a fresh view through DialogTest, whose constructor
 * first restores the settings file and resets the shared settings. Type changes go through
 * UI.ChooseType, which calls the same grid click handler a mouse click reaches. Modal windows are
 * answered inside UI.Run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ExportModule.UserControls;
using GalneVan;
using Xunit;

namespace ExportModule.Tests
{
    public class ExportOptionViewTests : DialogTest
    {
        [Fact]
        public void StartShowsHeaderAndExportTypesWithFirstChosen()
        {
            ExportOptionView objView = Open();
            // Column 0 of each grid row holds the chosen check as a bool, and column 1 holds the
            // type text that UI.ChooseType matches on.
            DataGridView objGrid = UI.Get<DataGridView>(objView, "sysDataGridViewExportOptionHolder");

            Assert.Equal("Export Options", UI.Get<Label>(objView, "sysLblTitle").Text);
            Assert.NotNull(UI.Get<Panel>(objView, "sysPnl_Title").BackgroundImage);
            Assert.Equal("Export", UI.Get<Button>(objView, "sysBtnExport").Text);
            string[] types = objGrid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
            // Eleven types in grid order; the strings must match the cell text exactly, since
            // ChooseType finds rows by this text.
            Assert.Equal(new[] { "PST", "vCard", "CSV", "EML", "MSG", "PDF", "HTML", "MBOX", "Print", "Exchange", "Office365" }, types);
            // Exactly one chosen row at start: one true followed by ten false.
            Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 10)), objGrid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells[0].Value));
            // ExpAs is read off the class, not the instance, and follows the chosen row.
            Assert.Equal(Settings.ExportAs.PST, ExportOptionView.ExpAs);
        }

        [Fact]
        public void ChosenRowStaysSingleAndViewFollowsType()
        {
            ExportOptionView objView = Open();
            DataGridView objGrid = UI.Get<DataGridView>(objView, "sysDataGridViewExportOptionHolder");
            // Panel and destination group are fetched once, so the later checks test whether these
            // same instances are removed and put back.
            Control objPanel = UI.Get<Control>(objView, "sysPnlControls");
            Control objDestination = UI.Get<Control>(objView, "sysGrpDestination");

            // With the starting PST row chosen, all four of these controls are on screen.
            Assert.True(UI.Get<CheckBox>(objView, "sysChkUseOutlook").Visible);
            Assert.True(UI.Get<Button>(objView, "sysBtnAdvSettings").Visible);
            Assert.True(UI.Get<CheckBox>(objView, "sysChkSkipSystemFolders").Visible);
            Assert.True(UI.Get<LinkLabel>(objView, "lnkLblSystemFolders").Visible);

            // CSV hides the system-folder checkbox and its link.
            UI.ChooseType(objView, "CSV");
            Assert.False(UI.Get<CheckBox>(objView, "sysChkSkipSystemFolders").Visible);
            Assert.False(UI.Get<LinkLabel>(objView, "lnkLblSystemFolders").Visible);

            UI.ChooseType(objView, "vCard");
            Assert.Equal(Settings.ExportAs.vCard, ExportOptionView.ExpAs);
            Assert.True(UI.Get<CheckBox>(objView, "sysChkMergeVcard").Visible);
            Assert.False(UI.Get<CheckBox>(objView, "sysChkUseOutlook").Visible);

            UI.ChooseType(objView, "Print");
            Assert.Equal(Settings.ExportAs.PRINT, ExportOptionView.ExpAs);
            // Print hides the destination group.
            Assert.False(objDestination.Visible);

            UI.ChooseType(objView, "EML");
            Assert.Equal(Settings.ExportAs.EML, ExportOptionView.ExpAs);
            Assert.True(objDestination.Visible);

            UI.ChooseType(objView, "Exchange");
            Assert.Equal(Settings.ExportAs.EXCHANGE, ExportOptionView.ExpAs);
            // The EXCHANGE type takes the destination group out of the panel rather than just
            // hiding it.
            Assert.False(objPanel.Controls.Contains(objDestination));
            // Single fails unless exactly one UserValidationControl was added to the panel.
            UserValidationControl objMailbox = objPanel.Controls.OfType<UserValidationControl>().Single();
            Assert.True(objMailbox.Visible);
            // The control's first child is sized to fill it.
            Assert.Equal(objMailbox.Size, objMailbox.Controls[0].Size);

            UI.ChooseType(objView, "PST");
            // Choosing the already chosen row a second time must still leave a single checked row,
            // as counted below.
            UI.ChooseType(objView, "PST");
            Assert.True(objPanel.Controls.Contains(objDestination));
            Assert.True(UI.Get<CheckBox>(objView, "sysChkSkipSystemFolders").Visible);
            Assert.True(UI.Get<LinkLabel>(objView, "lnkLblSystemFolders").Visible);
            Assert.Equal(1, objGrid.Rows.Cast<DataGridViewRow>().Count(r => (bool)r.Cells[0].Value));
            // The chosen type is also stored as its grid text in the general settings.
            Assert.Equal("PST", Settings.GeneralSettings.m_strSelectedExportType);

            UI.ChooseType(objView, "vCard");
            Assert.False(UI.Get<LinkLabel>(objView, "lnkLblSystemFolders").Visible);
        }

        [Fact]
        public void CheckboxesSetTheirGeneralSettings()
        {
            ExportOptionView objView = Open();
            // Setting Checked raises CheckedChanged, so each box writes its setting without a
            // click.
            UI.Get<CheckBox>(objView, "sysChkUseOutlook").Checked = true;
            UI.Get<CheckBox>(objView, "sysChkSkipSystemFolders").Checked = true;
            UI.Get<CheckBox>(objView, "sysChkBxMaintainFolderHirarchy").Checked = true;
            UI.Get<CheckBox>(objView, "sysChkMergeVcard").Checked = true;

            Assert.True(Settings.GeneralSettings.m_bUseOutlook);
            Assert.True(Settings.GeneralSettings.m_bSkipSystemFolder);
            Assert.True(Settings.GeneralSettings.m_bMaintainFolderHirarchy);
            Assert.True(Settings.GeneralSettings.m_ExportInToSingleVcard);

            // Unchecking writes the setting back to false.
            UI.Get<CheckBox>(objView, "sysChkUseOutlook").Checked = false;
            Assert.False(Settings.GeneralSettings.m_bUseOutlook);
        }

        [Fact]
        public void BrowseSetsTheDestination()
        {
            ExportOptionView objView = Open();
            // The Browse click opens a modal folder window; the callback picks the first root node
            // and presses OK, which ends the nested loop.
            UI.Run(() => UI.Get<Button>(objView, "sysBtnDestination").PerformClick(), objForm =>
            {
                // First TreeView in depth-first order of the window's controls.
                TreeView objFolders = UI.Descendants(objForm).OfType<TreeView>().First();
                objFolders.SelectedNode = objFolders.Nodes[0];
                UI.Descendants(objForm).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });

            string strPath = UI.Get<TextBox>(objView, "txtbxDestinationPath").Text;
            // Only non-emptiness is asserted, since the path depends on the folder tree, but the
            // text box and the setting must agree.
            Assert.NotEmpty(strPath);
            Assert.Equal(strPath, Settings.GeneralSettings.m_strDestinationFolderPath);
        }

        [Fact]
        public void SystemFoldersLinkOpensTheExplanation()
        {
            LinkLabel objLink = UI.Get<LinkLabel>(Open(), "lnkLblSystemFolders");
            Assert.True(objLink.Visible);
            string strText = null;
            // OnLinkClicked is protected, so it is called through reflection with the first link,
            // the path a real click takes.
            UI.Run(() => UI.Call(objLink, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(objLink.Links[0])), objForm =>
            {
                // The explanation window must hold exactly one label and one button, or Single
                // throws inside the callback and Run rethrows it.
                strText = objForm.Controls.OfType<Label>().Single().Text;
                objForm.Controls.OfType<Button>().Single().PerformClick();
            });

            // The match ignores case.
            Assert.Contains("system folders", strText, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void PdfSettingsAreTheDefaults()
        {
            // Read from a fresh view over the restored settings file.
            var objPdf = Open().GetPdfSettings();

            // Paper values and margins are all compared as text.
            Assert.Equal(new[] { "Letter", "Landscape", "2.0", "2.0", "2.0", "2.0" },
                new[] { objPdf.Paper_Size, objPdf.Paper_Orientation, objPdf.Top_Margin, objPdf.Bottom_Margin, objPdf.Left_Margin, objPdf.Right_Margin });
            Assert.False(objPdf.BatesNumbering);
            // Bates numbering is off, yet its settings object is still present.
            Assert.NotNull(objPdf.PdfBatesNum);
        }

        [Fact]
        public void LocalizedTextsAreRead()
        {
            XmlDocument objDoc = new XmlDocument();
            // VcardVersion is built from an inline XML node rather than from the settings file.
            objDoc.LoadXml("<VcardVersion><Versions><a value='False'/><b value='True'/><c value='False'/><d value='True'/></Versions></VcardVersion>");
            VcardVersion objVcard = new VcardVersion(objDoc.DocumentElement);

            Assert.Equal("Yes", CommonGalneVan.ALERTMESSAGE_BUTTON_YES);
            Assert.Equal("Internet connection is not available", CommonGalneVan.INTERNET_CONNECTION_IS_NOT_AVAILABLE);
            // The resource string is read in the application's current language.
            Assert.Equal("vCard 4.0   (Suitable for Cloud Server)", Classes.Commons.ClassObjects.ResourceStrManager.GetString("VCARDVERSION_RDBV4", Classes.Commons.Strings.AppLanguage));
            Assert.Equal("vCard 2.1   (Suitable for Mobile and Desktop ...", objVcard.rdbv2.Text);
            Assert.True(objVcard.rdbv3.Checked);
            Assert.True(Settings.DefalutVcardSettings.Vcard3_0);
            Assert.True(Settings.GeneralSettings.m_ExportInToSingleVcard);
        }

        [Fact]
        public void AnErrorLandsInTheLogFile()
        {
            // CheckChildNodes gets a null node; since UI.Call rethrows what the handler throws,
            // the test passes only if the view logs the error instead of throwing.
            UI.Call(Open(), "CheckChildNodes", null, true);

            string strLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExportModule.log");
            // FileShare.ReadWrite lets the log be read while the program may still have it open
            // for writing.
            using (StreamReader objReader = new StreamReader(new FileStream(strLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("ExportOptionView.CheckChildNodes: TreeNode is null", objReader.ReadToEnd());
            }
        }
    }
}
