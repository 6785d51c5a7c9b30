namespace Tiger
{
    partial class CtlFirmware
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSend = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.labelInstrumentFirmwareVersion = new System.Windows.Forms.Label();
            this.ctlHeader = new Tiger.CtlHeader();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tbNewFirmware = new System.Windows.Forms.TextBox();
            this.btnReleaseNotes = new System.Windows.Forms.Button();
            this.tbWarning = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(370, 153);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(139, 23);
            this.buttonSend.TabIndex = 32;
            this.buttonSend.Text = "Send to Instrument";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(188, 15);
            this.label4.TabIndex = 39;
            this.label4.Text = "Firmware Version of Instrument";
            // 
            // labelInstrumentFirmwareVersion
            // 
            this.labelInstrumentFirmwareVersion.AutoSize = true;
            this.labelInstrumentFirmwareVersion.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInstrumentFirmwareVersion.Location = new System.Drawing.Point(202, 65);
            this.labelInstrumentFirmwareVersion.Name = "labelInstrumentFirmwareVersion";
            this.labelInstrumentFirmwareVersion.Size = new System.Drawing.Size(173, 15);
            this.labelInstrumentFirmwareVersion.TabIndex = 40;
            this.labelInstrumentFirmwareVersion.Text = "Instrument Firmware Version";
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlHeader.Location = new System.Drawing.Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new System.Drawing.Size(545, 48);
            this.ctlHeader.TabIndex = 38;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(78)))), ((int)(((byte)(57)))));
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(386, 10);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(145, 24);
            this.menuStrip1.TabIndex = 42;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareStripMenu});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.menuToolStripMenuItem.Text = "Menu";
            // 
            // firmwareStripMenu
            // 
            this.firmwareStripMenu.Name = "firmwareStripMenu";
            this.firmwareStripMenu.Size = new System.Drawing.Size(157, 22);
            this.firmwareStripMenu.Text = "Older Versions";
            // 
            // tbNewFirmware
            // 
            this.tbNewFirmware.Location = new System.Drawing.Point(6, 110);
            this.tbNewFirmware.Multiline = true;
            this.tbNewFirmware.Name = "tbNewFirmware";
            this.tbNewFirmware.ReadOnly = true;
            this.tbNewFirmware.Size = new System.Drawing.Size(331, 66);
            this.tbNewFirmware.TabIndex = 43;
            // 
            // btnReleaseNotes
            // 
            this.btnReleaseNotes.Location = new System.Drawing.Point(370, 110);
            this.btnReleaseNotes.Name = "btnReleaseNotes";
            this.btnReleaseNotes.Size = new System.Drawing.Size(139, 23);
            this.btnReleaseNotes.TabIndex = 44;
            this.btnReleaseNotes.Text = "View Release Notes";
            this.btnReleaseNotes.UseVisualStyleBackColor = true;
            this.btnReleaseNotes.Click += new System.EventHandler(this.btnReleaseNotes_Click);
            // 
            // tbWarning
            // 
            this.tbWarning.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWarning.Location = new System.Drawing.Point(6, 227);
            this.tbWarning.Multiline = true;
            this.tbWarning.Name = "tbWarning";
            this.tbWarning.ReadOnly = true;
            this.tbWarning.Size = new System.Drawing.Size(503, 100);
            this.tbWarning.TabIndex = 45;
            this.tbWarning.Text = "WARNING";
            this.tbWarning.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CtlFirmware
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbWarning);
            this.Controls.Add(this.btnReleaseNotes);
            this.Controls.Add(this.tbNewFirmware);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.labelInstrumentFirmwareVersion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ctlHeader);
            this.Controls.Add(this.buttonSend);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtlFirmware";
            this.Size = new System.Drawing.Size(545, 356);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonSend;
        private CtlHeader ctlHeader;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelInstrumentFirmwareVersion;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareStripMenu;
        private System.Windows.Forms.TextBox tbNewFirmware;
        private System.Windows.Forms.Button btnReleaseNotes;
        private System.Windows.Forms.TextBox tbWarning;
    }
}
