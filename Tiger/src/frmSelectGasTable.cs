/*
 * Presents the Tables array as a pick list and returns the chosen entry through Selected. Load
 * fills the list and applies localized texts; OK stores the chosen item and closes with
 * DialogResult.OK, while Cancel closes with DialogResult.Cancel. Both buttons hide the form rather
 * than dispose it.
 */
using System;
using System.Windows.Forms;
using TechSupport;

namespace Tiger
{
    public class frmSelectGasTable : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public Tiger.GasTableInfo[] Tables { get; set; }
        public Tiger.GasTableInfo Selected { get; set; }

        /// <summary>
        /// The list is filled on Load, so the caller must set Tables before showing the form.
        /// </summary>
        public frmSelectGasTable()
        {
            InitializeComponent();
        }

        private void frmSelectGasTable_Load(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            // Tables must be non-null here; an empty array leaves the list empty, and OK then does
            // nothing.
            foreach (Tiger.GasTableInfo gti in Tables)
            {
                // Each entry is added as the object itself, so the list shows its ToString text
                // and SelectedItem casts straight back to GasTableInfo.
                listBox1.Items.Add(gti);
            }

            // The list has no selection right after being filled, so Selected is null until OK is
            // pressed with an item chosen.
            Selected = (Tiger.GasTableInfo)listBox1.SelectedItem;

            // The designer's English texts are replaced with localized strings on each Load.
            this.label1.Text = Tiger.Language.Select_Gas_Table_To_Load;
            this.btnOK.Text = Tiger.Language.OK;
            this.btnCancel.Text = Tiger.Language.Cancel;

            Text = Tiger.Language.Select_Gas_Table;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing chosen, OK is ignored and the dialog stays open.
            if (listBox1.SelectedItem == null)
            {
                return;
            }

            Selected = (Tiger.GasTableInfo)listBox1.SelectedItem;

            this.DialogResult = DialogResult.OK;
            // Hiding keeps the instance alive so the caller can read Selected after ShowDialog
            // returns.
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so Escape ends here too.
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK is the AcceptButton, so Enter runs btnOK_Click and is ignored in the same way when
        /// nothing is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Gas Table to load";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 25;
            this.listBox1.Location = new System.Drawing.Point(125, 116);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(388, 229);
            this.listBox1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(125, 404);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(148, 58);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(365, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(148, 58);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSelectGasTable
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(697, 539);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectGasTable";
            this.Text = "Select Gas Table";
            this.Load += new System.EventHandler(this.frmSelectGasTable_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
