/*
 * Shows an instrument's gas table in an editable grid, keeps factory rows within limits, and
 * saves, exports, prints or sends the table to the instrument. Init takes the instrument's
 * Gastable and binds its DataTable through ProcessGasTable. LockChanged then decides which menu
 * items work, and the grid stays hidden behind a loading label until OnShow. CellBeginEdit decides
 * what may be edited on factory rows and records the old value. CellEndEdit rejects negatives,
 * caps favourites and clamps exposure and alarm limits. Exposure limits on factory rows are
 * checked against a reference Gastable that LoadOrCreateReferenceTable keeps in two .ref files
 * derived from the serial number.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SourceGrid;
using T1Lib;
using System.Drawing.Printing;
using System.Text;
using System.Data;

namespace Tiger
{
    public partial class CtlGasTable : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CtlGasTable));

        private string _SerialNo;
        private bool _Online;
        private StringCollection _Settings;
        private Gastable _Gastable;
        /// <summary>
        /// Reference copy of the table, read back from the .ref files. CellEndEdit reads its values
        /// as upper bounds for factory exposure limits. It is set to null whenever a .ref file is
        /// rewritten, so the next LoadOrCreateReferenceTable reloads it.
        /// </summary>
        private Gastable _RefGastable;
        private DataSet ds;

        /// <summary>
        /// True once OnShow has revealed the controls. Init and OnHide clear it, so the reveal runs
        /// once per show.
        /// </summary>
        private bool _onshow;

        /// <summary>
        /// Created once here and reused by every print preview; SetupThePrinting refreshes its
        /// settings each time.
        /// </summary>
        private PrintDocument MyPrintDocument;
        private DataGridViewPrinter MyDataGridViewPrinter;

        /// <summary>
        /// Cell value captured in CellBeginEdit, used to put back an edit that is rejected or
        /// cannot be read.
        /// </summary>
        private Object _previousvalue;

        /// <summary>
        /// Cell whose value was reverted; timer1_Tick makes it the current cell again once the
        /// end-edit handling has returned.
        /// </summary>
        private DataGridViewCell _revertCell;




        public CtlGasTable()
        {
            InitializeComponent();

            // Localized texts replace the designer's fixed English captions.
            menuToolStripMenuItem.Text = Language.Menu;
            openToolStripMenuItem.Text = Language.Open;
            saveAsStripMenuItem.Text = Language.Save_As;
            exportStripMenuItem.Text = Language.Export;
            printStripMenuItem.Text = Language.Print;
            sendStripMenuItem.Text = Language.Send_to_Instrument;
            LoadStripMenuItem.Text = Language.Load_CSV;
            editToolStripMenuItem.Text = Language.Allow_Insert_Delete;
            selectAllToolStripMenuItem.Text = Language.Select_All;
            unselectAllToolStripMenuItem.Text = Language.Unselect_All;
            lblGasVersion.Text = Language.Gas_Table_Version + ": ";

            MyPrintDocument = new PrintDocument();

            MyPrintDocument.PrintPage += new PrintPageEventHandler(this.MyPrintDocument_PrintPage);
            

            // These handlers run in addition to the designer's. On a new row both
            // DefaultValuesNeeded handlers run: this one fills Select and Favourite, and the
            // designer's one fills ISL.
            dgvGasTable.CellValidated += DgvGasTable_CellValidated;
            dgvGasTable.DefaultValuesNeeded += DgvGasTable_DefaultValuesNeeded;
            

        }

        /// <summary>
        /// New rows start selected and not marked as a favourite.
        /// </summary>
        private void DgvGasTable_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            e.Row.Cells[Language.GT_COL_Select].Value = 1;
            e.Row.Cells[Language.Favourite].Value = false;
        }

        private void DgvGasTable_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            Validate();
        }

        public void Init(StringCollection settings, Instrument instrument)
        {
            if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.LoadGasTableFromCsv))
            {
                LoadStripMenuItem.Enabled = false;
            }
            else
            {
                LoadStripMenuItem.Enabled = false;
            }
            LoadStripMenuItem.Visible = false;
            _Settings = settings;
            _SerialNo = instrument.SerialNo;
            _Online = instrument.online;
            ctlHeader.Init(Language.Gas_Table, _SerialNo);
            

            Clear();

            // Send follows only the online state here; LockChanged below may turn it off again.
            sendStripMenuItem.Enabled = _Online;
            _Gastable = instrument.Gastable;

            // Order matters. ProcessGasTable binds the grid and, through SetDataGridEditMode,
            // creates any missing .ref files; LockChanged then rebuilds those files when unlocked.
            ProcessGasTable();
            LockChanged();
            _onshow = false;
            // Everything stays hidden behind the loading label until the control becomes visible
            // and OnShow reveals it.
            lblLoading.Visible = true;
            ctlHeader.Visible = false;
            menuStrip1.Visible = false;
            dgvGasTable.Visible = false;
            lblGasVersion.Visible = false;
        }

        public void OnShow()
        {
            log.Debug("OnShow: " + _Online.ToString() );
            if (!_onshow)
            {
                // The loading label is painted before the grid refreshes, so it shows while the
                // bound grid renders.
                lblLoading.Visible = true;
                Refresh();
                dgvGasTable.Refresh();

                menuStrip1.Visible = true;
                dgvGasTable.Visible = true;
                lblLoading.Visible = false;
                ctlHeader.Visible = true;
                lblGasVersion.Visible = true;

                _onshow = true;
                ctlHeader.Refresh();
                // Growing and then shrinking the height by one pixel raises two size changes, so
                // the anchored children are laid out again.
                this.Height = this.Height + 1;
                this.Height = this.Height - 1;
            }
            
        }

        private void W_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Returns to the loading state and clears _onshow, so the next show reveals the controls
        /// again.
        /// </summary>
        public void OnHide()
        {
            log.Debug("OnHide " + _Online.ToString());
            _onshow = false;
            lblLoading.Visible = true;
            ctlHeader.Visible = false;
            menuStrip1.Visible = false;
            dgvGasTable.Visible = false;
            lblGasVersion.Visible = false;
        }

        /// <summary>
        /// Runs the same rebuild and lock update as Init, in the same order.
        /// </summary>
        private void W_DoWork(object sender, DoWorkEventArgs e)
        {
            

            ProcessGasTable();
            LockChanged();
        }

        public void LockChanged()
        {
            // The control counts as locked when the instrument inhibits setup or the application's
            // Locked setting is on. Save As, Export, Print and the select items stay available
            // either way.
            if (( Global.MyInstrument.Status.InhibitSetup) || (Properties.Settings.Default.Locked))
            {
                LoadStripMenuItem.Enabled = false;
                openToolStripMenuItem.Enabled = false;
                editToolStripMenuItem.Enabled = false;
                sendStripMenuItem.Enabled = false;


               
            }
            else
            {
                // An unlocked instrument forces both .ref files to be rebuilt from the table
                // currently held. From then on, the loaded table becomes the upper bound for
                // factory limits. Send stays off for an offline instrument.
                LoadOrCreateReferenceTable(true);
                LoadStripMenuItem.Enabled = true;
                openToolStripMenuItem.Enabled = true;
                editToolStripMenuItem.Enabled = true;
                sendStripMenuItem.Enabled = _Online;


            }
        }

        /// <summary>
        /// Columns are removed before the data source is unbound; ProcessGasTable then binds again,
        /// so every column is regenerated from the DataTable.
        /// </summary>
        public void Clear()
        {
            dgvGasTable.Columns.Clear();
            dgvGasTable.DataSource = null;
        }

        
        // This processes the generated DataSet to fill the datagridview
        private void ProcessGasTable()
        {
            
            Clear();

             ds = new DataSet();

            DataTable dt = _Gastable.DataTable;

            // A missing or invalid table leaves the grid cleared and the version label empty, and
            // nothing below runs.
            if ((dt == null) || (!_Gastable.Valid))
            {
                lblGasVersion.Text = "";
                CubMessageBox.Show(Language.Invalid_Gas_Table);
                return;
            }

            lblGasVersion.Text = Language.Gas_Table_Version + ": " + _Gastable.TableVersion;
            lblGasVersion.Refresh();

            // Mono's grid binds again when its window is made, which would undo the column
            // set-up below, so the window is made first. It also fails to auto-size columns while
            // binding adds them, so sizing waits until the binding is done.
            IntPtr viewWindow = Handle;
            IntPtr gridWindow = dgvGasTable.Handle;
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvGasTable.DataSource = dt;
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Every load starts read-only with insert/delete unchecked. SetDataGridEditMode also
            // makes sure the reference files exist.
            SetDataGridEditMode(true);
            editToolStripMenuItem.Checked = false;

            // Input caps: a typed gas name is limited to 60 characters, the abbreviation to 39 and
            // the formula to 19.
            DataGridViewTextBoxColumn tb = (DataGridViewTextBoxColumn)dgvGasTable.Columns[Language.GT_COL_Gas_name];
            tb.MaxInputLength = 60;
            tb = (DataGridViewTextBoxColumn)dgvGasTable.Columns[Language.GT_COL_Abbreviation];
            tb.MaxInputLength = 39;
            tb = (DataGridViewTextBoxColumn)dgvGasTable.Columns[Language.GT_COL_Formula];
            tb.MaxInputLength = 19;

            // Columns hidden here are also left out of the CSV export, which writes visible
            // columns only.
            dgvGasTable.Columns["F0"].Visible = false;
            dgvGasTable.Columns["F1"].Visible = false;
            dgvGasTable.Columns["F2"].Visible = false;
            dgvGasTable.Columns["F3"].Visible = false;
            dgvGasTable.Columns[Language.Favourite].Visible = true;
            dgvGasTable.Columns["ISL"].Visible = false;
            dgvGasTable.Columns["LEL"].Visible = false;
            dgvGasTable.Columns["GAIN"].Visible = false;

            dgvGasTable.Columns["LEL_Halarm"].Visible = false;
            dgvGasTable.Columns["LEL_Lalarm"].Visible = false;

            dgvGasTable.Columns[Language.GC_COL_FRENCH_NAME].Visible = false;
            dgvGasTable.Columns[Language.GC_COL_GERMAN_NAME].Visible = false;

            // One column holds the first lamp factor. For an 8.4 table it is labelled 8.4.
            // Otherwise it is labelled 10.0 and swaps display position with the 9.8 column, which
            // is then hidden.
            if (_Gastable.is8point4Table())
            {
                dgvGasTable.Columns[Language.GT_COL_8_4_lamp].HeaderText = "8.4 Lamp Factor";
            }
            else
            {
                dgvGasTable.Columns[Language.GT_COL_8_4_lamp].HeaderText = "10.0 Lamp Factor";
                int i = dgvGasTable.Columns[Language.GT_COL_8_4_lamp].DisplayIndex;
                dgvGasTable.Columns[Language.GT_COL_8_4_lamp].DisplayIndex = dgvGasTable.Columns[Language.GT_COL_9_8_lamp].DisplayIndex;
                dgvGasTable.Columns[Language.GT_COL_9_8_lamp].DisplayIndex = i;
            }

            dgvGasTable.Columns[Language.GT_COL_9_8_lamp].HeaderText = "9.8 Lamp Factor";
            dgvGasTable.Columns[Language.GT_COL_9_8_lamp].Visible = false;
            dgvGasTable.Columns[Language.GT_COL_11_7_lamp].HeaderText = "11.7 Lamp Factor";
            dgvGasTable.Columns[Language.GT_COL_10_6_lamp].HeaderText = "10.6 Lamp Factor";

            // The French and German limit columns appear only when the table carries them. They
            // still count as HS columns for the editing rules.
            if (_Gastable.HasFrenchHS)
            {
                dgvGasTable.Columns[Language.GC_COL_VME_PPM].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_VME_MG].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_VLE_PPM].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_VLE_MG].Visible = true;

            }
            else
            {
                dgvGasTable.Columns[Language.GC_COL_VME_PPM].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_VME_MG].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_VLE_PPM].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_VLE_MG].Visible = false;
            }

            if (_Gastable.HasGermanHS)

            {
                dgvGasTable.Columns[Language.GC_COL_AGW_MG].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_AGW_PPM].Visible = true;

            }
            else
            {
                dgvGasTable.Columns[Language.GC_COL_AGW_MG].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_AGW_PPM].Visible = false;

            }

           // Freezing a column also freezes every column to its left in display order, so name,
           // Select and Favourite stay in view while scrolling.
           dgvGasTable.Columns[Language.GT_COL_Gas_name].Frozen = true;
            dgvGasTable.Columns[Language.GT_COL_Select].Frozen = true;
            dgvGasTable.Columns[Language.Favourite].Frozen = true;

          


        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            log.Debug("OnVisibleChanged " + _Online.ToString());
            if (this.Visible)
            {
                // The show and hide work happens before base.OnVisibleChanged, so VisibleChanged
                // subscribers see the controls already switched.
                OnShow();
            }
            else 
            {
                OnHide();
            }


            this.Height = this.Height + 1;
            this.Height = this.Height - 1;

            log.Debug("OnVisibleChanged: done " + _Online.ToString());
            base.OnVisibleChanged(e);
        }


        public void LoadFromFile(string fname)
        {
            // Path.Combine returns fname unchanged when it is already absolute, as it is from the
            // open dialog; a relative name resolves against the working directory. A null result
            // rejects the file for this firmware.
            if (_Gastable.LoadISG(Path.Combine(Environment.CurrentDirectory, fname), Global.MyInstrument.Firmware) == null)
            {
                CubMessageBox.Show(Language.Invalid_Gas_Table_For_this_Instrument);
                return;
            }

            // The grid is rebound to the loaded data but the .ref files are kept, because
            // SetDataGridEditMode only creates missing ones. Factory limits are therefore still
            // clamped against the earlier reference.
            _Gastable.FixTACStel();
            ProcessGasTable();
            
        }


        public void LoadFromCSV(string fname)
        {


        }


        private void OpenGasTable()
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = Language.Gas_Table_Files + " (*.isg)|*.isg";
            fd.Title = Language.Open_File;
            fd.CheckFileExists = true;
            fd.Multiselect = false;

            // The dialog is owned by the main form, and only a single confirmed .isg file is
            // loaded.
            if (fd.ShowDialog(Global.Main) == DialogResult.OK)
            {
                LoadFromFile(fd.FileName);
            }
        }

        private void SaveAsGasTable()
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = Language.Gas_Table_Files + " (*.isg)|*.isg";
            sd.Title = Language.Save_As;

            if (sd.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Writes the Gastable behind the grid, so the menu handler commits the current
                // edit first.
                _Gastable.SaveISG(sd.FileName);
            }
        }

        private void SaveAsCSV()
        {
            SaveFileDialog sd = new SaveFileDialog();


            sd.Filter = Language.Comma_Separated_Files + " (*.csv)|*.csv";
            sd.Title = Language.Save_As;

            // The culture's list separator joins the fields, e.g. ',' under en-US and ';' in many
            // European cultures. It is also passed to GetWriteableValue with each value.
            string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            if (sd.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Overwrites any existing file; Encoding.UTF8 makes the writer put a byte order
                // mark first.
                StreamWriter sw = new StreamWriter(sd.FileName, false, Encoding.UTF8);
                List<string> record;

                // headings
                record = new List<string>();
                // Headings are column Names, not header texts, and columns come in collection
                // order rather than on-screen order. Hidden columns are skipped in the heading and
                // data lines alike, so the fields stay aligned.
                for (int i = 0; i < dgvGasTable.Columns.Count; i++)
                {
                    if (dgvGasTable.Columns[i].Visible)
                    {
                         record.Add(Gastable.GetWriteableValue(dgvGasTable.Columns[i].Name, sep));
                    }
                }
                sw.WriteLine(string.Join(sep, record.ToArray()));

                // data
                for (int i = 0; i < dgvGasTable.Rows.Count; i++)
                {
                    record = new List<string>();
                    for (int j = 0; j < dgvGasTable.Columns.Count; j++)
                    {
                        if (dgvGasTable.Columns[j].Visible)
                        {
                            record.Add(Gastable.GetWriteableValue(dgvGasTable.Rows[i].Cells[j].Value, sep));
                        }
                    }
                    sw.WriteLine(string.Join(sep, record.ToArray()));
                }
                sw.Close();

            }
        }

        private void dgvGasTable_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError replaces the grid's own error dialog, and this message shows for
            // any data error the grid reports.
            CubMessageBox.Show(Language.Invalid_data_please_enter_a_numeric_value);
        }

        private void Print()
        {
            // Previews a page that paints the grid as it looks on screen.
            PrintDialog printDialog1 = new PrintDialog();

            if (printDialog1.ShowDialog(Global.Main) == DialogResult.OK)
            {
                PrintDocument docToPrint = new PrintDocument();
                docToPrint.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
                docToPrint.PrinterSettings = printDialog1.PrinterSettings;
                PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();
                printPreviewDialog1.Document = docToPrint;
                printPreviewDialog1.ShowDialog(Global.Main);
            }
        }
        
        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The clip rectangle is the control's size placed at the page origin. HasMorePages is
            // never set, so the output is one page.
            PaintEventArgs args = new PaintEventArgs(e.Graphics, new Rectangle(new Point(0, 0), this.Size));
            this.InvokePaint(dgvGasTable, args);
        }

        private void PrintPreviewGridView()
        {
            // Used by the Print menu item; nothing is previewed if the printer dialog is
            // cancelled.
            if (SetupThePrinting())
            {
                PrintPreviewDialog MyPrintPreviewDialog = new PrintPreviewDialog();
                MyPrintPreviewDialog.Document = MyPrintDocument;
                MyPrintPreviewDialog.ShowDialog(Global.Main);
            }
        }


        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The printer's return value decides whether the preview asks for another page.
            bool more = MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
            if (more == true)
                e.HasMorePages = true;
        }

        private bool SetupThePrinting()
        {
            PrintDialog MyPrintDialog = new PrintDialog();
            // Only whole-document printing is offered.
            MyPrintDialog.AllowCurrentPage = false;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = false;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            if (MyPrintDialog.ShowDialog(Global.Main) != DialogResult.OK)
                return false;

            MyPrintDocument.DocumentName = Language.Gas_Table;
            MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
            MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            // Margins are in hundredths of an inch, so 40 gives 0.4 inch on each side.
            MyPrintDocument.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

            // A new DataGridViewPrinter is built for each preview over the current grid, titled
            // with the localized table name.
            MyDataGridViewPrinter = new DataGridViewPrinter(dgvGasTable, MyPrintDocument, true, true, Language.Gas_Table, new Font("Tahoma", 18, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true, Language.Page);

            return true;
        }

        private void LoadOrCreateReferenceTable(bool force)
        {
            // An invalid table changes nothing and leaves any earlier reference in place.
            if (!_Gastable.Valid) return;


            // The main table and the additional table each get a .ref file whose path is derived
            // from the serial number.
            string reff = Configuration.Folders.GasTableFile(_SerialNo) + ".ref";
            string reffa = Configuration.Folders.AdditionalGasTableFile(_SerialNo) + ".ref";

            if (force)
            {
                // gas table needs to be refreshed
                if (System.IO.File.Exists(reff))
                {
                    System.IO.File.Delete(reff);
                }
                if (System.IO.File.Exists(reffa))
                {
                    System.IO.File.Delete(reffa);
                }
            }

            // A missing file is written from the current table, and the cached reference is
            // dropped so it is read again below.
            if (!System.IO.File.Exists(reff))
            {
                _Gastable.SaveISG(reff);
                _RefGastable = null;
            }

            if (!System.IO.File.Exists(reffa))
            {
                _Gastable.SaveAdditionalISG(reffa);
                _RefGastable = null;
            }

            // The reference is reloaded only when none is cached or the cached one is invalid.
            if ((_RefGastable == null) || (!_RefGastable.Valid))
            {

                _RefGastable = new Gastable();
                // If the main .ref fails to load, both files are rewritten from the current table
                // and read again, so the main and additional files come from the same table.
                if (_RefGastable.LoadISG(reff) == null)
                {
                    // file is currupted for some reason
                    // replace the ref with the one in instrument
                    if (System.IO.File.Exists(reff))
                    {
                        System.IO.File.Delete(reff);
                    }
                    if (System.IO.File.Exists(reffa))
                    {
                        System.IO.File.Delete(reffa);
                    }
                    _Gastable.SaveISG(reff);
                    _Gastable.SaveAdditionalISG(reffa);
                    _RefGastable.LoadISG(reff);

                }

                // The additional file and FixTACStel are applied on every reload; LoadFromFile
                // applies FixTACStel to an opened table the same way.
                _RefGastable.LoadAdditionalISG(reffa);
                _RefGastable.FixTACStel();

            }

        }


        /// <summary>
        /// True for the 18 exposure-limit columns: EH40, NIOSH and OSHA STEL and TWA in mg and ppm,
        /// plus the AGW, VLE and VME pairs. CellBeginEdit, CheckValidCellValue and CellEndEdit use
        /// it.
        /// </summary>
        private bool IsHSColumn(int col)
        {
                        
            string colname = dgvGasTable.Columns[col].Name;
            return ((colname.Equals(Language.GT_COL_EH40_STEL_mg)) || (colname.Equals(Language.GT_COL_EH40_STEL_ppm))
                    || (colname.Equals(Language.GT_COL_EH40_TWA_mg)) || (colname.Equals(Language.GT_COL_EH40_TWA_ppm))
                    || (colname.Equals(Language.GT_COL_NIOSH_STEL_mg)) || (colname.Equals(Language.GT_COL_NIOSH_STEL_ppm))
                    || (colname.Equals(Language.GT_COL_NIOSH_TWA_mg)) || (colname.Equals(Language.GT_COL_NIOSH_TWA_ppm))
                    || (colname.Equals(Language.GT_COL_OSHA_STEL_mg)) || (colname.Equals(Language.GT_COL_OSHA_STEL_ppm))
                    || (colname.Equals(Language.GT_COL_OSHA_TWA_mg)) || (colname.Equals(Language.GT_COL_OSHA_TWA_ppm))
                    || (colname.Equals(Language.GC_COL_AGW_MG)) || (colname.Equals(Language.GC_COL_AGW_PPM))
                    || (colname.Equals(Language.GC_COL_VLE_MG)) || (colname.Equals(Language.GC_COL_VLE_PPM))
                    || (colname.Equals(Language.GC_COL_VME_MG)) || (colname.Equals(Language.GC_COL_VME_PPM))
                    );
        }

        /// <summary>
        /// True for the four high and low alarm columns in mg and ppm; these stay editable on
        /// factory rows.
        /// </summary>
        private bool IsAlarmColumn(int col)
        {
            string colname = dgvGasTable.Columns[col].Name;
            return ((colname.Equals(Language.GT_COL_high_alarm_mg)) || (colname.Equals(Language.GT_COL_high_alarm_ppm))
                    || (colname.Equals(Language.GT_COL_low_alarm_mg)) || (colname.Equals(Language.GT_COL_low_alarm_ppm))
                    );
        }
        

        private void SetDataGridEditMode(bool readOnly)
        {
            log.Debug("SetDataGridEditMode");

            // Makes sure the reference table exists before exposure limits can be edited.
            LoadOrCreateReferenceTable(false);

            // With readOnly true every column is locked. Read-only cells never raise
            // CellBeginEdit, so only the columns reopened below can be edited.
            for (int c = 0; c < dgvGasTable.Columns.Count; c++)
            {
                 dgvGasTable.Columns[c].ReadOnly = readOnly;
            }

            // ISL is 0 on factory rows and is set to 1 on new rows; it is never typed in and is
            // labelled User Gas.
            dgvGasTable.Columns["ISL"].ReadOnly = true;
            dgvGasTable.Columns["ISL"].HeaderText = "User Gas";
            // Select and Favourite stay editable in both modes.
            dgvGasTable.Columns[Language.GT_COL_Select].ReadOnly = false;
            dgvGasTable.Columns[Language.Favourite].ReadOnly = false;
            // Mono's check box cell toggles on a mouse click even when CellBeginEdit cancels, so
            // the reference gas's Select cell on factory rows is made read-only as well.
            foreach (DataGridViewRow row in dgvGasTable.Rows)
            {
                string name = row.Cells[Language.GT_COL_Gas_name].Value as string;
                // 0.Equals matches only a boxed int 0. A null or differently typed ISL leaves the
                // cell editable.
                if (0.Equals(row.Cells["ISL"].Value) && (("Isobutylene").Equals(name, StringComparison.CurrentCultureIgnoreCase) || ("Isobuten").Equals(name, StringComparison.CurrentCultureIgnoreCase)))
                {
                    row.Cells[Language.GT_COL_Select].ReadOnly = true;
                }
            }
            // Insert and delete follow the mode, but UserDeletingRow still refuses factory rows.
            dgvGasTable.AllowUserToAddRows = !readOnly;
            dgvGasTable.AllowUserToDeleteRows = !readOnly;

            log.Debug("SetDataGridEditMode: done");

        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenGasTable();
        }

        private void saveAsStripMenuItem_Click(object sender, EventArgs e)
        {
            // Validate commits a cell still being edited, so the saved table includes it.
            // Mono's Validate does not commit the cell being edited, so the grid is asked to.
            dgvGasTable.EndEdit();
            Validate();
            SaveAsGasTable();
        }

        private void exportStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mono's Validate does not commit the cell being edited, so the grid is asked to.
            dgvGasTable.EndEdit();
            Validate();
            SaveAsCSV();
        }

        private void printStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mono's Validate does not commit the cell being edited, so the grid is asked to.
            dgvGasTable.EndEdit();
            Validate();
            PrintPreviewGridView();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked means insert/delete is allowed, so the read-only flag is the inverse of the
            // new check state. For example, going from unchecked to checked calls
            // SetDataGridEditMode(false), which opens every column.
            ToolStripMenuItem m = (ToolStripMenuItem)sender;
            m.Checked = !m.Checked;
            SetDataGridEditMode(!m.Checked);

        }

        private void sendStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mono's Validate does not commit the cell being edited, so the grid is asked to.
            dgvGasTable.EndEdit();
            Validate();
            // The grid goes back to read-only with the menu item unchecked before the write
            // starts.
            SetDataGridEditMode(true);
            editToolStripMenuItem.Checked = false;
            // The handler is subscribed on each send and removed in the completion handler, so
            // repeated sends do not stack handlers.
            Global.MyInstrument.GastableWriteCompleted += MyInstrument_GastableWriteCompleted;
            Global.MyInstrument.GastableWriteBegin();

            
            // The main form stays locked until the completion handler unlocks it.
            Global.FormMain.LockGUI();

        }

        private void MyInstrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
        {
            // Completion may arrive on another thread, so the handler calls itself again on the UI
            // thread before touching any form.
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_GastableWriteCompleted), new Object[] { sender, args });
                return;
            }

            // Unlocking and unsubscribing happen before any message box, whatever the result.
            Global.FormMain.UnlockGUI();
            Global.MyInstrument.GastableWriteCompleted -= MyInstrument_GastableWriteCompleted;
            Global.FormMain.GasTableUpdated();

            // A negative result code means failure. Code -1000 gets its own message and any other
            // gets the generic send failure.
            if (args.ResultCode < 0)
            {
                if (args.ResultCode == -1000)
                {
                    CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                }
                else
                {
                    CubMessageBox.Show(Language.Failed_to_send_gas_table_to_instrument, Application.ProductName);
                }
            }

            

        }



        public StringCollection GetSettings()
        {
            return null;
        }

        private void dgvGasTable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            log.Debug("dgvGasTable_CellBeginEdit");


            int RowIndex = e.RowIndex;
            int ColIndex = e.ColumnIndex;
            // Recorded on every edit, so CheckValidCellValue and EdittedReadCellValue can restore
            // it.
            _previousvalue = dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value;


            // An ISL that is not a boxed int, such as DBNull, leaves userdef at 0, so the row is
            // handled as a factory row.
            int userdef = 0;
            try
            {
                userdef = (int)dgvGasTable.Rows[RowIndex].Cells["ISL"].Value;
            }
            catch
            {
            }
            // On factory rows Favourite is always editable, and Select is editable except for the
            // reference gas. HS columns are editable once the reference is loaded, alarm columns
            // are editable, and every other column is refused. User rows are not restricted here.
            if ((userdef == 0) && (!dgvGasTable.Columns[ColIndex].Name.Equals(Language.Favourite))) // not a user added line
            {

                if (dgvGasTable.Columns[ColIndex].Name.Equals(Language.GT_COL_Select))
                {
                    // The name is compared only when it is a string; "Isobutylene" and "Isobuten"
                    // match in any case.
                    if ((dgvGasTable[Language.GT_COL_Gas_name, RowIndex].Value != null) && (dgvGasTable[Language.GT_COL_Gas_name, RowIndex].Value.GetType() == ("Isobutylene").GetType()))
                    {
                        if (("Isobutylene").Equals((string)dgvGasTable[Language.GT_COL_Gas_name, RowIndex].Value, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.Cancel = true;
                        }

                        if (("Isobuten").Equals((string)dgvGasTable[Language.GT_COL_Gas_name, RowIndex].Value, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.Cancel = true;
                            return;
                        }

                        
                    }

                }
                else if (IsHSColumn(ColIndex))
                {
                    LoadOrCreateReferenceTable(false);
                }
                else if (!IsAlarmColumn(ColIndex) )
                {
                    e.Cancel = true;
                }
               
            }
            
        }


        /// <summary>
        /// Unboxing succeeds only when the cell holds a float; null, DBNull or any other type
        /// throws. Then a float previous value is written back and returned; with none, 0 is
        /// returned. For example, DBNull with a previous value of 2.5 restores 2.5 and returns 2.5.
        /// </summary>
        private float EdittedReadCellValue(int row, int col)
        {
            try
            {
                return (float)dgvGasTable.Rows[row].Cells[col].Value;
            }
            catch (System.Exception)
            {
                if ((_previousvalue != null) && (_previousvalue is float))
                {
                    dgvGasTable.Rows[row].Cells[col].Value = _previousvalue;
                    return (float)_previousvalue;
                }
            }
                return 0;
        }

        private bool CheckValidCellValue(int row, int col)
        {
            log.Debug("CheckValidCellValue " + row.ToString() + "," + col.ToString());
            // HS, alarm and the four lamp-factor columns must not go below zero. For example,
            // typing -1 shows the message, restores the earlier value and returns false, which
            // ends CellEndEdit early.
            if ((IsHSColumn(col)) || IsAlarmColumn(col) || 
                (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_10_6_lamp)) ||
                (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_11_7_lamp)) ||
                (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_8_4_lamp)) ||
                (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_9_8_lamp)))
            {
                if (EdittedReadCellValue(row, col) < 0)
                {
                    CubMessageBox.Show(dgvGasTable.Columns[col].Name + Language.cannot_be_negative);
                    dgvGasTable.Rows[row].Cells[col].Value = _previousvalue;
                    _revertCell = dgvGasTable.Rows[row].Cells[col];
                    // Moving back to the cell is left to timer1, so it happens after the end-edit
                    // event. The timer's default Interval is 100 ms.
                    timer1.Enabled = true;
                    return false;
                }
            }
            // Molecular weight must be above zero, so 0 is rejected too. An unreadable value with
            // no float previous value reads as 0 and is rejected as well.
            if (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_Molecular_weight))
            {
                if (EdittedReadCellValue(row, col) <= 0.0)
                {
                    CubMessageBox.Show(dgvGasTable.Columns[col].Name + Language.must_be_positive);
                    dgvGasTable.Rows[row].Cells[col].Value = _previousvalue;
                    _revertCell = dgvGasTable.Rows[row].Cells[col];
                    timer1.Enabled = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts rows whose Favourite cell holds boolean true, including the row just edited.
        /// </summary>
        private int CountFavourites()
        {
            int c = 0;
            for (int i = 0; i < dgvGasTable.Rows.Count; i++)
            {
                // The new row at the end, shown while insert is allowed, holds no value yet.
                if (true.Equals(dgvGasTable.Rows[i].Cells[Language.Favourite].Value))
                {
                    c++;
                }
            }
            return c;
        }


        private void dgvGasTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            log.Debug("dgvGasTable_CellEndEdit ");

            int RowIndex = e.RowIndex;
            int ColIndex = e.ColumnIndex;
            int userdef = 0;
            try
            {
                userdef = (int)dgvGasTable.Rows[RowIndex].Cells["ISL"].Value;
            }
            catch
            {
            }
            // A rejected value stops every further check for this edit.
            if (!CheckValidCellValue(RowIndex, ColIndex)) return;

            // check total favourites
            if (dgvGasTable.Columns[ColIndex].Name.Equals(Language.Favourite))
            {
                // Up to 30 favourites are allowed; checking a 31st sets it back to false.
                if (CountFavourites() > 30)
                {
                    CubMessageBox.Show(Language.MaximumFavourites);
                    dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value = false;
                }
            }


            // Only the exposure-limit columns of factory rows are clamped against the reference.
            if ((userdef == 0)  && (!dgvGasTable.Columns[ColIndex].Name.Equals(Language.GT_COL_Select)) 
                && (!dgvGasTable.Columns[ColIndex].Name.Equals(Language.Favourite))
                && (IsHSColumn(ColIndex))) // not a user added line
            {
                float updatedval = EdittedReadCellValue(RowIndex, ColIndex);

                // Factory gases keep their exposure limits at or below the reference copy. The
                // reference row is looked up by the edited row's index in the table behind the
                // grid, whatever order the grid is sorted in, so the reference table must hold the
                // same rows in the same order as that table. For example, with reference 5,
                // typing 8 resets the cell to 5, typing 3 keeps 3, and typing 0 or 0.0005 resets
                // it to 5.
                DataRow row = ((DataRowView)dgvGasTable.Rows[RowIndex].DataBoundItem).Row;
                float refval = (float)_RefGastable.DataTable.Rows[row.Table.Rows.IndexOf(row)][ColIndex];

                if (refval > 0) // only do this for cells where a value is stored
                {
                    if ((updatedval > refval) || (updatedval < 0.001))
                    {
                        dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value = refval;
                    }
                }
            }

            // Alarm pairs stay ordered within each unit, on every row: high never below low, and
            // low never above high. Each check runs only when the other cell holds a float. For
            // example, with low ppm at 20, typing 10 for high ppm sets high to 20. The first clamp
            // ends the handler.
            if (IsAlarmColumn(ColIndex))
            {
                float updatedval = EdittedReadCellValue(RowIndex, ColIndex);
                if (dgvGasTable.Columns[ColIndex].Name.Equals(Language.GT_COL_high_alarm_ppm))
                {
                    if (dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_low_alarm_ppm].Value is float)
                    {
                        float lowval = (float)dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_low_alarm_ppm].Value;
                        if (updatedval < lowval)
                        {
                            updatedval = lowval;
                            dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value = updatedval;
                            return;
                        }
                    }
                }

                if (dgvGasTable.Columns[ColIndex].Name.Equals(Language.GT_COL_low_alarm_ppm))
                {
                    if (dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_high_alarm_ppm].Value is float)
                    {
                        float highval = (float)dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_high_alarm_ppm].Value;
                        if (updatedval > highval)
                        {
                            updatedval = highval;
                            dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value = updatedval;
                            return;
                        }
                    }
                }

                if (dgvGasTable.Columns[ColIndex].Name.Equals(Language.GT_COL_high_alarm_mg))
                {
                    if (dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_low_alarm_mg].Value is float)
                    {
                        float lowval = (float)dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_low_alarm_mg].Value;
                        if (updatedval < lowval)
                        {
                            updatedval = lowval;
                            dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value = updatedval;
                            return;
                        }
                    }
                }

                if (dgvGasTable.Columns[ColIndex].Name.Equals(Language.GT_COL_low_alarm_mg))
                {
                    if (dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_high_alarm_mg].Value is float)
                    {
                        float highval = (float)dgvGasTable.Rows[RowIndex].Cells[Language.GT_COL_high_alarm_mg].Value;
                        if (updatedval > highval)
                        {
                            updatedval = highval;
                            dgvGasTable.Rows[RowIndex].Cells[ColIndex].Value = updatedval;
                            return;
                        }
                    }
                }


            }
            

        }

        private void  dgvGasTable_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            log.Debug("dgvGasTable_DefaultValuesNeeded ");

            // Marks a row added in the grid as a user row, so it escapes the factory restrictions
            // in CellBeginEdit, CellEndEdit and UserDeletingRow.
            e.Row.Cells["ISL"].Value = 1;
        }

        private void dgvGasTable_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int userdef = 0;
            try
            {
                userdef = (int)e.Row.Cells["ISL"].Value;
            }
            catch
            {
            }
            // Factory rows, and rows whose ISL is not an int, cannot be deleted.
            if (userdef == 0) // factory 
            {
                e.Cancel = true;
            }

        }

        private void LoadStripMenuItem_Click(object sender, EventArgs e)
        {
          

        }

        internal void SetSnapShot()
        {
            // Disables the same four items as a locked instrument does.
            LoadStripMenuItem.Enabled = false;
            openToolStripMenuItem.Enabled = false;
            editToolStripMenuItem.Enabled = false;
            sendStripMenuItem.Enabled = false;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Validate();
            dgvGasTable.Suspend();
            // Auto-sizing is off while the loop writes every row, and the sizes are worked out
            // again when AllCells is set back.
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < dgvGasTable.Rows.Count; i++)
            {
                dgvGasTable[Language.GT_COL_Select, i].Value = true;
            }
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvGasTable.Resume();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Validate();
            dgvGasTable.Suspend();
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < this.dgvGasTable.Rows.Count; i++)
            {
                
                // Every row is cleared except rows named Isobutylene or Isobuten in any case,
                // whose Select stays as it is. Rows whose name is not a string are cleared.
                if ((dgvGasTable[Language.GT_COL_Gas_name, i].Value != null) && (dgvGasTable[Language.GT_COL_Gas_name, i].Value.GetType() == ("Isobutylene").GetType()))
                {
                    if (!("Isobutylene").Equals((string)dgvGasTable[Language.GT_COL_Gas_name, i].Value, StringComparison.CurrentCultureIgnoreCase)
                        && 
                            (!("Isobuten").Equals((string)dgvGasTable[Language.GT_COL_Gas_name, i].Value, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        dgvGasTable[Language.GT_COL_Select, i].Value = false;
                    }
                    
                }
                else
                {
                    dgvGasTable[Language.GT_COL_Select, i].Value = false;
                }

            }
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvGasTable.Resume();
        }

        private void dgvGasTable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            log.Debug("dgvGasTable_CellValidating");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer turns itself off, then makes the cell that CheckValidCellValue
            // reverted current again.
            timer1.Enabled = false;

            dgvGasTable.CurrentCell = _revertCell;

        }
    }
}
