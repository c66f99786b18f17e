/*
 * Tests the advanced settings dialog, ExportSettings, together with the Export and Cancel buttons
 * of the main view. The dialog is opened from the view with key A and driven inside UI.Run, whose
 * callback runs while the dialog is modal. Each Save returns the alert it raised, and the test
 * compares that alert with the Settings.Message texts. The saved state is then checked in
 * Settings.GeneralSettings and in the XML settings file that DialogTest restores before each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ExportModule.UserControls;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace ExportModule.Tests
{
    public class ExportSettingsTests : DialogTest
    {
        /// <summary>
        /// Fixed start of the date range; the other dates are built from it by adding days.
        /// </summary>
        private static readonly DateTime m_dtFrom = new DateTime(2026, 5, 1);

        /// <summary>
        /// Opens the advanced settings with key A, as the user does, and hands the dialog to
        /// p_OnSettings.
        /// </summary>
        private static void OpenAdvancedSettings(ExportOptionView p_objView, Action<ExportSettings> p_OnSettings)
        {
            // The key handler is called directly; the cast expects the first new window to be
            // ExportSettings. Every caller ends its callback with a save that passes or with
            // Cancel.
            UI.Run(() => UI.Call(p_objView, "ExportOptionView_KeyDown", null, new KeyEventArgs(Keys.A)), objForm => p_OnSettings((ExportSettings)objForm));
        }

        private static T ControlOnTab<T>(ExportSettings p_objSettings) where T : Control
        {
            // Looks only at the tab selected for the current type; Single needs exactly one
            // control of type T there.
            return UI.Get<TabControl>(p_objSettings, "sysTabSettings").SelectedTab.Controls.OfType<T>().Single();
        }

        private static string Save(ExportSettings p_objSettings)
        {
            // Single fails if the save raised no alert or more than one.
            return UI.Run(() => UI.Get<Button>(p_objSettings, "sysBtnSave").PerformClick()).Single();
        }

        /// <summary>
        /// Only the server IP field's Leave handler is raised; the tests below show a bad directory
        /// IP is refused after it as well.
        /// </summary>
        private static void Leave(LiveExchange p_objLiveExchange, string p_strServerIP, string p_strActDirIP)
        {
            p_objLiveExchange.sysTxtServerIP.Text = p_strServerIP;
            p_objLiveExchange.sysTxtActDirIP.Text = p_strActDirIP;
            UI.Call(p_objLiveExchange, "sysTxtServerIP_Leave", null, EventArgs.Empty);
        }

        private XmlNode SavedNode(string p_strExportType, string p_strControl)
        {
            XmlDocument objDoc = new XmlDocument();
            objDoc.LoadXml(SettingsFile);
            // Reads the file anew on each call; the XPath picks the control element under the
            // Settings node whose ExportType attribute matches, and returns null if none does.
            return objDoc.SelectSingleNode("//ExportTabSettings/Settings[@ExportType='" + p_strExportType + "']/" + p_strControl);
        }

        [Fact]
        public void PstDateFilterRefusesAReversedRangeAndSavesAGoodOne()
        {
            ExportOptionView objView = Open();
            string strRefused = null, strSaved = null;
            OpenAdvancedSettings(objView, objSettings =>
            {
                DateFilterControl objFilter = ControlOnTab<DateFilterControl>(objSettings);
                // The checkbox turns the filter on, so the dates are checked.
                objFilter.sysCheckBoxDateFilter.Checked = true;
                objFilter.dateTimePickerFromDate.Value = m_dtFrom;
                // The end lies one day before the start, so the invalid-date label shows.
                objFilter.dateTimePickerToDate.Value = m_dtFrom.AddDays(-1);
                Assert.True(objFilter.syslblInvalidDate.Visible);
                strRefused = Save(objSettings);
                // A refused save leaves the dialog open.
                Assert.True(objSettings.Visible);

                // A 30-day range from the start date passes.
                objFilter.dateTimePickerToDate.Value = m_dtFrom.AddDays(30);
                strSaved = Save(objSettings);
            });

            Assert.Equal(Settings.Message.m_strInvalidSettings, strRefused);
            Assert.Equal(Settings.Message.m_strSettingsSaveSuccessfully, strSaved);
            Assert.True(Settings.GeneralSettings.m_bApplyDateFilter);
            Assert.Equal(m_dtFrom, Settings.GeneralSettings.m_FromDate);
            Assert.Equal(m_dtFrom.AddDays(30), Settings.GeneralSettings.m_ToDate);
            XmlNode xmlFilter = SavedNode("PST", "DateFilterControl");
            // The filter's on state is saved as the text True in its value attribute.
            Assert.Equal("True", xmlFilter.Attributes["value"].Value);
            // The stored start date is text, parsed back here for comparison.
            Assert.Equal(m_dtFrom, Convert.ToDateTime(xmlFilter["FromDate"].Attributes["value"].Value));
        }

        [Fact]
        public void ExchangeSettingsRefuseABadIPAndThenPassTheCredentialsCheck()
        {
            ExportOptionView objView = Open();
            UI.ChooseType(objView, "Exchange");
            string strRefused = null, strDirectoryRefused = null, strSaved = null;
            OpenAdvancedSettings(objView, objSettings =>
            {
                LiveExchange objLiveExchange = ControlOnTab<LiveExchange>(objSettings);
                // The test expects index 3 to be saved as the ServerVersion text asserted below.
                objLiveExchange.comBxExchangeVersion.SelectedIndex = 3;
                objLiveExchange.sysTxtBxAdminName.Text = "admin@example.com";
                objLiveExchange.sysTxtBxAdminPass.Text = "secret-pass";
                // 300 is out of range for an IPv4 octet, which runs from 0 to 255.
                Leave(objLiveExchange, "300.1.1.1", "127.0.0.1");
                strRefused = Save(objSettings);
                // Same bad address, now in the directory field.
                Leave(objLiveExchange, "127.0.0.1", "300.1.1.1");
                strDirectoryRefused = Save(objSettings);

                Leave(objLiveExchange, "127.0.0.1", "127.0.0.1");
                strSaved = Save(objSettings);
            });

            Assert.Equal(Settings.Message.m_strInvalidSettings, strRefused);
            Assert.Equal(Settings.Message.m_strInvalidSettings, strDirectoryRefused);
            Assert.Equal(Settings.Message.m_strSettingsSaveSuccessfully, strSaved);
            ExchangeUserCredentials objCredentials = Settings.GeneralSettings.m_objExchangeUserCredentials;
            Assert.Equal(new[] { "127.0.0.1", "127.0.0.1", "admin@example.com", "secret-pass" },
                new[] { objCredentials.ExchangeServerIP, objCredentials.ExchangeActDirIP, objCredentials.UserAdmin.UserName, objCredentials.UserAdmin.Password });
            Assert.Equal("Exchange 2010", SavedNode("Exchange", "LiveExchangeControl")["ServerVersion"].Attributes["value"].Value);
            // The password reaches the credentials object but never the settings file.
            Assert.DoesNotContain("secret-pass", SettingsFile);

            // Past the credentials check, Export stops at the mailbox that was never entered.
            Assert.Equal(new[] { Settings.Message.m_MailboxNameInvalid }, UI.Run(() => UI.Get<Button>(objView, "sysBtnExport").PerformClick()));
        }

        [Fact]
        public void Office365AdminIsValidatedUntilItsEmailChanges()
        {
            ExportOptionView objView = Open();
            // Impersonation settings appear on the advanced dialog's tab for Office365.
            UI.ChooseType(objView, "Office365");
            bool bValidated = false;
            OpenAdvancedSettings(objView, objSettings =>
            {
                O365ImpersonationControl objImpersonation = ControlOnTab<O365ImpersonationControl>(objSettings);
                objImpersonation.sysChkUseImpersonation.Checked = true;
                objImpersonation.sysTxtAdminName.Text = "admin@example.com";
                objImpersonation.sysTxtAdminPass.Text = "secret-pass";
                // Leaving the password field validates the admin credentials; the result is read
                // while the dialog is still open.
                UI.Call(objImpersonation, "sysTxtAdminPass_Leave", null, EventArgs.Empty);
                bValidated = Settings.GeneralSettings.m_bIsvalidAdminCredentials;

                // Changing the admin name after validation clears the validated flag, even though
                // the dialog is then cancelled.
                objImpersonation.sysTxtAdminName.Text = "other@example.com";
                UI.Get<Button>(objSettings, "sysBtnCancel").PerformClick();
            });

            Assert.True(bValidated);
            Assert.False(Settings.GeneralSettings.m_bIsvalidAdminCredentials);
        }

        [Fact]
        public void ExportWithADestinationSavesItAndCloses()
        {
            ExportOptionView objView = Open();
            // The setting and the text box are both set, as a browse would leave them.
            Settings.GeneralSettings.m_strDestinationFolderPath = "/tmp/export-here";
            UI.Get<TextBox>(objView, "txtbxDestinationPath").Text = "/tmp/export-here";

            // No alert is raised; a successful export closes and disposes the view.
            Assert.Empty(UI.Run(() => UI.Get<Button>(objView, "sysBtnExport").PerformClick()));
            Assert.False(objView.ExportCanceled);
            Assert.True(objView.IsDisposed);
            // The destination is written to the settings file in exactly this element form.
            Assert.Contains("<DestinationPath value=\"/tmp/export-here\" />", SettingsFile);
        }

        [Fact]
        public void ExportWithoutADestinationIsRefused()
        {
            ExportOptionView objView = Open();

            // Without a destination, exactly one alert is raised and the view stays open.
            Assert.Equal(new[] { Settings.Message.m_strErrorDestination }, UI.Run(() => UI.Get<Button>(objView, "sysBtnExport").PerformClick()));
            Assert.True(objView.Visible);
        }

        [Fact]
        public void CancelClosesAndClearsTheCsvFlagAndOffice365Map()
        {
            ExportOptionView objView = Open();
            // Both values are set before Cancel so the test can show that Cancel clears them.
            Settings.GeneralSettings.m_strExchUseCSV = true;
            Settings.GeneralSettings.m_dictMbName_O365Object["a@example.com"] = new object();

            UI.Get<Button>(objView, "sysBtnCancle").PerformClick();

            Assert.True(objView.ExportCanceled);
            Assert.True(objView.IsDisposed);
            Assert.False(Settings.GeneralSettings.m_strExchUseCSV);
            Assert.Empty(Settings.GeneralSettings.m_dictMbName_O365Object);
        }

        [Fact]
        public void CancelInAdvancedSettingsChangesNothing()
        {
            // Snapshot of the restored file, compared after the cancel.
            string strBefore = SettingsFile;
            OpenAdvancedSettings(Open(), objSettings =>
            {
                ControlOnTab<DateFilterControl>(objSettings).sysCheckBoxDateFilter.Checked = true;
                UI.Get<Button>(objSettings, "sysBtnCancel").PerformClick();
            });

            Assert.Equal(strBefore, SettingsFile);
            // The checkbox change on the tab never reaches the general settings.
            Assert.False(Settings.GeneralSettings.m_bApplyDateFilter);
        }

        [Fact]
        public void ExchangeWithoutAServerVersionIsRefused()
        {
            ExportOptionView objView = Open();
            UI.ChooseType(objView, "Exchange");
            string strRefused = null;
            OpenAdvancedSettings(objView, objSettings =>
            {
                // Valid addresses but no server version selected.
                Leave(ControlOnTab<LiveExchange>(objSettings), "127.0.0.1", "127.0.0.1");
                strRefused = Save(objSettings);
                UI.Get<Button>(objSettings, "sysBtnCancel").PerformClick();
            });

            Assert.Equal(Settings.Message.m_strInvalidSettings, strRefused);
            // A refused save leaves no credentials object behind.
            Assert.Null(Settings.GeneralSettings.m_objExchangeUserCredentials);
        }

        [Fact]
        public void SavedValuesOfATypeAreReadBackKeepingThePassword()
        {
            // Plain text replacement: each search string must match the shipped element exactly,
            // attribute order included, or nothing is changed.
            string strFile = SettingsFile
                .Replace("<ServerIP name=\"Exchange Server IP\" ForeColor=\"Black\" Font=\"Segoe UI\" value=\"\" />", "<ServerIP name=\"Exchange Server IP\" ForeColor=\"Black\" Font=\"Segoe UI\" value=\"127.0.0.5\" />")
                .Replace("<AdminName name=\"Admin Name :\" ForeColor=\"Black\" Font=\"Segoe UI\" value=\"\" />", "<AdminName name=\"Admin Name :\" ForeColor=\"Black\" Font=\"Segoe UI\" value=\"admin@example.com\" />");
            // The stored path uses backslashes, which are turned into forward slashes before the
            // file is written.
            System.IO.File.WriteAllText(Settings.XMLDoc.m_strBasicExportSettings.Replace('\\', '/'), strFile);
            // Preset credentials carry a password that the file does not hold.
            Settings.GeneralSettings.m_objExchangeUserCredentials = new ExchangeUserCredentials { UserAdmin = new Credentials("old", "kept-pass") };
            // Set to true so the test can show that reading PST turns it off.
            Settings.GeneralSettings.m_bApplyDateFilter = true;

            ExportSettings objSettings = new ExportSettings(true, null);
            // Reading EXCHANGE fills the server IP and admin name from the edited file, while the
            // preset password stays.
            objSettings.ReadAllExportSettings(Settings.ExportAs.EXCHANGE);
            // Reading PST takes the date filter from the file, which leaves it false.
            objSettings.ReadAllExportSettings(Settings.ExportAs.PST);

            Assert.Equal("127.0.0.5", Settings.GeneralSettings.m_objExchangeUserCredentials.ExchangeServerIP);
            Assert.Equal("admin@example.com", Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin.UserName);
            Assert.Equal("kept-pass", Settings.GeneralSettings.m_objExchangeUserCredentials.UserAdmin.Password);
            Assert.False(Settings.GeneralSettings.m_bApplyDateFilter);
        }
    }
}
