namespace ExportModule.UserControls
{
    partial class VcardVersion
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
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
            this.grbPageFormat = new System.Windows.Forms.GroupBox();
            this.rdbv4 = new System.Windows.Forms.RadioButton();
            this.rdbv2 = new System.Windows.Forms.RadioButton();
            this.rdbv3 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sysChkMergeVcard = new GalneVan.Tools.SysCheckBox.SysCheckBox();
            this.grbPageFormat.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbPageFormat
            // 
            this.grbPageFormat.Controls.Add(this.rdbv4);
            this.grbPageFormat.Controls.Add(this.rdbv2);
            this.grbPageFormat.Controls.Add(this.rdbv3);
            this.grbPageFormat.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbPageFormat.ForeColor = System.Drawing.Color.MidnightBlue;
            this.grbPageFormat.Location = new System.Drawing.Point(13, 16);
            this.grbPageFormat.Name = "grbPageFormat";
            this.grbPageFormat.Size = new System.Drawing.Size(372, 102);
            this.grbPageFormat.TabIndex = 11;
            this.grbPageFormat.TabStop = false;
            this.grbPageFormat.Text = "vCard Version";
            // 
            // rdbv4
            // 
            this.rdbv4.AutoSize = true;
            this.rdbv4.Checked = true;
            this.rdbv4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rdbv4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rdbv4.Location = new System.Drawing.Point(41, 66);
            this.rdbv4.Name = "rdbv4";
            this.rdbv4.Size = new System.Drawing.Size(215, 17);
            this.rdbv4.TabIndex = 2;
            this.rdbv4.TabStop = true;
            this.rdbv4.Text = "vCard 4.0   (Suitable for Cloud Server)";
            this.rdbv4.UseVisualStyleBackColor = true;
            this.rdbv4.CheckedChanged += new System.EventHandler(this.rdbv4_CheckedChanged);
            // 
            // rdbv2
            // 
            this.rdbv2.AutoSize = true;
            this.rdbv2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rdbv2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rdbv2.Location = new System.Drawing.Point(41, 20);
            this.rdbv2.Name = "rdbv2";
            this.rdbv2.Size = new System.Drawing.Size(316, 17);
            this.rdbv2.TabIndex = 1;
            this.rdbv2.Text = "vCard 2.1   (Suitable for Mobile and Desktop application)";
            this.rdbv2.UseVisualStyleBackColor = true;
            this.rdbv2.CheckedChanged += new System.EventHandler(this.rdbv2_CheckedChanged);
            // 
            // rdbv3
            // 
            this.rdbv3.AutoSize = true;
            this.rdbv3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rdbv3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rdbv3.Location = new System.Drawing.Point(41, 43);
            this.rdbv3.Name = "rdbv3";
            this.rdbv3.Size = new System.Drawing.Size(229, 17);
            this.rdbv3.TabIndex = 0;
            this.rdbv3.Text = "vCard 3.0   (Suitable for Webmail Server)";
            this.rdbv3.UseVisualStyleBackColor = true;
            this.rdbv3.CheckedChanged += new System.EventHandler(this.rdbv3_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sysChkMergeVcard);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox1.Location = new System.Drawing.Point(404, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(331, 100);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Merge vCard";
            // 
            // sysChkMergeVcard
            // 
            this.sysChkMergeVcard.AutoSize = true;
            this.sysChkMergeVcard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysChkMergeVcard.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysChkMergeVcard.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysChkMergeVcard.Location = new System.Drawing.Point(30, 42);
            this.sysChkMergeVcard.Name = "sysChkMergeVcard";
            this.sysChkMergeVcard.Size = new System.Drawing.Size(194, 17);
            this.sysChkMergeVcard.TabIndex = 9;
            this.sysChkMergeVcard.Text = "Merge Contacts into single vCard";
            this.sysChkMergeVcard.UseVisualStyleBackColor = true;
            this.sysChkMergeVcard.CheckedChanged += new System.EventHandler(this.sysChkMergeVcard_CheckedChanged);
            // 
            // VcardVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grbPageFormat);
            this.Name = "VcardVersion";
            this.Size = new System.Drawing.Size(741, 132);
            this.grbPageFormat.ResumeLayout(false);
            this.grbPageFormat.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbPageFormat;
        internal System.Windows.Forms.RadioButton rdbv4;
        internal System.Windows.Forms.RadioButton rdbv2;
        internal System.Windows.Forms.RadioButton rdbv3;
        private System.Windows.Forms.GroupBox groupBox1;
        internal GalneVan.Tools.SysCheckBox.SysCheckBox sysChkMergeVcard;
        internal string grbPageFormatText { set => grbPageFormat.Text = value;}
        internal string rdbv4Text { set => rdbv4.Text = value;}
        internal string rdbv2Text { set => rdbv2.Text = value;}
        internal string rdbv3Text { set => rdbv3.Text = value;}

        internal string groupBox1Text { set => groupBox1.Text = value; }

        internal string  sysChkMergeVcardext { set => sysChkMergeVcard.Text = value; }
    }
}
