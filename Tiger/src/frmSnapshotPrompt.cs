/*
 * Asks whether to create a snapshot, and can remember the answer for each instrument.
 * SnapshotPrompt first reads options.ini in the current directory, in a section named by the
 * instrument's serial number. A stored Yes or No is returned without showing the dialog. Otherwise
 * the dialog is shown modally over the main window, and the buttons save the choice when the
 * do-not-ask box is ticked.
 */
using System;
using System.Windows.Forms;
using TechSupport;
using System.IO;
using T1Lib;

namespace Tiger
{
    public class frmSnapshotPrompt : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;

        public frmSnapshotPrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The answer is saved only when the checkbox is ticked, so an unticked answer applies this
        /// time only.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                IniFile.IniWriteString(Path.Combine(Environment.CurrentDirectory, "options.ini"),
                        Tiger.Global.MyInstrument.SerialNo, "Snapshot", "Yes");
            }

            DialogResult = DialogResult.Yes;
            this.Hide();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                IniFile.IniWriteString(Path.Combine(Environment.CurrentDirectory, "options.ini"),
                        Tiger.Global.MyInstrument.SerialNo, "Snapshot", "No");
            }
            DialogResult = DialogResult.No;
            this.Hide();
        }

        /// <summary>
        /// The texts are set at load from the localized strings, replacing the designer
        /// placeholders.
        /// </summary>
        private void frmSnapshotPrompt_Load(object sender, EventArgs e)
        {
            label1.Text = Language.Create_Snapshot_Question + Environment.NewLine + Language.Create_Snapshot_Reason;
            this.Text = Tiger.Language.Take_Snapshot;
            this.btnNo.Text = Tiger.Language.No;
            this.btnYes.Text = Tiger.Language.Yes;
            this.checkBox1.Text = Tiger.Language.Do_not_ask_again;
        }

        public static DialogResult SnapshotPrompt()
        {
            string setting = IniFile.IniReadString(Path.Combine(Environment.CurrentDirectory, "options.ini"),
                        Tiger.Global.MyInstrument.SerialNo, "Snapshot", "");
            // Any stored value other than exactly Yes or No, matched case-sensitively, falls
            // through to showing the dialog.
            if (!string.IsNullOrEmpty(setting))
            {
                if ("Yes".Equals(setting))
                {
                    return DialogResult.Yes;
                }
                else if ("No".Equals(setting))
                {
                    return DialogResult.No;
                }
            }

            // The using block disposes the form after ShowDialog returns its result.
            using (frmSnapshotPrompt prompt = new frmSnapshotPrompt())
            {
                prompt.StartPosition = FormStartPosition.CenterParent;
                return prompt.ShowDialog(Tiger.Global.Main);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(53, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(56, 105);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(286, 163);
            this.btnNo.Margin = new System.Windows.Forms.Padding(2);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(80, 40);
            this.btnNo.TabIndex = 5;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(108, 163);
            this.btnYes.Margin = new System.Windows.Forms.Padding(2);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(80, 40);
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // frmSnapshotPrompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 236);
            this.ControlBox = false;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSnapshotPrompt";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Snapshot";
            this.Load += new System.EventHandler(this.frmSnapshotPrompt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
