/*
 * Shows an instrument's health-and-safety record as text and saves it as CSV. Callers set the
 * serial through Init or SetInstrumentSerial, then pass raw bytes to SetData, which resets the
 * view and has HandS decode and format them. Export stays disabled until the decoded record
 * reports itself valid, and SaveAsCSV writes from that same HandS object.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The HandS view: the instrument's health-and-safety exposure record, as HandS decodes it,
	/// with its export to CSV.
	/// </summary>
	public class CtlHandS : UserControl
	{
		private Instrument _instrument;
		private string _serial = "";
		private HandS _hands = new HandS();

		private CtlHeader ctlHeader;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem menuToolStripMenuItem;
		private ToolStripMenuItem exportStripMenuItem;
		private TextBox textBoxRecord;

		public CtlHandS()
		{
			textBoxRecord = new TextBox();
			textBoxRecord.Multiline = true;
			textBoxRecord.ReadOnly = true;
			textBoxRecord.ScrollBars = ScrollBars.Vertical;
			textBoxRecord.Dock = DockStyle.Fill;
			textBoxRecord.Font = new System.Drawing.Font("Tahoma", 10F);
			exportStripMenuItem = new ToolStripMenuItem(Language.ExportCSV);
			exportStripMenuItem.Enabled = false;
			exportStripMenuItem.Click += new EventHandler(exportStripMenuItem_Click);
			menuToolStripMenuItem = new ToolStripMenuItem(Language.Menu);
			menuToolStripMenuItem.DropDownItems.Add(exportStripMenuItem);
			menuStrip1 = new MenuStrip();
			menuStrip1.Items.Add(menuToolStripMenuItem);
			menuStrip1.Dock = DockStyle.Top;
			ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			// The ampersand is doubled so the label shows it literally instead of taking it as a
			// mnemonic marker.
			ctlHeader.Init(Language.Health_and_Safety.Replace("&", "&&"), "");
			// Added first so the Fill box takes only the space the menu and header leave; the
			// header, added last, docks topmost.
			Controls.Add(textBoxRecord);
			Controls.Add(menuStrip1);
			Controls.Add(ctlHeader);
		}

		public void Init(Instrument instrument)
		{
			_instrument = instrument;
			SetInstrumentSerial(instrument.SerialNo);
		}

		public void SetInstrumentSerial(string serial)
		{
			// Null becomes empty so neither the header nor the CSV serial line ever holds null.
			_serial = serial ?? "";
			ctlHeader.Init(Language.Health_and_Safety.Replace("&", "&&"), _serial);
		}

		public void Clear()
		{
			_hands = new HandS();
			textBoxRecord.Text = "";
			exportStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Shows the HandS record; with no data, that there is none. The record holds no sessions,
		/// so nothing is hung under the tree node.
		/// </summary>
		public void SetData(bool online, byte[] data, TreeNode tn, string keyPrefix)
		{
			// Clearing first drops the previous record and disables export, which the null-data
			// branch relies on.
			Clear();
			if (data == null)
			{
				textBoxRecord.Text = Language.No_Health_and_Safety;
				return;
			}
			_hands.DecodeBlob(data);
			textBoxRecord.Text = _hands.ToDisplayString();
			exportStripMenuItem.Enabled = _hands.IsValid();
		}

		/// <summary>
		/// Writes the serial line, then the record's lines.
		/// </summary>
		private void SaveAsCSV(string fname)
		{
			using (StreamWriter sw = new StreamWriter(fname, false, Encoding.UTF8))
			{
				// The file is overwritten, not appended to, and the serial line comes before the
				// record's own lines.
				sw.WriteLine(Language.CSV_Instrument_IRN + "," + _serial);
				_hands.Export(sw);
			}
		}

		private void exportStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = Language.Comma_Separated_Files + " (*.csv)|*.csv";
			sfd.Title = Language.Save_As;
			if (sfd.ShowDialog(Global.Main) == DialogResult.OK)
			{
				SaveAsCSV(sfd.FileName);
			}
		}
	}
}
