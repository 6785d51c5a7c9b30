/*
 * Shows the datalog sessions of one instrument in a checkable list and as child nodes of a tree
 * node, and lets the user delete them or export them to .xlsx files. Init decodes the raw log
 * bytes into Session objects. It then fills _sessions, the list rows and the tree nodes in the
 * same order, so a row index is also an index into _sessions. Deleting either removes a snapshot
 * file on disk or starts an asynchronous delete on the connected instrument, which finishes in a
 * completion handler. SetSnapshot must follow Init, because it builds the per-session delete menu
 * from the sessions Init loaded.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Configuration;
using System.Collections;
using log4net;
using System.Linq;

namespace Tiger
{
    public partial class UCSessions : UserControl
    {
        private Instrument _Instrument;
        private bool _Online;
        /// <summary>
        /// Kept in the same order as the listViewSessions rows;
        /// exportSessionToExcelToolStripMenuItem_Click relies on this when it uses checked row
        /// indices to index this list.
        /// </summary>
        private List<Session> _sessions = new List<Session>();
        /// <summary>
        /// Init accepts a null node, but every delete path calls _tn.Nodes.Clear() without a null
        /// check.
        /// </summary>
        private TreeNode _tn;
        private string _keyPrefix;
        /// <summary>
        /// Set only by SetSnapshot and reset to false by every Init call; it picks between the
        /// snapshot-file and instrument paths when deleting.
        /// </summary>
        private bool _snapshot;
        private string _snapshot_id;

        private static readonly ILog log = LogManager.GetLogger(typeof(UCSessions));

        /// <summary>
        /// Replaces the designer's fixed captions with strings from Language.
        /// </summary>
        public UCSessions()
        {
            InitializeComponent();
            // localization
            chSessionNo.Text = Language.Session_No;
            chStartDate.Text = Language.Start_Date;
            chGas.Text = Language.Gas;
            chZone.Text = Language.Zone;
            menuToolStripMenuItem.Text = Language.Menu;
            deleteToolStripMenuItem.Text = Language.Delete_all_Datalogs;
            deleteSessionToolStripMenuItem.Text = Language.Delete_Session;
            exportAllSessionsToExcelToolStripMenuItem.Text = Language.ExportAllSessionsToExcel;
            exportSessionToExcelToolStripMenuItem.Text = Language.ExportSelectedSessionToExcel;


        }

        /// <summary>
        /// If the settings are locked or the instrument reports InhibitSetup, delete-all is
        /// disabled and the per-session delete and export items are hidden. Otherwise delete-all is
        /// enabled only when online, and per-session delete is shown only when offline.
        /// </summary>
        public void LockChanged()
        {
            if (Properties.Settings.Default.Locked || (_Instrument != null && _Instrument.Status.InhibitSetup == true))
            {
                this.deleteToolStripMenuItem.Enabled = false;
                this.deleteSessionToolStripMenuItem.Visible = false;
                this.exportSessionToExcelToolStripMenuItem.Visible = false;
                this.exportAllSessionsToExcelToolStripMenuItem.Visible = false;
            }
            else
            {
                this.deleteToolStripMenuItem.Enabled = _Online;
                this.deleteSessionToolStripMenuItem.Visible = ! _Online;

            }
        }

        /// <summary>
        /// Resets the view and snapshot mode before loading, so a reload drops the previous rows.
        /// With null bdata the list stays empty. Tree nodes are added without clearing tn first, so
        /// callers that reload clear the node themselves.
        /// </summary>
        public void Init(Instrument instrument, byte[] bdata, bool online, TreeNode tn, string keyPrefix)
        {
            _snapshot = false;
            _Instrument = instrument;
            this.ctlHeader.Init(Language.Datalog_Sessions, _Instrument.SerialNo);
            this.listViewSessions.Items.Clear();
            _sessions.Clear();
            _keyPrefix = keyPrefix;
            _tn = tn;
            _Online = online;
            this.LockChanged();

            if (bdata != null)
            {
                // Decodes as Windows-1252 so each byte maps to one character before
                // Session.GetSessions parses the text.
                string stringdata = Encoding.GetEncoding(1252).GetString(bdata);
                _sessions.Clear();
                _sessions.AddRange(Session.GetSessions(stringdata, false));
                CreateExportMenu();

                foreach (Session session in _sessions)
                {
                    log.Debug("Now: " + session.valid.ToString() + session.minReading.ToString() + session.maxReading.ToString());
                    // The row key and text are both the session number; the sub-items follow the
                    // column order zone, start date, gas.
                    ListViewItem lvi = listViewSessions.Items.Add(session.sessionNo, session.sessionNo, null);
                    lvi.SubItems.Add(session.zoneName);
                    lvi.SubItems.Add(session.startTime.ToString());
                    lvi.SubItems.Add(session.gases);

                    if (tn != null)
                    {
                        // The node key joins the prefix and the session index with a comma; for
                        // prefix P and index 3 the key is "P,3".
                        tn.Nodes.Add(keyPrefix + "," + session.index.ToString(), Language.Session + " " + session.sessionNo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later Clear and AddRange calls made by Init and
        /// the delete paths.
        /// </summary>
        public List<Session> Sessions { get { return _sessions; } }

        /// <summary>
        /// Asks for confirmation with wording that depends on snapshot mode. In snapshot mode it
        /// deletes the whole datalog file under the snapshot folder. Online it starts the
        /// instrument delete and locks the GUI until the completion handler runs.
        /// </summary>
        private void DeleteFromInstrument()
        {
            DialogResult DelFiles;
            if (_snapshot)
            {
                DelFiles = CubMessageBox.Show(this, Language.Confirm_delete_from_snapshot, Language.Confirm_Delete, MessageBoxButtons.YesNo, true);
            }
            else
            {
                DelFiles = CubMessageBox.Show(this, Language.Confirm_delete_from_instrument, Language.Confirm_Delete, MessageBoxButtons.YesNo, true);
            }
            if (DelFiles == DialogResult.Yes)
            {
                if (_snapshot)
                {
                    string filename = Configuration.Folders.SnapshotsRoot(_Instrument.SerialNo);
                    filename = Path.Combine(filename, _snapshot_id);
                    filename = Path.Combine(filename, "datalog.isd");

                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                    this.listViewSessions.Items.Clear();
                    this._sessions.Clear();
                    _tn.Nodes.Clear();
                }
                else
                {
                    // The handler is subscribed before the delete begins so that a quick
                    // completion still reaches it.
                    Global.MyInstrument.DatalogDeleteCompleted += new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
                    Global.MyInstrument.DatalogDeleteBegin();
                    Global.FormMain.LockGUI();
                }

            }
        }

        /// <summary>
        /// The completion may arrive on another thread. In that case the call is re-run on the UI
        /// thread through Invoke, and the return stops the body from running twice.
        /// </summary>
        void MyInstrument_DatalogDeleteCompleted(object sender, CommandCompletedArgs args)
        {
            //invoke the UI thread
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted), new object[] { sender, args });
                return;
            }

            // The handler unsubscribes itself. Removing a new delegate instance works because
            // delegates with the same target and method compare equal, and it stops later deletes
            // from stacking handlers.
            Global.MyInstrument.DatalogDeleteCompleted -= new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
            Global.FormMain.UnlockGUI();

            // A negative result code means failure, and the local data is then left unchanged. On
            // zero or above, the instrument's datalogs and all local rows and nodes are cleared.
            if (args.ResultCode < 0)
            {
                CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
            }
            else
            {
                Global.MyInstrument.DeleteDatalogs();
                this.listViewSessions.Items.Clear();
                this._sessions.Clear();
                _tn.Nodes.Clear();
            }
        }
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFromInstrument();
        }

        /// <summary>
        /// Despite its name this builds no items; it clears the export item's dropdown, enables
        /// both export items and sets the single-export item's visibility with the same lock test
        /// as LockChanged.
        /// </summary>
        private void CreateExportMenu()
        {
            this.exportSessionToExcelToolStripMenuItem.DropDownItems.Clear();
            this.exportSessionToExcelToolStripMenuItem.Enabled = true;
            this.exportSessionToExcelToolStripMenuItem.Visible = !(Properties.Settings.Default.Locked || (_Instrument != null && _Instrument.Status.InhibitSetup == true));
            this.exportAllSessionsToExcelToolStripMenuItem.Enabled = true;

        }

        private void ExportSession_click(object sender, EventArgs e)
        {
            foreach (Session session in _sessions)
            {
                if ((Language.Session + " " + session.sessionNo).Equals(sender.ToString()))
                {
                    ExportSession(session);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes one session to a new workbook (append flag false) and reports success only when
        /// ExportExcel returns true.
        /// </summary>
        private void ExportSession(Session session)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Language.Excel_Files + " (*.xlsx)|*.xlsx";
            saveFileDialog.Title = Language.Export;

            if (saveFileDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                if (session.ExportExcel(saveFileDialog.FileName, _Instrument, false))
                {
                    CubMessageBox.Show("Data exported to " + Path.GetFileName(saveFileDialog.FileName));
                }
            }
        }

        /// <summary>
        /// With true it enables both delete options and adds one "Session N" dropdown item per
        /// loaded session. With false it only records the flag and leaves the menus as they are.
        /// </summary>
        internal void SetSnapshot(bool snapshot, string id)
        {
            _snapshot = snapshot;
            if(_snapshot)
            {
                this.deleteSessionToolStripMenuItem.DropDownItems.Clear();
                this.deleteSessionToolStripMenuItem.Enabled = true;
                this.deleteSessionToolStripMenuItem.Visible = true;
                this.deleteToolStripMenuItem.Enabled = true;
                _snapshot_id = id;
                foreach (Session session in _sessions)
                {
                    ToolStripMenuItem myMenuItem = new ToolStripMenuItem();
                    myMenuItem.Name = Language.Session + session.sessionNo;
                    myMenuItem.Size = new System.Drawing.Size(152, 22);
                    myMenuItem.Text = Language.Session + " " + session.sessionNo;
                    myMenuItem.Click += new EventHandler(this.menuItem_Click);
                    deleteSessionToolStripMenuItem.DropDownItems.Add(myMenuItem);
                }
                this.CreateExportMenu();
            }
        }

        /// <summary>
        /// Finds the session by comparing the clicked item's text with "Session N"; if two sessions
        /// share a number, the first one in _sessions is deleted.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            foreach (Session session in _sessions)
            {
                if ((Language.Session + " " + session.sessionNo).Equals(sender.ToString()))
                {
                    DeleteSession(session);
                    break;
                }
            }
        }

        /// <summary>
        /// Rewrites the snapshot datalog without the chosen session. A "Session," header line whose
        /// third comma-separated field equals the session number switches skipping on, and any
        /// other header with at least three fields switches it off. For example, "Session,x,5"
        /// splits into three values with values[2] = "5". Lines before the first header are kept,
        /// and a header with fewer than three fields leaves the current state unchanged.
        /// </summary>
        private void DeleteSession(Session session)
        {
            string filename = Configuration.Folders.SnapshotsRoot(_Instrument.SerialNo);
            filename = Path.Combine(filename, _snapshot_id);
            filename = Path.Combine(filename, "datalog.isd");
            bool remove = false;
            StreamReader reader = null;
            StreamWriter writer = null;

            try
            {
                // Read and written as Windows-1252, as Init decodes the log, so every byte of the
                // kept sessions stays as it was.
                reader = new StreamReader(filename, Encoding.GetEncoding(1252));
                // A stale temporary file from an earlier failed run is removed before writing.
                if (File.Exists(filename + ".tmp"))
                {
                    File.Delete(filename + ".tmp");
                }
                writer = new StreamWriter(filename + ".tmp", false, Encoding.GetEncoding(1252));
                string line;
                while(!reader.EndOfStream)
                {
                    line = reader.ReadLine();
                    if(line.StartsWith("Session,"))
                    {
                        String[] values = line.Split(new Char[] { ',' });
                        if (values.Length > 2)
                        {
                            string sessionNumber = values[2];
                            if (session.sessionNo.Equals(sessionNumber))
                            {
                                remove = true;
                            }
                            else
                            {
                                remove = false;
                            }
                        }
                    }
                   
                    if (remove == false)
                    {
                        writer.WriteLine(line);
                    } 
                }
                // Both streams are closed before the original is deleted, because the reader still
                // holds the file open.
                reader.Close();
                writer.Close();
                // The temporary file replaces the original by delete, copy and delete.
                File.Delete(filename);
                File.Copy(filename + ".tmp", filename);
                File.Delete(filename + ".tmp");

            }
            catch (System.Exception ex)
            {
                log.Error("Exception deleting session " + session.sessionNo, ex);
                reader?.Close();
                writer?.Close();
                CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
            }

            // This runs even when the rewrite threw (after the failure is shown), so the view is
            // always reloaded from whatever file is on disk.
            this.listViewSessions.Items.Clear();
            this._sessions.Clear();
            _tn.Nodes.Clear();

            // Reloads the log from disk. Init then turns snapshot mode off, so SetSnapshot(true)
            // is needed to restore it and rebuild the delete submenu.
            _Instrument.LoadDatalog(filename);
            this.Init(_Instrument, _Instrument.DatalogData, false, _tn, _keyPrefix);
            this.SetSnapshot(true, _snapshot_id);
        }

        /// <summary>
        /// Exports every loaded session into one workbook. The first call creates the file, and
        /// each later call passes true to add to it.
        /// </summary>
        private void exportAllSessionsToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Language.Excel_Files + " (*.xlsx)|*.xlsx";
            saveFileDialog.Title = Language.Export;
            bool success = true;

            if (saveFileDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {

                Boolean newSheet = true;
                foreach (Session session in _sessions)
                {
                    // On the first failing session the loop stops and no success message is shown.
                    if(session.ExportExcel(saveFileDialog.FileName, _Instrument, !newSheet) == false)
                    {
                        success = false;
                        break;
                    }
                    newSheet = false;
                }

                if(success)
                    CubMessageBox.Show("Data exported to " + Path.GetFileName(saveFileDialog.FileName));
            }
        }

        /// <summary>
        /// Exports only the checked rows, whose indices also index _sessions. If no row is checked,
        /// the user is prompted and no save dialog opens.
        /// </summary>
        private void exportSessionToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.IList selected = listViewSessions.CheckedIndices;
            
            if(selected.Count < 1)
            {
                CubMessageBox.Show("Select some sessions to export!");
                return;
            }
            
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Language.Excel_Files + " (*.xlsx)|*.xlsx";
            saveFileDialog.Title = Language.Export;
            bool success = true;

            if (saveFileDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                Boolean newSheet = true;
                foreach(var selection in selected)
                {
                    if (_sessions[(int)selection].ExportExcel(saveFileDialog.FileName, _Instrument, !newSheet) == false)
                    {
                        success = false;
                        break;
                    }
                    newSheet = false;
                }

                if (success)
                    CubMessageBox.Show("Data exported to " + Path.GetFileName(saveFileDialog.FileName));
            }
        }
    }
}
