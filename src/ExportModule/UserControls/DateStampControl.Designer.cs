namespace ExportModule.UserControls
{
    partial class DateStampControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sysGrpDateBates = new GalneVan.Tools.SysGroupBox.SysGroupBox();
            this.sysChkDateStamp = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.syslblDateFormat = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysCmbDateFormat = new GalneVan.Tools.SysComboBox.SysComboBox();
            this.syslblDatePosition = new GalneVan.Tools.SysLabel.SysLabel();
            this.sysCmbDatePosition = new GalneVan.Tools.SysComboBox.SysComboBox();
            this.sysGrpDateBates.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysGrpDateBates
            // 
            this.sysGrpDateBates.Controls.Add(this.sysChkDateStamp);
            this.sysGrpDateBates.Controls.Add(this.syslblDateFormat);
            this.sysGrpDateBates.Controls.Add(this.sysCmbDateFormat);
            this.sysGrpDateBates.Controls.Add(this.syslblDatePosition);
            this.sysGrpDateBates.Controls.Add(this.sysCmbDatePosition);
            this.sysGrpDateBates.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.sysGrpDateBates.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysGrpDateBates.GroupBoxBorderColor = System.Drawing.Color.Empty;
            this.sysGrpDateBates.Location = new System.Drawing.Point(1, 2);
            this.sysGrpDateBates.Name = "sysGrpDateBates";
            this.sysGrpDateBates.Size = new System.Drawing.Size(622, 67);
            this.sysGrpDateBates.TabIndex = 2;
            this.sysGrpDateBates.TabStop = false;
            this.sysGrpDateBates.Text = "                            ";
            // 
            // sysChkDateStamp
            // 
            this.sysChkDateStamp.AutoSize = true;
            this.sysChkDateStamp.Location = new System.Drawing.Point(12, 0);
            this.sysChkDateStamp.Name = "sysChkDateStamp";
            this.sysChkDateStamp.Size = new System.Drawing.Size(15, 14);
            this.sysChkDateStamp.TabIndex = 11;
            this.sysChkDateStamp.UseVisualStyleBackColor = true;
            this.sysChkDateStamp.CheckedChanged += new System.EventHandler(this.sysChkDateStamp_CheckedChanged);
            // 
            // syslblDateFormat
            // 
            this.syslblDateFormat.AutoSize = true;
            this.syslblDateFormat.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblDateFormat.Location = new System.Drawing.Point(371, 22);
            this.syslblDateFormat.Movable = false;
            this.syslblDateFormat.Name = "syslblDateFormat";
            this.syslblDateFormat.Size = new System.Drawing.Size(55, 13);
            this.syslblDateFormat.TabIndex = 10;
            this.syslblDateFormat.Text = "Format   :";
            // 
            // sysCmbDateFormat
            // 
            this.sysCmbDateFormat.FormattingEnabled = true;
            this.sysCmbDateFormat.Location = new System.Drawing.Point(446, 19);
            this.sysCmbDateFormat.Name = "sysCmbDateFormat";
            this.sysCmbDateFormat.Size = new System.Drawing.Size(159, 21);
            this.sysCmbDateFormat.TabIndex = 9;
            // 
            // syslblDatePosition
            // 
            this.syslblDatePosition.AutoSize = true;
            this.syslblDatePosition.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syslblDatePosition.Location = new System.Drawing.Point(11, 24);
            this.syslblDatePosition.Movable = false;
            this.syslblDatePosition.Name = "syslblDatePosition";
            this.syslblDatePosition.Size = new System.Drawing.Size(79, 13);
            this.syslblDatePosition.TabIndex = 8;
            this.syslblDatePosition.Text = "Position         :";
            // 
            // sysCmbDatePosition
            // 
            this.sysCmbDatePosition.FormattingEnabled = true;
            this.sysCmbDatePosition.Location = new System.Drawing.Point(97, 19);
            this.sysCmbDatePosition.Name = "sysCmbDatePosition";
            this.sysCmbDatePosition.Size = new System.Drawing.Size(248, 21);
            this.sysCmbDatePosition.TabIndex = 7;
            // 
            // DateStampControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.sysGrpDateBates);
            this.Name = "DateStampControl";
            this.Size = new System.Drawing.Size(626, 73);
            this.sysGrpDateBates.ResumeLayout(false);
            this.sysGrpDateBates.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysGroupBox.SysGroupBox sysGrpDateBates;
        private GalneVan.Tools.SysLabel.SysLabel syslblDateFormat;
        internal GalneVan.Tools.SysComboBox.SysComboBox sysCmbDatePosition;
        private GalneVan.Tools.SysLabel.SysLabel syslblDatePosition;
        internal GalneVan.Tools.SysComboBox.SysComboBox sysCmbDateFormat;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkDateStamp;
    }
}
