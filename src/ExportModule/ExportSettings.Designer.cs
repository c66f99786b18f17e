namespace ExportModule
{
    partial class ExportSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sysTblLayPnl_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPnl_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLblTitle = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysTabSettings = new System.Windows.Forms.TabControl();
            this.sysPnl_Bottom = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysBtnSave = new GalneVan.Tools.SysButton.SysButton();
            this.sysBtnCancel = new GalneVan.Tools.SysButton.SysButton();
            this.sysTblLayPnl_Main.SuspendLayout();
            this.sysPnl_Title.SuspendLayout();
            this.sysPnl_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysTblLayPnl_Main
            // 
            this.sysTblLayPnl_Main.BackColor = System.Drawing.Color.White;
            this.sysTblLayPnl_Main.ColumnCount = 1;
            this.sysTblLayPnl_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTblLayPnl_Main.Controls.Add(this.sysPnl_Title, 0, 0);
            this.sysTblLayPnl_Main.Controls.Add(this.sysTabSettings, 0, 1);
            this.sysTblLayPnl_Main.Controls.Add(this.sysPnl_Bottom, 0, 2);
            this.sysTblLayPnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTblLayPnl_Main.Location = new System.Drawing.Point(0, 0);
            this.sysTblLayPnl_Main.Margin = new System.Windows.Forms.Padding(0);
            this.sysTblLayPnl_Main.Name = "sysTblLayPnl_Main";
            this.sysTblLayPnl_Main.RowCount = 3;
            this.sysTblLayPnl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.sysTblLayPnl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTblLayPnl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.sysTblLayPnl_Main.Size = new System.Drawing.Size(780, 400);
            this.sysTblLayPnl_Main.TabIndex = 0;
            // 
            // sysPnl_Title
            // 
            this.sysPnl_Title.BackColor = System.Drawing.Color.LightSkyBlue;
            this.sysPnl_Title.Controls.Add(this.sysLblTitle);
            this.sysPnl_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnl_Title.DoubleBuffer = false;
            this.sysPnl_Title.IsCurledEdge = false;
            this.sysPnl_Title.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnl_Title.Movable = true;
            this.sysPnl_Title.Name = "sysPnl_Title";
            this.sysPnl_Title.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.BorderColor);
            this.sysPnl_Title.TabIndex = 0;
            // 
            // sysLblTitle
            // 
            this.sysLblTitle.AutoSize = true;
            this.sysLblTitle.BackColor = System.Drawing.Color.Transparent;
            this.sysLblTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.sysLblTitle.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysLblTitle.Location = new System.Drawing.Point(12, 8);
            this.sysLblTitle.Movable = false;
            this.sysLblTitle.Name = "sysLblTitle";
            this.sysLblTitle.TabIndex = 0;
            this.sysLblTitle.Text = "Advanced Settings";
            // 
            // sysTabSettings
            // 
            this.sysTabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTabSettings.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.sysTabSettings.Margin = new System.Windows.Forms.Padding(0);
            this.sysTabSettings.Name = "sysTabSettings";
            this.sysTabSettings.TabIndex = 1;
            // 
            // sysPnl_Bottom
            // 
            this.sysPnl_Bottom.Controls.Add(this.sysBtnSave);
            this.sysPnl_Bottom.Controls.Add(this.sysBtnCancel);
            this.sysPnl_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPnl_Bottom.DoubleBuffer = false;
            this.sysPnl_Bottom.IsCurledEdge = false;
            this.sysPnl_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.sysPnl_Bottom.Movable = false;
            this.sysPnl_Bottom.Name = "sysPnl_Bottom";
            this.sysPnl_Bottom.PanelBorderColor = default(GalneVan.Tools.SysPanel.SysPanel.BorderColor);
            this.sysPnl_Bottom.TabIndex = 2;
            // 
            // sysBtnSave
            // 
            this.sysBtnSave.FlatAppearance.BorderSize = 2;
            this.sysBtnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnSave.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysBtnSave.Location = new System.Drawing.Point(602, 3);
            this.sysBtnSave.Name = "sysBtnSave";
            this.sysBtnSave.Size = new System.Drawing.Size(75, 26);
            this.sysBtnSave.TabIndex = 0;
            this.sysBtnSave.Text = "Save";
            this.sysBtnSave.UseVisualStyleBackColor = true;
            this.sysBtnSave.Click += new System.EventHandler(this.sysBtnSave_Click);
            // 
            // sysBtnCancel
            // 
            this.sysBtnCancel.FlatAppearance.BorderSize = 2;
            this.sysBtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysBtnCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysBtnCancel.Location = new System.Drawing.Point(686, 3);
            this.sysBtnCancel.Name = "sysBtnCancel";
            this.sysBtnCancel.Size = new System.Drawing.Size(75, 26);
            this.sysBtnCancel.TabIndex = 1;
            this.sysBtnCancel.Text = "Cancel";
            this.sysBtnCancel.UseVisualStyleBackColor = true;
            this.sysBtnCancel.Click += new System.EventHandler(this.sysBtnCancel_Click);
            // 
            // ExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ClientSize = new System.Drawing.Size(780, 400);
            this.Controls.Add(this.sysTblLayPnl_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExportSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Advanced Settings";
            this.sysTblLayPnl_Main.ResumeLayout(false);
            this.sysPnl_Title.ResumeLayout(false);
            this.sysPnl_Title.PerformLayout();
            this.sysPnl_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTblLayPnl_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPnl_Title;
        private GalneVan.Tools.SysLabel.SysLabel sysLblTitle;
        private System.Windows.Forms.TabControl sysTabSettings;
        private GalneVan.Tools.SysPanel.SysPanel sysPnl_Bottom;
        private GalneVan.Tools.SysButton.SysButton sysBtnSave;
        private GalneVan.Tools.SysButton.SysButton sysBtnCancel;
    }
}
