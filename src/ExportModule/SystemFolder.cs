/*
 * A fixed-size dialog that explains system folders in one label; OK, which Enter also triggers
 * through AcceptButton, closes it.
 */
using System;
using System.Windows.Forms;

namespace ExportModule
{
    /// <summary>
    /// Says what system folders are, for the "What are system folders ?" link, and closes on OK.
    /// </summary>
    public class SystemFolder : Form
    {
        private GalneVan.Tools.SysLabel.SysLabel sysLblSystemFolders;
        private GalneVan.Tools.SysButton.SysButton sysBtnOk;

        public SystemFolder()
        {
            InitializeComponent();
        }

        private void sysBtnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Controls are placed at fixed coordinates, with no layout panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.sysLblSystemFolders = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysBtnOk = new GalneVan.Tools.SysButton.SysButton();
            this.SuspendLayout();
            // 
            // sysLblSystemFolders
            // 
            this.sysLblSystemFolders.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysLblSystemFolders.Location = new System.Drawing.Point(12, 12);
            this.sysLblSystemFolders.Movable = false;
            this.sysLblSystemFolders.Name = "sysLblSystemFolders";
            this.sysLblSystemFolders.Size = new System.Drawing.Size(360, 90);
            this.sysLblSystemFolders.Text = "System folders are the folders that the mail program keeps for its own use, such as "
                + "Search Folders, Sync Issues, Conflicts, Local Failures, Server Failures, Junk E-mail "
                + "and the folders of views and reminders. They hold no mail of the user's own, so "
                + "\"Ignore System Folders\" leaves them out of the export.";
            // 
            // sysBtnOk
            // 
            this.sysBtnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnOk.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysBtnOk.Location = new System.Drawing.Point(297, 110);
            this.sysBtnOk.Name = "sysBtnOk";
            this.sysBtnOk.Size = new System.Drawing.Size(75, 26);
            this.sysBtnOk.Text = "OK";
            this.sysBtnOk.Click += new System.EventHandler(this.sysBtnOk_Click);
            // 
            // SystemFolder
            // 
            this.AcceptButton = this.sysBtnOk;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 146);
            this.Controls.Add(this.sysLblSystemFolders);
            this.Controls.Add(this.sysBtnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Folders";
            this.ResumeLayout(false);
        }
    }
}
