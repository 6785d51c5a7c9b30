/*
 * Shows one logged measurement session from an instrument at a time: a header panel with the
 * session's details, a read-only grid of its rows, and a chart of the same DataTable, with print,
 * CSV, Excel and JPG export. It works in one of two modes, picked by SetDatalog or SetHandS. The
 * mode is held in _isHandS, and every later handler uses it to choose between _Session/_sessions
 * and _HandSSession/_HandSsessions. LoadSession or LoadHandSSession binds the chosen session's
 * Data to both the grid and the chart. Selection then flows both ways: a grid row the user picks
 * is shown on the chart, and a point picked on the chart selects the matching grid row, loading
 * another session first if needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ctlChart;

namespace Tiger
{
	public class CtlDatalog : UserControl
	{
        /// <summary>
        /// Logger for this control; SetDatalog uses it to write debug lines for each session it
        /// receives.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CtlDatalog));
        private bool _Online;
		/// <summary>
		/// True after SetHandS and false after SetDatalog; it decides which session fields and grid
		/// column rules every handler uses.
		/// </summary>
		private bool _isHandS;
		private Session _Session;
		private HandSSession _HandSSession;
        /// <summary>
        /// Cell styles that dgvDatalog_CellFormatting hands out for readings over the upper (red)
        /// or lower (orange) alarm; they copy the grid's default style and change only the text
        /// colour.
        /// </summary>
        private System.Windows.Forms.DataGridViewCellStyle redcell;
        private System.Windows.Forms.DataGridViewCellStyle orangecell;
		/// <summary>
		/// JPEG of the screen capture made by SaveAndPreview; printDocument1_PrintPage reads the
		/// page image from it while the preview dialog is open.
		/// </summary>
		private System.IO.Stream streamToPrint;
        /// <summary>
        /// Index file in the instruments root folder that Clear deletes each time a new datalog or
        /// H&amp;S set is loaded.
        /// </summary>
        private string datalogIndexFileName = "datalog_idx.txt";
		private String _instrumentSerialNumber;
		private Instrument _instrument;
		/// <summary>
		/// Sessions from the last SetDatalog call; LoadSession and the chart's point selection
		/// index into this list.
		/// </summary>
		private List<Session> _sessions = new List<Session>();
		/// <summary>
		/// Sessions from the last SetHandS call; LoadHandSSession indexes into this list.
		/// </summary>
		private List<HandSSession> _HandSsessions = new List<HandSSession>();

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.DataGridView dgvDatalog;
		private ctlChart.CtlChart ctlChart1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.Panel panelSessionHeader;
		private System.Windows.Forms.Label labelInterval;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelStartTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelSessionId;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelZoneName;
		private System.Windows.Forms.Label label2;
		private CtlHeader ctlHeader;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportStripMenuItem;
		private System.Windows.Forms.Label labelLowerAlarm;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelUpperAlarm;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem zoomToFitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomAreaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomCentreToolStripMenuItem;
		private System.Windows.Forms.PictureBox pictureBoxLower;
		private System.Windows.Forms.PictureBox pictureBoxUpper;
		private System.Windows.Forms.Label lblTubeFitted;
		private System.Windows.Forms.Label lblFinalReading;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblStelValue;
		private System.Windows.Forms.Label lblStel;
		private System.Windows.Forms.ToolStripMenuItem exportJPGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripExportExcel;

		/// <summary>
		/// Builds the designer layout, makes the two alarm cell styles, wires the chart and grid
		/// events, and puts localized text on the labels and menu items.
		/// </summary>
		public CtlDatalog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            ctlHeader.Init(Language.Datalog, "");
			// Copying DefaultCellStyle keeps the grid's font and back colour, so an alarm cell
			// differs only in its text colour.
			redcell = new DataGridViewCellStyle(dgvDatalog.DefaultCellStyle);
			redcell.ForeColor = Color.Red;
			orangecell = new DataGridViewCellStyle(dgvDatalog.DefaultCellStyle);
			orangecell.ForeColor = Color.Orange;
            // Chart point selection comes back through ctlChart1_DataPointSelectedEvent, which
            // selects the matching grid row.
            ctlChart1.DataPointSelectedEvent += new ctlChart.CtlChart.DataPointSelectedEventHandler(ctlChart1_DataPointSelectedEvent);
            dgvDatalog.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvDatalog_CellFormatting);
            dgvDatalog.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvDatalog_DataBindingComplete);
            
            label6.Text = Language.Lower_Alarm;
            label5.Text = Language.Upper_Alarm;
            label9.Text = Language.Interval;
            label3.Text = Language.Logging_Started;
            labelSessionId.Text = Language.Session_Id;
            label1.Text= Language.Session_No;
            labelZoneName.Text= Language.Zone_Name;

            label2.Text = Language.Zone;

            menuToolStripMenuItem.Text = Language.Menu;
            printStripMenuItem.Text = Language.Print;
            exportStripMenuItem.Text = Language.ExportCSV;
            toolStripExportExcel.Text = Language.ExportSessionToExcel;
			zoomToFitToolStripMenuItem.Text = Language.Zoom_to_fit;
			zoomAreaToolStripMenuItem.Text = Language.Zoom_area;
			zoomCentreToolStripMenuItem.Text = Language.Zoom_centre;
            lblTubeFitted.Text = Language.Tiger_Select_Filter_Tube_Fitted;
            label10.Text = Language.Final_Reading;
        }

		/// <summary>
		/// Unbinds the grid and deletes the datalog index file; SetDatalog and SetHandS call it
		/// before loading new data.
		/// </summary>
		public void Clear()
		{
            dgvDatalog.DataSource = null;
            
            // File.Delete raises no error when the file is absent, so Clear can be called again
            // when the index was never written.
            File.Delete(Path.Combine(Configuration.Folders._InstrumentsRoot, datalogIndexFileName));
		}


		/// <summary>
		/// Mirrors a chart selection in the grid. If the point belongs to another session, that
		/// session is loaded first, using the parsed session id directly as the list index. The
		/// grid cell is then selected in column 2 for H&amp;S data or column 1 otherwise.
		/// </summary>
		private void ctlChart1_DataPointSelectedEvent(object sender, CtlChart.DataPointSelectedEventArgs e)
		{
			int colIdx;
			// Column 2 in H&S mode and column 1 otherwise are the columns whose cell gets
			// selected. In datalog mode, column 1 is also the reading column that
			// dgvDatalog_CellFormatting colours.
			if (_isHandS) {
				colIdx = 2;
				if (e.sessionId != _HandSSession.sessionNo) {
					// For example, a point from session "3" while session "1" is shown calls
					// LoadHandSSession(3), which rebinds the grid before the row is selected.
					int si = int.Parse(e.sessionId);
					LoadHandSSession(si);
				}
			} else {
				colIdx = 1;
				if (e.sessionId != _Session.sessionNo) {
					int si = int.Parse(e.sessionId);
					LoadSession(si);
				}
			}

			// Clears the old cell's highlight before selecting the new one, because the grid
			// allows only one selected cell at a time (MultiSelect is false).
			dgvDatalog.CurrentCell.Selected = false;
			dgvDatalog.Rows[e.sessionRow].Cells[colIdx].Selected = true;
			dgvDatalog.CurrentCell = dgvDatalog.Rows[e.sessionRow].Cells[colIdx];
		}

		//Force the usercontrol to be refreshed when it becomes visible otherwise the chart is not visible.
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Changing the height and putting it back raises Resize, so CtlDatalog_Resize calls
			// ctlChart1.SetSize and the chart is laid out again.
			this.Height = this.Height + 1;
			this.Height = this.Height - 1;
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Switches to Health and Safety mode. It retitles the header, clears old data, and
		/// relabels the two alarm captions as STEL and TWA. Then it either loads the first session
		/// or, when data is null, hides the session panel, grid and chart.
		/// </summary>
		public void SetHandS(bool online, byte[] data, List<HandSSession> sessions)
		{

			_isHandS = true;
            ctlChart1.IsHands = true;
            // The ampersand is doubled so the header label shows "&" literally and does not treat
            // it as a mnemonic prefix.
            ctlHeader.Init(Language.Health_and_Safety.Replace("&", "&&"), "");
			Clear();
			_Online = online;
            label6.Text = Language.TWA_Alarm;
            label5.Text = Language.STEL_Alarm;

			if (data != null) {
				// A null session list becomes an empty one; LoadHandSSession(0) then changes
				// nothing, but the panels are still made visible.
				_HandSsessions = sessions ?? new List<HandSSession>();
				LoadHandSSession(0);
				panelSessionHeader.Visible = true;
				ctlChart1.Visible = true;
				dgvDatalog.Visible = true;
			} else {
				panelSessionHeader.Visible = false;
				ctlChart1.Visible = false;
				dgvDatalog.Visible = false;
			}
		}
       /// <summary>
       /// Switches to datalog mode. It saves the raw download as ASCII text to _datalog.txt in the
       /// instruments root, keeps the session list and shows the first session. When data is null
       /// it hides the session panel, grid and chart instead.
       /// </summary>
       public void SetDatalog(bool online, byte[] data, List<Session> sessions)
        {
            _isHandS = false;
            ctlChart1.IsHands = false;
            Clear();
            _Online = online;
            
            if (data != null)
            {
                // Encoding.ASCII turns each byte above 127 into '?', so the saved text keeps only
                // 7-bit characters.
                string s = Encoding.ASCII.GetString(data);
                StreamWriter sw = new StreamWriter(Path.Combine(Configuration.Folders._InstrumentsRoot, "_datalog.txt"));
                sw.Write(s);
                sw.Close();

                foreach (Session r in sessions)
                {
                    log.Debug("Now: " + r.valid.ToString() + r.minReading.ToString() + r.maxReading.ToString());
                }
                _sessions = sessions;

                foreach (Session v in _sessions)
                {
                    log.Debug("Now: " + v.valid.ToString() + v.minReading.ToString() + v.maxReading.ToString());
                }
                // Index 0 is the first session in the list; an empty list leaves the labels and
                // grid unchanged.
                LoadSession(0);

                panelSessionHeader.Visible = true;
                ctlChart1.Visible = true;
                dgvDatalog.Visible = true;
                return;
            }
            else
            {
                panelSessionHeader.Visible = false;
                ctlChart1.Visible = false;
                dgvDatalog.Visible = false;
            }
        } 
        /// <summary>
        /// Shows session sessionIndex of _sessions. It fills the header labels, binds the session's
        /// Data to both grid and chart, and hides the grid columns that are not for display. An
        /// index at or beyond the list size does nothing.
        /// </summary>
        public void LoadSession(int sessionIndex)
		{
			if (_sessions.Count > 0 && _sessions.Count > sessionIndex) {
                
				_Session = _sessions[sessionIndex];
                
                labelSessionId.Text = _Session.sessionNo;

                labelZoneName.Text = _Session.zoneName;
				// Start times before 1 January 1981 are shown as Invalid, not as a date.
				if (_Session.startTime < new DateTime(1981, 1, 1)) {
					labelStartTime.Text = Language.Invalid;
				} else {
					
					labelStartTime.Text = _Session.startTime.ToShortDateString() + " " + _Session.startTime.ToLongTimeString();
				}
				int ilog = _Session.interval;
				// Average sessions show their average period, a negative interval means single
				// readings, and anything else is split into minutes and seconds. For example, 125
				// gives "2", the minute unit, "05" and the second unit; 45 gives "45" and the
				// second unit.
				if (_Session.isAverage) {
					labelInterval.Text = _Session.AveragePeriod.ToString() + " " + Language.short_second + " (" + Language.Average + ")";
				} else if (ilog < 0) {
					labelInterval.Text = Language.Singlereading;
				} else if(ilog < 60) {
					labelInterval.Text = ilog.ToString() + " " + Language.short_second;
				} else {
					labelInterval.Text = (ilog / 60).ToString() + " " + Language.short_minute + " " + (ilog % 60).ToString("00") + " " + Language.short_second;
				}
                
				labelUpperAlarm.Text = _Session.upperAlarm.ToString()+ " " + _Session.GasUOM;
				labelLowerAlarm.Text = _Session.lowerAlarm.ToString() + " " + _Session.GasUOM;

                lblStel.Visible = false;
                lblStelValue.Visible = false;
				// The mode label and the third header value depend on the instrument mode: Tiger
				// Select with a STEL value shows the tube result, and every other case shows the
				// session's maximum reading.
				if (_Session.isTigerSelect) {
					
					if (_Session.isTubeFitted) {
                        lblTubeFitted.Text = Language.Tiger_Select_Filter_Tube_Fitted;
					} else {
                        lblTubeFitted.Text = Language.Tiger_Select;
					}

					// With a STEL value, the STEL labels are shown, and the final reading comes
					// from the row whose first cell is "Final value", or from row 0 when there is
					// none.
					if(!string.IsNullOrEmpty(_Session.Stel)) // Stel value exists
					{
						label10.Text = Language.Tube_Result;

						lblStel.Visible = true;
						lblStelValue.Visible = true;
						lblStelValue.Text = _Session.Stel.Trim() + " " + _Session.GasUOM;

						bool finalFound = false;
						for (int i = 0; i < _Session.Data.Rows.Count; i++)
						{
							if (_Session.Data.Rows[i][0].ToString() == "Final value")
							{
								finalFound = true;
								lblFinalReading.Text = _Session.Data.Rows[i]["Reading"]?.ToString() + " " + _Session.GasUOM;
								break;
							}
						}
						if (!finalFound)
						{
							lblFinalReading.Text = _Session.Data.Rows[0]["Reading"]?.ToString() + " " + _Session.GasUOM;
						}
					}
					else
					{
						label10.Text = Language.Max_Reading;
						lblFinalReading.Text = _Session.maxReadingAsString + " " + _Session.GasUOM;
				}
				} else if (_Session.isTACMode) {
                    lblTubeFitted.Text = Language.SK_TAC_Mode;
					label10.Text = Language.Max_Reading;
					lblFinalReading.Text = _Session.maxReadingAsString + " " + _Session.GasUOM;
				} else {
					lblTubeFitted.Text = "Tiger";
					label10.Text = Language.Max_Reading;
					lblFinalReading.Text = _Session.maxReadingAsString + " " + _Session.GasUOM;
				}

				ctlChart1.theSession = _Session;

				// The alarm styles are rebuilt from the grid's current default style before
				// rebinding, so any later change to that style is carried into them.
				redcell = new DataGridViewCellStyle(dgvDatalog.DefaultCellStyle);
				redcell.ForeColor = Color.Red;
				orangecell = new DataGridViewCellStyle(dgvDatalog.DefaultCellStyle);
				orangecell.ForeColor = Color.Orange;

				// The grid and chart share one DataTable, so a row index in the grid is the same
				// as a point index passed to the chart.
				dgvDatalog.DataSource = _Session.Data;
				ctlChart1.DataSource = _Session.Data;
                foreach (DataGridViewColumn c in dgvDatalog.Columns) {
					c.SortMode = DataGridViewColumnSortMode.NotSortable;
					// DateTime and Reading stay in the table for the chart, CSV export and cell
					// colouring, but are hidden in the grid.
					if (c.Name == "DateTime" || c.Name == "Reading") {
						c.Width = c.MinimumWidth;
						c.Visible = false;
                    }
                    // ADC and mV are shown only when licence feature X or CubDiagnosticsX is
                    // enabled; the same test is used in dgvDatalog_DataBindingComplete and in the
                    // CSV export.
                    if (!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.X) &&
                        !Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.CubDiagnosticsX))
                    {
                        if (c.Name == "ADC" || c.Name == "mV")
                        {
                            c.Width = c.MinimumWidth;
                            c.Visible = false;
                        }
                    }
                }
				
			}
		}

		/// <summary>
		/// H&amp;S counterpart of LoadSession. The interval is always shown as 1 second, the upper
		/// and lower alarm labels show the STEL and TWA alarms, and the final TWA and STEL values
		/// fill the two result labels. Only the DateTime column is hidden, so Reading stays visible
		/// for H&amp;S data.
		/// </summary>
		public void LoadHandSSession(int sessionIndex)
		{
			
			if (_HandSsessions.Count > 0 && _HandSsessions.Count > sessionIndex) {
				_HandSSession = _HandSsessions[sessionIndex];
				
                labelSessionId.Text = _HandSSession.sessionNo;
                labelZoneName.Text = _HandSSession.zoneName;
				if (_HandSSession.startTime < new DateTime(1981, 1, 1)) {
					labelStartTime.Text = Language.Invalid;
				} else {
					
					labelStartTime.Text = _HandSSession.startTime.ToShortDateString() + " " + _HandSSession.startTime.ToLongTimeString();
				}
				labelInterval.Text = "1 " + Language.short_second;
					
				labelUpperAlarm.Text = _HandSSession.STELAlarm.ToString() + " " + _HandSSession.GasUOM;
				labelLowerAlarm.Text = _HandSSession.TWAAlarm.ToString() + " " + _HandSSession.GasUOM;
                lblStel.Visible = true;
                lblStelValue.Visible = true;
                lblStel.Text = Language.FinalTWAValue;
                lblStelValue.Text = _HandSSession.FinalTWA + " " + _HandSSession.GasUOM;
                    

                lblTubeFitted.Text = "Tiger";
                label10.Text = Language.Final_STEL_value;
                lblFinalReading.Text = _HandSSession.FinalSTEL + " " + _HandSSession.GasUOM;

                ctlChart1.theSession = _HandSSession;

				redcell = new DataGridViewCellStyle(dgvDatalog.DefaultCellStyle);
				redcell.ForeColor = Color.Red;
				orangecell = new DataGridViewCellStyle(dgvDatalog.DefaultCellStyle);
				orangecell.ForeColor = Color.Orange;

				dgvDatalog.DataSource = _HandSSession.Data;
				ctlChart1.DataSource = _HandSSession.Data;
				// Columns are made unsortable, so a grid row index always matches the row order
				// the chart uses.
				foreach (DataGridViewColumn c in dgvDatalog.Columns) {
					c.SortMode = DataGridViewColumnSortMode.NotSortable;
					if (c.Name == "DateTime") {
						c.Width = c.MinimumWidth;
						c.Visible = false;
					}
				}
				
			}
		}

		/// <summary>
		/// Colours the reading column from alarm limits, in datalog mode only. A limit of zero or
		/// less is ignored. Red for readings over upperAlarm beats orange for readings over
		/// lowerAlarm. With upper 50 and lower 25, a reading of 30 is orange and 60 is red.
		/// </summary>
		private void dgvDatalog_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// do not handle Hands and Safety session here

			if (_isHandS)
				return;

			if (e.ColumnIndex == 1) { // reading
				int readingColumn, row = e.RowIndex;

				// The value compared comes from the hidden Reading column, found by name, not from
				// the displayed cell text.
				readingColumn = _Session.Data.Columns.IndexOf("Reading");
				// Guards against a row index beyond the bound table, such as during rebinding.
				if (row < _Session.Data.Rows.Count)
				{
					if (_Session.upperAlarm > 0.0 && ((double)_Session.Data.Rows[row][readingColumn]) > _Session.upperAlarm)
					{
						e.CellStyle = redcell;
					} else if (_Session.lowerAlarm > 0.0 && ((double)_Session.Data.Rows[row][readingColumn]) > _Session.lowerAlarm)
					{
						e.CellStyle = orangecell;
					}

					// For Tiger Select, a cell text of "> 200" or a reading over 200.0 is always
					// red, whatever the alarm limits are.
					if (_Session.isTigerSelect)
					{
						if (_Session.Data.Rows[row][1].ToString() == "> 200")
						{
							e.CellStyle = redcell;
						}
						if (((double)_Session.Data.Rows[row][readingColumn]) > 200.0)
						{
							e.CellStyle = redcell;
						}
					}
				}
			}
		}

		/// <summary>
		/// Mono binds the grid again when it is first shown, which brings back the columns and sort
		/// modes that LoadSession and LoadHandSSession set; they are set again here by the same rules.
		/// </summary>
		private void dgvDatalog_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			foreach (DataGridViewColumn c in dgvDatalog.Columns) {
				c.SortMode = DataGridViewColumnSortMode.NotSortable;
				if (c.Name == "DateTime" || (!_isHandS && c.Name == "Reading")) {
					c.Visible = false;
				}
				if (!_isHandS && (c.Name == "ADC" || c.Name == "mV") &&
					!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.X) &&
					!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.CubDiagnosticsX)) {
					c.Visible = false;
				}
			}
		}

		/// <summary>
		/// Passes the chart's current bounds to SetSize so it redraws at its new size;
		/// OnVisibleChanged triggers this too.
		/// </summary>
		private void CtlDatalog_Resize(object sender, EventArgs e)
		{
			ctlChart1.SetSize(new Rectangle(ctlChart1.Left, ctlChart1.Top, ctlChart1.Width, ctlChart1.Height));
		}

		
		/// <summary>
		/// Sends the grid's current row to the chart as a data point of the session that is shown.
		/// The Focused check means row changes made while the grid lacks focus, for example by
		/// ctlChart1_DataPointSelectedEvent, are not sent back to the chart.
		/// </summary>
		private void dgvDatalog_SelectionChanged(object sender, EventArgs e)
		{
			if (_isHandS) {
				if (dgvDatalog.Focused && dgvDatalog.CurrentCell != null) {
					ctlChart1.ShowDataPoint(_HandSSession.sessionNo, dgvDatalog.CurrentCell.RowIndex);
				}
				return;
			}
            if (dgvDatalog.Focused)
            {
                if (dgvDatalog.CurrentCell != null)
                {
                    ctlChart1.ShowDataPoint(_Session.sessionNo, dgvDatalog.CurrentCell.RowIndex);
                }
            }
		}

		/// <summary>
		/// Shows the first data point (row 0) of the session that is shown on the chart.
		/// </summary>
		public void GotoSessionStartPoint()
		{
			if (_isHandS) {
				ctlChart1.ShowDataPoint(_HandSSession.sessionNo, 0);
				return;
			}
			ctlChart1.ShowDataPoint(_Session.sessionNo, 0);
		}


		/// <summary>
		/// Draws the captured control image on one page at the margin's top-left corner, always as
		/// wide as the margins. When the image is proportionally wider than the margin area, the
		/// height is scaled to keep its aspect: a 800x400 image in 650x900 margins becomes 650x325.
		/// Otherwise the full margin height is used.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Reads streamToPrint, so this handler only works while SaveAndPreview keeps that
			// stream open during the preview dialog.
			System.Drawing.Image img = System.Drawing.Image.FromStream(streamToPrint);

			int marginLeft = e.MarginBounds.X;
			int marginTop = e.MarginBounds.Y;
			int imgWidth = img.Width;
			int imgHeight = img.Height;

			if (((float)imgWidth / e.MarginBounds.Width) > ((float)imgHeight / e.MarginBounds.Height)) { // image is wider in proportion	
				imgHeight = img.Height * e.MarginBounds.Width / img.Width;
			} else {
				imgHeight = e.MarginBounds.Height;
			}
			// The image fills the margin width at the height worked out above.
			Rectangle destRect = new Rectangle(marginLeft, marginTop, e.MarginBounds.Width, imgHeight);
			e.Graphics.DrawImage(img, destRect);
			// Disposed here because a new Image is decoded from the stream for every page render.
			img.Dispose();

		}

		/// <summary>
		/// Opens the modal print preview over the main window; it returns only when the dialog
		/// closes.
		/// </summary>
		public void ShowPreview()
		{
			printPreviewDialog1.Document = printDocument1;
			printPreviewDialog1.ShowDialog(Global.Main);
		}

		/// <summary>
		/// GDI BitBlt, used by SaveAndPreview to copy pixels from the control's screen device
		/// context into a bitmap.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "BitBlt")]
		static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		/// <summary>
		/// Captures the control as shown on screen, except the header strip, into a bitmap. It
		/// encodes the bitmap as JPEG into streamToPrint, then opens the print preview. Because the
		/// pixels come from the screen, parts covered by other windows at that moment are copied as
		/// shown.
		/// </summary>
		private void SaveAndPreview()
		{
			// Creates a Graphics instance representing the Form.
			Graphics g1 = this.CreateGraphics();

			// Creates a Bitmap instance with the width and height of the form.
			Bitmap MyImage = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height - ctlHeader.Height, g1);

			// Creates a Graphics instance from Image instance. 
			Graphics g2 = Graphics.FromImage(MyImage);

			// Both device contexts must be released before the Graphics objects are disposed or
			// used again.
			IntPtr dc1 = g1.GetHdc();
			IntPtr dc2 = g2.GetHdc();

			// The source starts at ctlHeader.Height, so the header is skipped and the bitmap
			// height is reduced by the same amount.
			BitBlt(dc2, 0, 0,
					this.ClientRectangle.Width, this.ClientRectangle.Height - ctlHeader.Height,
					dc1, 0, ctlHeader.Height, 13369376);

			g1.ReleaseHdc(dc1);
			g2.ReleaseHdc(dc2);
			g2.Dispose();
			g1.Dispose();
			MemoryStream ms = new MemoryStream();
			MyImage.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
			MyImage.Dispose();
			streamToPrint = ms;
			ShowPreview();
			// The stream is closed only after the modal preview returns, because
			// printDocument1_PrintPage reads it while the preview is open.
			ms.Close();
		}

		/// <summary>
		/// Sets the target printer by name and then captures and previews in the same way as Print.
		/// </summary>
		private void PrintPreview()
		{
			this.printDocument1.PrinterSettings.PrinterName = "Microsoft XPS Document Writer";
			SaveAndPreview();
		}

		/// <summary>
		/// Lets the user pick a printer, then captures the control and opens the preview for the
		/// chosen settings.
		/// </summary>
		private void Print()
		{
			PrintDialog printDialog1 = new PrintDialog();
			if (printDialog1.ShowDialog(Global.Main) == DialogResult.OK) {
				// Repaints the control before SaveAndPreview copies its pixels from the screen.
				this.Refresh();
				printDocument1.PrinterSettings = printDialog1.PrinterSettings;
				SaveAndPreview();
			}
		}

        /// <summary>
        /// Formats one CSV field. Null and DBNull become empty, and a value that contains the
        /// separator is wrapped in double quotes. With separator "," the value 1,5 becomes "1,5" in
        /// quotes, while 1.5 is written as is.
        /// </summary>
        private static string GetWriteableValue(Object o, string sep)
        {
            if (o == null || o == Convert.DBNull)
                return "";
            if (o.ToString().IndexOf(sep) == -1)
            {
                return o.ToString();
            }
            else
            {
                return "\"" + o.ToString() + "\"";
            }
            
        }


		/// <summary>
		/// Writes the bound table as CSV using the current culture's list separator. It starts with
		/// the instrument serial, then writes session metadata lines. For H&amp;S data it hands the
		/// rest to the session's ExportCSV. Datalog rows are then written with the hidden and
		/// licence-gated columns left out and the timestamp split into date and time fields. A null
		/// DataSource writes no file.
		/// </summary>
		private void SaveDataTableAsCSV(string fname)
		{
			DataTable dt = (DataTable)dgvDatalog.DataSource;

			if (dt != null) {

                // The culture's list separator (for example ";" where "," is the decimal mark) is
                // used both between fields and as the quoting test in GetWriteableValue.
                string csvListSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

                StreamWriter sw = new StreamWriter(fname, false, Encoding.UTF8);
                try
                {

                sw.WriteLine(Language.CSV_Instrument_IRN + csvListSeparator + _instrumentSerialNumber);

                // H&S export is done entirely by HandSSession.ExportCSV after the serial line.
                if (_isHandS) {
                    _HandSSession.ExportCSV(sw, _instrument);
                    sw.Close();
					return;
				}
				

                // Calibration lines are written only for session versions above 3, and each date
                // line only when that date is set past DateTime.MinValue.
                if (_Session.version > 3)
                {
                    sw.WriteLine(Language.CurrentCalibration + csvListSeparator + _Session.CurrentCalibration);
                    if (_Session.FactoryDate > DateTime.MinValue)
                        sw.WriteLine(Language.FactoryCalDate + csvListSeparator + _Session.FactoryDate.ToLongDateString());
                    if (_Session.UserDate > DateTime.MinValue)
                        sw.WriteLine(Language.UserCalDate + csvListSeparator + _Session.UserDate.ToLongDateString());
                    if (_Session.SelectDate > DateTime.MinValue)
                        sw.WriteLine(Language.SelectCalDate + csvListSeparator + _Session.SelectDate.ToLongDateString());
                    if (_Session.CalDueDate > DateTime.MinValue)
                        sw.WriteLine(Language.CalibrationDue + csvListSeparator + _Session.CalDueDate.ToLongDateString());
                }
                sw.WriteLine(Language.Startup_Text + csvListSeparator + StartupText);
                sw.WriteLine(Language.Gas + csvListSeparator + GetWriteableValue(_Session.gases.Trim(), csvListSeparator));


                // Lamp codes "0" to "3" are written as the fixed strings in the switch; any other
                // non-empty code is written unchanged.
                if (_Session.lamptype.Length > 0)
                {
                    string lampv = "";
                    switch (_Session.lamptype)
                    {
                        case "0":
                            lampv = "8.4";
                            break;
                        case "1":
                            lampv = "9.8";
                            break;
                        case "2":
                            lampv = "10.6";
                            break;
                        case "3":
                            lampv = "11.7";
                            break;
                        default:
                            lampv = _Session.lamptype;
                            break;
                    }
                    sw.WriteLine(Language.CSV_Lamp_type + csvListSeparator + lampv);
                }

                sw.WriteLine(Language.Units + csvListSeparator + _Session.GasUOM);

                if (_Session.calibration.Length > 0)
                {
                    sw.WriteLine(_Session.calibration);
                }
                sw.WriteLine(Language.CSV_Session_Number + csvListSeparator + _Session.sessionNo);
                DateTime now = DateTime.Now;
                sw.WriteLine(Language.CSV_Download_date + csvListSeparator + now.ToLongDateString() + " " + now.ToLongTimeString());
                sw.WriteLine(Language.CSV_Zone + csvListSeparator + _Session.zoneName);

				// Record mode is written only for sessions that are neither average nor
				// single-shot, and the threshold only when event logging is on.
				if (!_Session.isAverage && !_Session.isSingleShot && !string.IsNullOrEmpty(_Session.RecordMode)) {
					sw.WriteLine(Language.RecordMode + csvListSeparator + _Session.RecordMode);
					if (_Session.eventLogging) {
						sw.WriteLine(Language.Threshold + csvListSeparator + _Session.eventThreshold.ToString() + csvListSeparator + _Session.GasUOM);
					}
				}
				sw.WriteLine(Language.CSV_Upper_Alarm + csvListSeparator + _Session.upperAlarm.ToString() + csvListSeparator + _Session.GasUOM);
				sw.WriteLine(Language.CSV_Lower_Alarm + csvListSeparator + _Session.lowerAlarm.ToString()+ csvListSeparator + _Session.GasUOM);

                sw.WriteLine(Language.LogStart + csvListSeparator + GetWriteableValue(_Session.startTime.ToShortDateString() + " " + _Session.startTime.ToLongTimeString(), csvListSeparator));

                DateTime endtime;

                // The end time is the DateTime of the last data row, skipping a trailing "Total"
                // summary row. An empty table uses the start time. For example, with rows r0..r9
                // where r9 is "Total", r8's time is used.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[dt.Rows.Count - 1][0].ToString().Equals("Total"))
                    {
                        endtime = (DateTime)dt.Rows[dt.Rows.Count - 2]["DateTime"];
                    }
                    else
                    {
                        endtime = (DateTime)dt.Rows[dt.Rows.Count - 1]["DateTime"];
                    }
                }
                else
                {
                    endtime = _Session.startTime;
                }
                sw.WriteLine(Language.LogEnd + csvListSeparator + GetWriteableValue(endtime.ToShortDateString() + " " + endtime.ToLongTimeString(), csvListSeparator));

                // Same interval choice as LoadSession, but a plain interval is written as a bare
                // number of seconds.
                if (_Session.isAverage)
                {
                    sw.WriteLine(Language.Average + csvListSeparator + _Session.AveragePeriod.ToString() + csvListSeparator + Language.short_second);
                }
                else if (_Session.interval < 0)
                {
                    sw.WriteLine(Language.CSV_Interval + csvListSeparator + Language.Singlereading);
                }
                else
                {
                    sw.WriteLine(Language.CSV_Interval + csvListSeparator + _Session.interval.ToString());
                }
                if (_Session.isTigerSelect)
                {
                    if (_Session.isTubeFitted)
                    {
                        sw.WriteLine(Language.Tiger_Select_Filter_Tube_Fitted);
                    }
                    else
                    {
                        sw.WriteLine(Language.Tiger_Select);
                    }

					if(!string.IsNullOrEmpty(_Session.Stel))
					{
						// The tube result is the Reading of the "Final value" row, as shown on screen, or
						// the first row's Reading when there is no such row.
						DataRow resultRow = _Session.Data.Rows[0];
						foreach (DataRow fr in _Session.Data.Rows)
						{
							if (fr[0].ToString() == "Final value")
							{
								resultRow = fr;
								break;
							}
						}
						sw.WriteLine(Language.Tube_Result + csvListSeparator + resultRow["Reading"]?.ToString() + csvListSeparator + _Session.GasUOM);
						sw.WriteLine(Language.STEL_value + csvListSeparator + _Session.Stel.Trim() + csvListSeparator + _Session.GasUOM);
					}
					else
					{
						sw.WriteLine(Language.Max_Reading + csvListSeparator + _Session.maxReadingAsString + csvListSeparator + _Session.GasUOM + csvListSeparator + GetWriteableValue(
                        _Session.maxReadingTime.ToShortDateString() + " " + _Session.maxReadingTime.ToLongTimeString(), csvListSeparator));
				}
                } else if (_Session.isTACMode) {
                    sw.WriteLine(Language.SK_TAC_Mode);
                    sw.WriteLine(Language.Max_Reading + csvListSeparator + _Session.maxReadingAsString + csvListSeparator + _Session.GasUOM + csvListSeparator + GetWriteableValue(
                        _Session.maxReadingTime.ToShortDateString() + " " + _Session.maxReadingTime.ToLongTimeString(), csvListSeparator));
                } else { 
                    sw.WriteLine(Language.Max_Reading + csvListSeparator + _Session.maxReadingAsString + csvListSeparator + _Session.GasUOM + csvListSeparator + GetWriteableValue(
                        _Session.maxReadingTime.ToShortDateString() + " " + _Session.maxReadingTime.ToLongTimeString(), csvListSeparator));
                }

                List<string> sl;

				// column headings
				sl = new List<string>();
                // Builds the header row with the same column skips as the value rows, so each
                // heading stays over its own values.
                for (int j = 0; j < dt.Columns.Count; j++)
                {
						if (dt.Columns[j].ColumnName == "DateTime" || dt.Columns[j].ColumnName == "Reading")
							continue;
                        if (!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.X) &&
                            !Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.CubDiagnosticsX))
                        {
                            if (dt.Columns[j].ColumnName == "ADC" || dt.Columns[j].ColumnName == "mV")
                                continue;
                        }

						// The first column's name is split on spaces and hyphens, and its first
						// and last pieces become two headings. For example, "Date - Time" splits
						// into "Date", "", "", "Time", giving the headings "Date" and "Time".
						if (j == 0) {
							string[] ssa = dt.Columns[0].ColumnName.Split(new char[] { ' ', '-' });
                            
                            sl.Add(GetWriteableValue(ssa[0], csvListSeparator));
							if (ssa.Length > 1)
								sl.Add(GetWriteableValue(ssa[ssa.Length - 1], csvListSeparator));   // Add the Time
							else
								sl.Add("");
						} else
							sl.Add(GetWriteableValue(dt.Columns[j].ColumnName, csvListSeparator));
                    }
                sw.WriteLine(String.Join(csvListSeparator, sl.ToArray()));

				// column values
				for (int i = 0; i < dt.Rows.Count; i++) {
					// Each data row yields one line; the first column gives two fields, matching
					// the two headings written above.
					sl = new List<string>();
					for (int j = 0; j < dt.Columns.Count; j++) {
						if (dt.Columns[j].ColumnName == "DateTime" || dt.Columns[j].ColumnName == "Reading")
							continue;
                        if (!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.X) &&
                            !Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.CubDiagnosticsX))
                        {
                            if (dt.Columns[j].ColumnName == "ADC" || dt.Columns[j].ColumnName == "mV")
                                continue;
                        }

                        // The first cell is read as a string. "Total" and "Final value" rows keep
                        // their label and get an empty time field; any other value is parsed as a
                        // date and written as short date and long time.
                        if (j == 0)
                        {
                            //break up date time
                            string ds = (string)dt.Rows[i][j];
                            if ("Total".Equals(ds))
                            {
                                sl.Add("Total");
                                sl.Add("");
                            }
                            else if ("Final value".Equals(ds))
                            {
                                sl.Add("Final value");
                                sl.Add("");
                            }
                            else
                            {

                                DateTime dat = DateTime.Parse(ds);
                                sl.Add(GetWriteableValue(dat.ToShortDateString(), csvListSeparator));
                                sl.Add(GetWriteableValue(dat.ToLongTimeString(), csvListSeparator));
                            }
						} else
							sl.Add(GetWriteableValue(dt.Rows[i][j], csvListSeparator));
					}
                    sw.WriteLine(String.Join(csvListSeparator, sl.ToArray()));
                }
                }
                finally
                {
				sw.Close();
                }
			}
		}

        /// <summary>
        /// Asks for a .csv file name and writes the export there; cancelling the dialog writes
        /// nothing.
        /// </summary>
        private void SaveAsCSV() {
			SaveFileDialog sfd1 = new SaveFileDialog();
            sfd1.Filter = Language.Comma_Separated_Files + " (*.csv)|*.csv";
            sfd1.Title = Language.Save_As;
			if (sfd1.ShowDialog(Global.Main) == DialogResult.OK)
				SaveDataTableAsCSV(sfd1.FileName);
		}

        /// <summary>
        /// Text written on the startup-text line of the CSV export; the caller sets it.
        /// </summary>
        public string StartupText { get; set; }

		private void exportStripMenuItem_Click(object sender, EventArgs e)
		{
            SaveAsCSV();
		}

		private void printStripMenuItem_Click(object sender, EventArgs e)
		{
			Print();
		}

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFromInstrument();
        }

        /// <summary>
        /// After a Yes answer, starts the instrument's datalog delete and locks the main window
        /// until the delete completes. The completion handler is attached before DatalogDeleteBegin
        /// is called.
        /// </summary>
        private void DeleteFromInstrument()
        {
            DialogResult dr = CubMessageBox.Show(this, Language.Confirm_delete_from_instrument, Language.Confirm_Delete, MessageBoxButtons.YesNo, true);
            if (dr == DialogResult.Yes)
            {
                //signal delete
                Global.MyInstrument.DatalogDeleteCompleted += new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
                Global.MyInstrument.DatalogDeleteBegin();
                Global.FormMain.LockGUI();
            }
        }

        /// <summary>
        /// Runs when the delete finishes. It moves itself to the UI thread, detaches from the
        /// event, unlocks the main window, and reports failure when ResultCode is negative.
        /// </summary>
        void MyInstrument_DatalogDeleteCompleted(object sender, CommandCompletedArgs args)
        {
            // The completion can be raised off the UI thread; Invoke calls this method again on
            // the control's thread before any UI is touched.
            if (InvokeRequired) {
                Invoke(new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted), new object[] { sender, args });
                return;
            }
            // Detaching here means the next DeleteFromInstrument call attaches exactly one
            // handler. A new delegate for the same method and target removes the earlier one.
            Global.MyInstrument.DatalogDeleteCompleted -= new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
            Global.FormMain.UnlockGUI();
            if (args.ResultCode < 0)
            {
                CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
            }
        }

        /// <summary>
        /// Stores the instrument and its serial number; the CSV export writes the serial on its
        /// first line, and both exports receive the instrument.
        /// </summary>
        internal void SetInstrumentSerial(Instrument instrument, string serialNumber) {
			_instrument = instrument;
            _instrumentSerialNumber = serialNumber;
        }

		/// <summary>
		/// Zoom-to-fit clears both zoom mode checks, leaving neither area nor centre zoom marked.
		/// </summary>
		private void zoomToFitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ctlChart1.ZoomToFit();
			zoomAreaToolStripMenuItem.Checked = false;
			zoomCentreToolStripMenuItem.Checked = false;
		}

		/// <summary>
		/// Area and centre zoom are shown as exclusive: the other item is unchecked, and this
		/// item's check takes the bool returned by ctlChart1.
		/// </summary>
		private void zoomAreaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			zoomCentreToolStripMenuItem.Checked = false;
			zoomAreaToolStripMenuItem.Checked = ctlChart1.ZoomArea();
		}

		private void zoomCentreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			zoomAreaToolStripMenuItem.Checked = false;
			zoomCentreToolStripMenuItem.Checked = ctlChart1.ZoomCentre();
		}

		/// <summary>
		/// Draws a red horizontal line across the middle of the box, the same colour that marks
		/// over-upper-alarm cells in the grid.
		/// </summary>
		private void pictureBoxUpper_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = pictureBoxUpper.ClientRectangle;
			e.Graphics.DrawLine(Pens.Red, new Point(rect.Left, rect.Top + rect.Height / 2), new Point(rect.Right, rect.Top + rect.Height / 2));
		}

		/// <summary>
		/// Draws an orange horizontal line across the middle, the same colour as over-lower-alarm
		/// cells.
		/// </summary>
		private void pictureBoxLower_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = pictureBoxUpper.ClientRectangle;
			e.Graphics.DrawLine(Pens.Orange, new Point(rect.Left, rect.Top + rect.Height / 2), new Point(rect.Right, rect.Top + rect.Height / 2));
		}

		/// <summary>
		/// Saves the chart image to the chosen file; any exception is shown as a message with its
		/// text. The control is refreshed after the dialog whether or not a file was saved.
		/// </summary>
		private void exportJPGToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.DefaultExt = "jpg";
			sfd.Title = "Save Graph as Image to file";
			sfd.Filter = "JPG Image file (*.jpg)|*.jpg";
			if (sfd.ShowDialog(Global.Main) == DialogResult.OK) {
				try {
					this.ctlChart1.SaveImage(sfd.FileName);
				} catch (Exception ex) {
					CubMessageBox.Show("Failed to save image" + Environment.NewLine + ex.Message);
				}
			}
			this.Refresh();
		}

		/// <summary>
		/// Exports the shown session to the chosen .xlsx file, using the H&amp;S or datalog session
		/// according to the mode, and confirms only when ExportExcel returns true.
		/// </summary>
		private void toolStripExportExcel_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Language.Excel_Files + " (*.xlsx)|*.xlsx";
            sfd.Title = Language.Export;

			if(sfd.ShowDialog(Global.Main) == DialogResult.OK)
			{
				if(_isHandS)
				{
					if(_HandSSession.ExportExcel(sfd.FileName, _instrument, false))
					{
						CubMessageBox.Show("Data exported to " + Path.GetFileName(sfd.FileName));
					}
				}
				else
				{
					if(_Session.ExportExcel(sfd.FileName, _instrument, false))
					{
						CubMessageBox.Show("Data exported to " + Path.GetFileName(sfd.FileName));
					}
				}
			}
		}

		/// <summary>
		/// Disposes the designer's component container when disposing; base.Dispose then releases
		/// the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer layout: the header is docked at the top (48 high), the session panel sits below
		/// it (91 high), and the split container from y=142 holds the grid in its fixed left panel
		/// with the chart filling the right panel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlDatalog));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.dgvDatalog = new System.Windows.Forms.DataGridView();
			this.ctlChart1 = new ctlChart.CtlChart();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.panelSessionHeader = new System.Windows.Forms.Panel();
			this.lblStelValue = new System.Windows.Forms.Label();
			this.lblStel = new System.Windows.Forms.Label();
			this.lblTubeFitted = new System.Windows.Forms.Label();
			this.lblFinalReading = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.pictureBoxLower = new System.Windows.Forms.PictureBox();
			this.pictureBoxUpper = new System.Windows.Forms.PictureBox();
			this.labelLowerAlarm = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelUpperAlarm = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelInterval = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.labelStartTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelSessionId = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelZoneName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportJPGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.zoomToFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomCentreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctlHeader = new CtlHeader();
			this.toolStripExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDatalog)).BeginInit();
			this.panelSessionHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpper)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 142);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.dgvDatalog);
			this.splitContainer1.Panel2.Controls.Add(this.ctlChart1);
			this.splitContainer1.Size = new System.Drawing.Size(537, 206);
			this.splitContainer1.SplitterDistance = 243;
			this.splitContainer1.TabIndex = 4;
			// 
			// dgvDatalog
			// 
			this.dgvDatalog.AllowUserToAddRows = false;
			this.dgvDatalog.AllowUserToDeleteRows = false;
			this.dgvDatalog.AllowUserToResizeRows = false;
			this.dgvDatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvDatalog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvDatalog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgvDatalog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDatalog.Location = new System.Drawing.Point(0, 3);
			this.dgvDatalog.MultiSelect = false;
			this.dgvDatalog.Name = "dgvDatalog";
			this.dgvDatalog.ReadOnly = true;
			this.dgvDatalog.RowHeadersVisible = false;
			this.dgvDatalog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvDatalog.Size = new System.Drawing.Size(243, 203);
			this.dgvDatalog.TabIndex = 4;
			this.dgvDatalog.SelectionChanged += new System.EventHandler(this.dgvDatalog_SelectionChanged);
			// 
			// ctlChart1
			// 
			this.ctlChart1.Cursor = System.Windows.Forms.Cursors.Default;
			this.ctlChart1.DataSource = null;
			this.ctlChart1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlChart1.Location = new System.Drawing.Point(0, 0);
			this.ctlChart1.Name = "ctlChart1";
			this.ctlChart1.Size = new System.Drawing.Size(290, 206);
			this.ctlChart1.TabIndex = 2;
			this.ctlChart1.theSession = null;
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// panelSessionHeader
			// 
			this.panelSessionHeader.BackColor = System.Drawing.SystemColors.Control;
			this.panelSessionHeader.Controls.Add(this.lblStelValue);
			this.panelSessionHeader.Controls.Add(this.lblStel);
			this.panelSessionHeader.Controls.Add(this.lblTubeFitted);
			this.panelSessionHeader.Controls.Add(this.lblFinalReading);
			this.panelSessionHeader.Controls.Add(this.label10);
			this.panelSessionHeader.Controls.Add(this.pictureBoxLower);
			this.panelSessionHeader.Controls.Add(this.pictureBoxUpper);
			this.panelSessionHeader.Controls.Add(this.labelLowerAlarm);
			this.panelSessionHeader.Controls.Add(this.label6);
			this.panelSessionHeader.Controls.Add(this.labelUpperAlarm);
			this.panelSessionHeader.Controls.Add(this.label5);
			this.panelSessionHeader.Controls.Add(this.labelInterval);
			this.panelSessionHeader.Controls.Add(this.label9);
			this.panelSessionHeader.Controls.Add(this.labelStartTime);
			this.panelSessionHeader.Controls.Add(this.label3);
			this.panelSessionHeader.Controls.Add(this.labelSessionId);
			this.panelSessionHeader.Controls.Add(this.label1);
			this.panelSessionHeader.Controls.Add(this.labelZoneName);
			this.panelSessionHeader.Controls.Add(this.label2);
			this.panelSessionHeader.Location = new System.Drawing.Point(0, 48);
			this.panelSessionHeader.Name = "panelSessionHeader";
			this.panelSessionHeader.Size = new System.Drawing.Size(537, 91);
			this.panelSessionHeader.TabIndex = 30;
			// 
			// lblStelValue
			// 
			this.lblStelValue.AutoSize = true;
			this.lblStelValue.Location = new System.Drawing.Point(134, 69);
			this.lblStelValue.Name = "lblStelValue";
			this.lblStelValue.Size = new System.Drawing.Size(13, 13);
			this.lblStelValue.TabIndex = 22;
			this.lblStelValue.Text = "--";
			// 
			// lblStel
			// 
			this.lblStel.AutoSize = true;
			this.lblStel.Location = new System.Drawing.Point(3, 69);
			this.lblStel.Name = "lblStel";
			this.lblStel.Size = new System.Drawing.Size(34, 13);
			this.lblStel.TabIndex = 21;
			this.lblStel.Text = "STEL";
			// 
			// lblTubeFitted
			// 
			this.lblTubeFitted.AutoSize = true;
			this.lblTubeFitted.Location = new System.Drawing.Point(3, 5);
			this.lblTubeFitted.Name = "lblTubeFitted";
			this.lblTubeFitted.Size = new System.Drawing.Size(152, 13);
			this.lblTubeFitted.TabIndex = 20;
			this.lblTubeFitted.Text = "Tiger Select (Filter Tube Fitted)";
			// 
			// lblFinalReading
			// 
			this.lblFinalReading.AutoSize = true;
			this.lblFinalReading.Location = new System.Drawing.Point(134, 22);
			this.lblFinalReading.Name = "lblFinalReading";
			this.lblFinalReading.Size = new System.Drawing.Size(16, 13);
			this.lblFinalReading.TabIndex = 19;
			this.lblFinalReading.Text = "---";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(3, 21);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 13);
			this.label10.TabIndex = 18;
			this.label10.Text = "Final Reading";
			// 
			// pictureBoxLower
			// 
			this.pictureBoxLower.Location = new System.Drawing.Point(289, 22);
			this.pictureBoxLower.Name = "pictureBoxLower";
			this.pictureBoxLower.Size = new System.Drawing.Size(50, 15);
			this.pictureBoxLower.TabIndex = 17;
			this.pictureBoxLower.TabStop = false;
			this.pictureBoxLower.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLower_Paint);
			// 
			// pictureBoxUpper
			// 
			this.pictureBoxUpper.Location = new System.Drawing.Point(289, 3);
			this.pictureBoxUpper.Name = "pictureBoxUpper";
			this.pictureBoxUpper.Size = new System.Drawing.Size(50, 15);
			this.pictureBoxUpper.TabIndex = 16;
			this.pictureBoxUpper.TabStop = false;
			this.pictureBoxUpper.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxUpper_Paint);
			// 
			// labelLowerAlarm
			// 
			this.labelLowerAlarm.AutoSize = true;
			this.labelLowerAlarm.Location = new System.Drawing.Point(433, 22);
			this.labelLowerAlarm.Name = "labelLowerAlarm";
			this.labelLowerAlarm.Size = new System.Drawing.Size(70, 13);
			this.labelLowerAlarm.TabIndex = 15;
			this.labelLowerAlarm.Text = "{LowerAlarm}";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(345, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = "Lower Alarm";
			// 
			// labelUpperAlarm
			// 
			this.labelUpperAlarm.AutoSize = true;
			this.labelUpperAlarm.Location = new System.Drawing.Point(433, 5);
			this.labelUpperAlarm.Name = "labelUpperAlarm";
			this.labelUpperAlarm.Size = new System.Drawing.Size(70, 13);
			this.labelUpperAlarm.TabIndex = 13;
			this.labelUpperAlarm.Text = "{UpperAlarm}";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(345, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Upper Alarm";
			// 
			// labelInterval
			// 
			this.labelInterval.AutoSize = true;
			this.labelInterval.Location = new System.Drawing.Point(411, 57);
			this.labelInterval.Name = "labelInterval";
			this.labelInterval.Size = new System.Drawing.Size(62, 13);
			this.labelInterval.TabIndex = 11;
			this.labelInterval.Text = "30 seconds";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(286, 57);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(42, 13);
			this.label9.TabIndex = 10;
			this.label9.Text = "Interval";
			// 
			// labelStartTime
			// 
			this.labelStartTime.AutoSize = true;
			this.labelStartTime.Location = new System.Drawing.Point(411, 40);
			this.labelStartTime.Name = "labelStartTime";
			this.labelStartTime.Size = new System.Drawing.Size(110, 13);
			this.labelStartTime.TabIndex = 5;
			this.labelStartTime.Text = "2009/01/01 00:00:00";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(286, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Logging Started";
			// 
			// labelSessionId
			// 
			this.labelSessionId.AutoSize = true;
			this.labelSessionId.Location = new System.Drawing.Point(134, 37);
			this.labelSessionId.Name = "labelSessionId";
			this.labelSessionId.Size = new System.Drawing.Size(56, 13);
			this.labelSessionId.TabIndex = 3;
			this.labelSessionId.Text = "Session Id";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Session No";
			// 
			// labelZoneName
			// 
			this.labelZoneName.AutoSize = true;
			this.labelZoneName.Location = new System.Drawing.Point(134, 53);
			this.labelZoneName.Name = "labelZoneName";
			this.labelZoneName.Size = new System.Drawing.Size(63, 13);
			this.labelZoneName.TabIndex = 1;
			this.labelZoneName.Text = "Zone Name";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Zone";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.menuStrip1.AutoSize = false;
			this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(224, 78, 57);
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(392, 7);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStrip1.Size = new System.Drawing.Size(145, 24);
			this.menuStrip1.TabIndex = 35;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// menuToolStripMenuItem
			// 
			this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.printStripMenuItem,
			this.exportStripMenuItem,
			this.toolStripExportExcel,
			this.exportJPGToolStripMenuItem,
			this.toolStripSeparator1,
			this.zoomToFitToolStripMenuItem,
			this.zoomAreaToolStripMenuItem,
			this.zoomCentreToolStripMenuItem});
			this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
			this.menuToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
			this.menuToolStripMenuItem.Text = "Menu";
			// 
			// printStripMenuItem
			// 
			this.printStripMenuItem.Name = "printStripMenuItem";
			this.printStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.printStripMenuItem.Text = "Print";
			this.printStripMenuItem.Click += new System.EventHandler(this.printStripMenuItem_Click);
			// 
			// exportStripMenuItem
			// 
			this.exportStripMenuItem.Name = "exportStripMenuItem";
			this.exportStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.exportStripMenuItem.Text = " Export CSV";
			this.exportStripMenuItem.Click += new System.EventHandler(this.exportStripMenuItem_Click);
			// 
			// exportJPGToolStripMenuItem
			// 
			this.exportJPGToolStripMenuItem.Name = "exportJPGToolStripMenuItem";
			this.exportJPGToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.exportJPGToolStripMenuItem.Text = "Export JPG";
			this.exportJPGToolStripMenuItem.Click += new System.EventHandler(this.exportJPGToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
			// 
			// zoomToFitToolStripMenuItem
			// 
			this.zoomToFitToolStripMenuItem.Name = "zoomToFitToolStripMenuItem";
			this.zoomToFitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.zoomToFitToolStripMenuItem.Text = "Zoom to fit";
			this.zoomToFitToolStripMenuItem.Click += new System.EventHandler(this.zoomToFitToolStripMenuItem_Click);
			// 
			// zoomAreaToolStripMenuItem
			// 
			this.zoomAreaToolStripMenuItem.Name = "zoomAreaToolStripMenuItem";
			this.zoomAreaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.zoomAreaToolStripMenuItem.Text = "Zoom area";
			this.zoomAreaToolStripMenuItem.Click += new System.EventHandler(this.zoomAreaToolStripMenuItem_Click);
			// 
			// zoomCentreToolStripMenuItem
			// 
			this.zoomCentreToolStripMenuItem.Name = "zoomCentreToolStripMenuItem";
			this.zoomCentreToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.zoomCentreToolStripMenuItem.Text = "Zoom centre";
			this.zoomCentreToolStripMenuItem.Click += new System.EventHandler(this.zoomCentreToolStripMenuItem_Click);
			// 
			// ctlHeader
			// 
			this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctlHeader.Location = new System.Drawing.Point(0, 0);
			this.ctlHeader.Name = "ctlHeader";
			this.ctlHeader.Size = new System.Drawing.Size(537, 48);
			this.ctlHeader.TabIndex = 34;
			// 
			// toolStripExportExcel
			// 
			this.toolStripExportExcel.Name = "toolStripExportExcel";
			this.toolStripExportExcel.Size = new System.Drawing.Size(180, 22);
			this.toolStripExportExcel.Text = "Export Excel";
			this.toolStripExportExcel.Click += new System.EventHandler(this.toolStripExportExcel_Click);
			// 
			// CtlDatalog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.ctlHeader);
			this.Controls.Add(this.panelSessionHeader);
			this.Controls.Add(this.splitContainer1);
			this.Name = "CtlDatalog";
			this.Size = new System.Drawing.Size(537, 350);
			this.Resize += new System.EventHandler(this.CtlDatalog_Resize);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDatalog)).EndInit();
			this.panelSessionHeader.ResumeLayout(false);
			this.panelSessionHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpper)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
