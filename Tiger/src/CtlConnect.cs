using System;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The Instrument(s) view: the instruments read before, each with its delete button, and Read,
	/// which reads the attached instrument. While a read runs, its steps are listed in place of the
	/// grid.
	/// </summary>
	public class CtlConnect : UserControl
	{
		private CtlHeader ctlHeader;
		private Label labelState;
		private Button buttonRead;
		private Button buttonSkip;
		private SourceGrid.Grid gridInstruments;
		private ListBox listProgress;

		/// <summary>
		/// "Read" reads the attached instrument; "Skip" opens the selected one offline.
		/// </summary>
		public event ConnectEventHandler connectEvent;

		/// <summary>
		/// An instrument's folder was deleted; action holds its serial number.
		/// </summary>
		public event DeleteEventHandler deleteEvent;

		public CtlConnect()
		{
			ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			ctlHeader.Init(Language.Instrument_s, "");

			Panel panelButtons = new Panel();
			panelButtons.Dock = DockStyle.Top;
			panelButtons.Height = 40;
			buttonRead = new Button();
			buttonRead.Text = Language.Read;
			buttonRead.SetBounds(8, 8, 100, 26);
			buttonRead.Enabled = false;
			buttonRead.Click += new EventHandler(buttonRead_Click);
			buttonSkip = new Button();
			buttonSkip.Text = Language.Skip;
			buttonSkip.SetBounds(116, 8, 100, 26);
			buttonSkip.Visible = false;
			buttonSkip.Click += new EventHandler(buttonSkip_Click);
			labelState = new Label();
			labelState.SetBounds(230, 8, 400, 26);
			labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			labelState.Text = Language.No_instrument_attached;
			panelButtons.Controls.Add(buttonRead);
			panelButtons.Controls.Add(buttonSkip);
			panelButtons.Controls.Add(labelState);

			gridInstruments = new SourceGrid.Grid();
			gridInstruments.Dock = DockStyle.Fill;
			listProgress = new ListBox();
			listProgress.Dock = DockStyle.Fill;
			listProgress.Visible = false;

			Controls.Add(gridInstruments);
			Controls.Add(listProgress);
			Controls.Add(panelButtons);
			Controls.Add(ctlHeader);
			ClearInstruments(0);
		}

		private void buttonRead_Click(object sender, EventArgs e)
		{
			listProgress.Items.Clear();
			gridInstruments.Hide();
			listProgress.Show();
			connectEvent?.Invoke(this, new ConnectEventArgs("Read"));
		}

		private void buttonSkip_Click(object sender, EventArgs e)
		{
			connectEvent?.Invoke(this, new ConnectEventArgs("Skip"));
		}

		private void deleteButton_deleteEvent(object sender, ConnectEventArgs e)
		{
			deleteEvent?.Invoke(this, e);
		}

		public void DeviceArrived()
		{
			buttonRead.Enabled = true;
			labelState.Text = Language.Instrument_attached;
		}

		public void DeviceRemoved()
		{
			buttonRead.Enabled = false;
			labelState.Text = Language.No_instrument_attached;
		}

		public void AllowOffline(bool allow)
		{
			buttonSkip.Visible = allow;
		}

		/// <summary>
		/// Shows the instruments again in place of the last read's steps.
		/// </summary>
		public void ShowGrid()
		{
			listProgress.Hide();
			gridInstruments.Show();
		}

		/// <summary>
		/// Empties the grid down to its heading; count is how many folders the caller found.
		/// </summary>
		public void ClearInstruments(int count)
		{
			gridInstruments.Redim(0, 2);
			gridInstruments.Redim(1, 2);
			gridInstruments[0, 0] = new SourceGrid.Cells.Cell(Language.Instrument);
		}

		public void AddInstrument(string serialNo)
		{
			int row = gridInstruments.RowsCount;
			gridInstruments.Redim(row + 1, 2);
			gridInstruments[row, 0] = new SourceGrid.Cells.Cell(serialNo);
			InstrumentDeleteButton delete = new InstrumentDeleteButton(gridInstruments, serialNo);
			delete.deleteEvent += new DeleteEventHandler(deleteButton_deleteEvent);
			SourceGrid.Cells.Cell cell = new SourceGrid.Cells.Cell(Language.Delete);
			cell.Controller = delete;
			gridInstruments[row, 1] = cell;
		}

		/// <summary>
		/// Adds a line for a step of the read, such as "Config: OK".
		/// </summary>
		public void UpdateProgress(string stage, string status)
		{
			listProgress.Items.Add($"{stage}: {status}");
			listProgress.TopIndex = listProgress.Items.Count - 1;
		}
	}
}
