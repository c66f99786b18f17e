/*
 * Holds the shared machinery the test classes use to drive the export dialogs. UI reaches private
 * fields and handlers by reflection and answers modal windows from a timer while an action blocks
 * in them. DialogTest restores the settings file and resets the shared settings before each test,
 * opens views so they are really shown, and disposes them afterwards. Parallel runs are turned off
 * for the assembly because every test shares the static settings and the one settings file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExportModule.Tests
{
    /// <summary>
    /// Reaches the private members that the program's own handlers use, and answers the modal
    /// windows that an action opens.
    /// </summary>
    internal static class UI
    {
        /// <summary>
        /// Covers public and non-public, instance and static members declared on the object's
        /// runtime type.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object p_obj, string p_strName)
        {
            // A private field declared only in a base class is not found by this lookup.
            return (T)p_obj.GetType().GetField(p_strName, All).GetValue(p_obj);
        }

        public static object Call(object p_obj, string p_strName, params object[] p_args)
        {
            try
            {
                return p_obj.GetType().GetMethod(p_strName, All).Invoke(p_obj, p_args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception, so a failing assertion or error shows its
                // real type rather than the reflection wrapper.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs the action; each message box it shows is answered with p_Answer and its text
        /// returned, each other window that opens is handed to p_OnDialog.
        /// </summary>
        public static List<string> Run(Action p_Action, Action<Form> p_OnDialog = null, DialogResult p_Answer = DialogResult.OK)
        {
            // Message texts in the order their boxes were seen.
            List<string> lstAlerts = new List<string>();
            Exception objFailure = null;
            // Windows already open, such as the dialog under test, are marked as seen so they are
            // never answered or handed to the callback.
            HashSet<Form> setSeen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the nested
            // message loop of a modal window that p_Action is blocked in.
            using (Timer objTimer = new Timer())
            {
                objTimer.Interval = 100;
                objTimer.Tick += delegate
                {
                    foreach (Form objForm in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Each form is handled once, on the first tick where it is visible.
                        if (!objForm.Visible || !setSeen.Add(objForm))
                        {
                            continue;
                        }
                        // The program's own message box form is matched by type name; its text is
                        // read from a private field.
                        if (objForm.GetType().Name == "MessageBoxForm")
                        {
                            lstAlerts.Add(Get<string>(objForm, "msgbox_text"));
                            // Setting DialogResult on a modal form closes it, which lets the
                            // blocked action go on.
                            objForm.DialogResult = p_Answer;
                        }
                        else if (p_OnDialog != null)
                        {
                            try
                            {
                                p_OnDialog(objForm);
                            }
                            catch (Exception ex)
                            {
                                // Only the first failure is kept; closing the form ends its modal
                                // loop so p_Action can return.
                                objFailure = objFailure ?? ex;
                                objForm.Close();
                            }
                        }
                    }
                };
                objTimer.Start();
                p_Action();
            }
            if (objFailure != null)
            {
                // Thrown after the timer is disposed, so the test fails with the callback's
                // exception.
                throw objFailure;
            }
            return lstAlerts;
        }

        public static IEnumerable<Control> Descendants(Control p_objParent)
        {
            // Depth-first: each control comes before its own descendants, so First picks the
            // outermost match.
            return p_objParent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Clicks the row of the export type in the dialog's list, as a mouse click does.
        /// </summary>
        public static void ChooseType(ExportOptionView p_objView, string p_strType)
        {
            DataGridView objGrid = Get<DataGridView>(p_objView, "sysDataGridViewExportOptionHolder");
            // First throws if no row carries that type text.
            int intRow = objGrid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == p_strType).Index;
            // The arguments name column 1 of the found row, at local point 0,0, with a single left
            // click; the grid is passed as sender.
            Call(p_objView, "sysDataGridViewExportOptionHolder_CellMouseClick", objGrid, new DataGridViewCellMouseEventArgs(1, intRow, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }
    }

    /// <summary>
    /// Puts the shipped settings file back and clears the shared settings each test changes.
    /// </summary>
    public abstract class DialogTest : IDisposable
    {
        /// <summary>
        /// Static fields of this non-generic base class are shared by every test class.
        /// </summary>
        private static readonly string m_strSettingsFile = Path.Combine(Path.GetDirectoryName(typeof(ExportOptionView).Assembly.Location), "XML", "BasicExportSettings2.xml");
        /// <summary>
        /// Read once, before any test constructor rewrites the file, so it holds the file as
        /// shipped.
        /// </summary>
        private static readonly string m_strShipped = File.ReadAllText(m_strSettingsFile);
        private readonly List<Form> m_lstForms = new List<Form>();

        protected DialogTest()
        {
            // xUnit builds a new instance for each test, so this reset runs before every test.
            File.WriteAllText(m_strSettingsFile, m_strShipped);
            Settings.GeneralSettings.m_strDestinationFolderPath = "";
            Settings.GeneralSettings.m_objExchangeUserCredentials = null;
            Settings.GeneralSettings.m_objO365UserCredentials = null;
            Settings.GeneralSettings.m_bApplyDateFilter = false;
            Settings.GeneralSettings.m_strExchUseCSV = false;
            Settings.GeneralSettings.m_UseImpersonationO365 = false;
            Settings.GeneralSettings.m_useImpersonationExch = false;
            Settings.Constant.m_IsInvalidSettings = false;
            Settings.Constant.m_IsExchangeSettingsInvalid = false;
            Settings.Constant.m_boolStopValidation = false;
        }

        protected string SettingsFile
        {
            // Read anew on every access, so each use sees the latest save.
            get { return File.ReadAllText(m_strSettingsFile); }
        }

        /// <summary>
        /// The dialog as ExportLauncher opens it, or with the example host's folder tree, shown so
        /// that visibility reads as on screen.
        /// </summary>
        protected ExportOptionView Open(bool p_bShowTreeView = false)
        {
            ExportOptionView objView = new ExportOptionView(p_bShowTreeView);
            if (p_bShowTreeView)
            {
                // The tree's nodes come with an empty image list.
                objView.ShowFolderSelTreeView(FolderTreeHost.Program.BuildFolderTree().Nodes, new ImageList());
            }
            m_lstForms.Add(objView);
            // The form is shown so that Visible reflects on-screen state, since a control counts
            // as not visible while its form is hidden.
            objView.Show();
            // Processes pending messages so the shown form finishes its startup handling before
            // the test reads it.
            Application.DoEvents();
            return objView;
        }

        public void Dispose()
        {
            // Disposes every view this test opened, including any that an Export or Cancel has
            // already closed.
            foreach (Form objForm in m_lstForms)
            {
                objForm.Dispose();
            }
        }
    }
}
