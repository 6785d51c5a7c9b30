/*
 * Shows datalog sessions from an instrument or a saved snapshot in a checkable list, adds one
 * child tree node per session, and offers Excel export and deletion from its menu. The full Init
 * decodes the raw log bytes, parses them with HandSSession.GetSessions and fills the list and
 * tree. SetSnapshot, called afterwards, switches to snapshot mode and builds a delete submenu with
 * one item per session. Deleting one session rewrites the snapshot's handlog.isd without that
 * session, then reloads through Init and SetSnapshot again. Deleting everything either removes the
 * snapshot file or asks the connected instrument to erase its datalogs and clears the view when
 * that finishes.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Configuration;
using Tiger.Properties;

namespace Tiger
{
    public partial class UCHandSSessions : UserControl
    {
        private Instrument _Instrument;
        /// <summary>
        /// True only after SetSnapshot(true, ...). DeleteFromInstrument uses it to choose between
        /// deleting the snapshot file and erasing the instrument's logs.
        /// </summary>
        private bool _snapshot;
        /// <summary>
        /// Prefix for the child tree node keys, which take the form prefix + "," + session index.
        /// </summary>
        private string _keyPrefix;
        /// <summary>
        /// Tree node that gets one child per session. The delete paths clear its children.
        /// </summary>
        private TreeNode _tn;
        /// <summary>
        /// Read by LockChanged: delete-all is enabled only when online, and delete-session is shown
        /// only when offline.
        /// </summary>
        private bool _Online;
        /// <summary>
        /// Parsed sessions, in the same order as the list view items, so a list index is also an
        /// index into this list.
        /// </summary>
        private List<HandSSession> _sessions;
        /// <summary>
        /// Snapshot folder name under the instrument's snapshot root, where handlog.isd is read and
        /// rewritten.
        /// </summary>
        private string _snapshot_id;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Replaces the designer titles of four columns with localized text. The Final STEL and
        /// Final TWA columns keep their designer text.
        /// </summary>
        public UCHandSSessions()
        {
            InitializeComponent();

            columnHeader1.Text = Language.Session_No;
            columnHeader3.Text = Language.Start_Date;
            columnHeader4.Text = Language.Gas;
            columnHeader2.Text = Language.Zone;
            _sessions = new List<HandSSession>();
        }

        /// <summary>
        /// Returns the same list object the control fills and clears, not a copy.
        /// </summary>
        public List<HandSSession> Sessions
        {
            get { return _sessions; }
        }

        /// <summary>
        /// Resets to non-snapshot mode and empties the list and sessions. The tree node, key prefix
        /// and online flag are left unchanged.
        /// </summary>
        public void Init(Instrument instrument)
        {
            _snapshot = false;
            _Instrument = instrument;

            ctlHeader1.Init(Language.Datalog_Sessions, _Instrument.SerialNo);
            listView1.Items.Clear();
            _sessions.Clear();
        }

        public void Clear()
        {
            listView1.Items.Clear();
            _sessions.Clear();
        }

        /// <summary>
        /// Operator precedence makes the test "locked, or (instrument present and setup
        /// inhibited)". A null instrument with unlocked settings therefore takes the else branch.
        /// In that branch the export items' visibility is left as it was.
        /// </summary>
        public void LockChanged()
        {
            if (Settings.Default.Locked || _Instrument != null && _Instrument.Status.InhibitSetup)
            {
                deleteToolStripMenuItem.Enabled = false;
                deleteSessionToolStripMenuItem.Visible = false;
                exportSessionToExcelToolStripMenuItem.Visible = false;
                exportAllSessionsToExcelToolStripMenuItem.Visible = false;
            }
            else
            {
                deleteToolStripMenuItem.Enabled = _Online == true;
                deleteSessionToolStripMenuItem.Visible = _Online == false;
            }
        }
        public void Init(Instrument instrument, byte[] bdata, bool online, TreeNode tn, string keyPrefix)
        {
            _snapshot = false;
            _Instrument = instrument;

            ctlHeader1.Init(Language.Health_and_Safety.Replace("&", "&&"), _Instrument.SerialNo);
            listView1.Items.Clear();
            _sessions.Clear();
            _keyPrefix = keyPrefix;
            _tn = tn;
            _Online = online;
            // Runs after _Online is assigned, because LockChanged reads it.
            LockChanged();
            if (bdata != null)
            {
                // Code page 1252 maps each byte to one character. DeleteSession uses the same
                // encoding to rewrite the file.
                var s = Encoding.GetEncoding(1252).GetString(bdata);
                _sessions.AddRange(HandSSession.GetSessions(s, false));
                // Runs only when there is data. With null bdata the export items keep their
                // earlier state.
                CreateExportMenu();
                foreach (var session in _sessions)
                {
                    // The session number is both the item key and its first column.
                    var itm = listView1.Items.Add(session.sessionNo, session.sessionNo, imageKey: null);
                    itm.SubItems.Add(session.zoneName);
                    itm.SubItems.Add(session.startTime.ToString());
                    itm.SubItems.Add(session.gases);
                    itm.SubItems.Add(session.FinalSTEL);
                    itm.SubItems.Add(session.FinalTWA);

                    if (tn != null)
                    {
                        // For example, a session with index 3 under prefix "P" gets the node key
                        // "P,3".
                        tn.Nodes.Add(keyPrefix + "," + session.index + "", Language.Session + " " + session.sessionNo);
                    }
                }
            }
        }

        /// <summary>
        /// When snapshot is false, only the flag is recorded and the id and menus stay as they
        /// were. When true, the delete submenu is built from the current _sessions, so this must be
        /// called after Init has filled them.
        /// </summary>
        internal void SetSnapshot(bool snapshot, string id)
        {
            _snapshot = snapshot;
            if (_snapshot == true)
            {
                deleteSessionToolStripMenuItem.DropDownItems.Clear();
                deleteSessionToolStripMenuItem.Enabled = true;
                deleteSessionToolStripMenuItem.Visible = true;
                deleteToolStripMenuItem.Enabled = true;
                _snapshot_id = id;
                foreach (HandSSession session in _sessions)
                {
                    ToolStripMenuItem stripbtn = new ToolStripMenuItem();
                    // The name has no space, but the text does. menuItem_Click matches on the
                    // text.
                    stripbtn.Name = Language.Session + session.sessionNo;
                    stripbtn.Size = new Size(152, 22);
                    stripbtn.Text = Language.Session + " " + session.sessionNo;
                    stripbtn.Click += new EventHandler(menuItem_Click);
                    deleteSessionToolStripMenuItem.DropDownItems.Add(stripbtn);
                }
                CreateExportMenu();
            }
        }

        private void CreateExportMenu()
        {
            exportSessionToExcelToolStripMenuItem.DropDownItems.Clear();
            exportSessionToExcelToolStripMenuItem.Enabled = true;
            // Visibility follows the same lock rule as LockChanged.
            exportSessionToExcelToolStripMenuItem.Visible = !(Settings.Default.Locked || _Instrument != null && _Instrument.Status.InhibitSetup);
            exportAllSessionsToExcelToolStripMenuItem.Enabled = true;
        }

        private void exportSessionToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked indices are list view positions. They are used directly as _sessions
            // indices, which relies on the list and _sessions keeping the same order.
            var checkedIndices = listView1.CheckedIndices;
            if (checkedIndices.Count < 1)
            {
                CubMessageBox.Show("Select some sessions to export!"); return;
            }


            var fileExport = new SaveFileDialog();
            fileExport.Filter = Language.Excel_Files + " (*.xlsx)|*.xlsx";
            fileExport.Title = Language.Export;
            if (fileExport.ShowDialog(Global.Main) == DialogResult.OK)
            {
                var first = true;
                var result = true;
                foreach (var index in checkedIndices)
                {
                    // The third argument is false only for the first exported session and true for
                    // every later one. Export stops at the first session that returns false.
                    if (_sessions[(int)index].ExportExcel(fileExport.FileName, _Instrument, !first) == false)
                    {
                        result = false;
                        break;
                    }
                    first = false;
                }
                // On failure no message is shown here.
                if (result == true)
                {
                    CubMessageBox.Show("Data exported to " + Path.GetFileName(fileExport.FileName));
                }
            }

        }

        private void exportAllSessionsToExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fileExport = new SaveFileDialog();
            fileExport.Filter = Language.Excel_Files + " (*.xlsx)|*.xlsx";
            fileExport.Title = Language.Export;
            if (fileExport.ShowDialog(Global.Main) == DialogResult.OK)
            {
                var result = true;
                var first = true;
                // Exports every session in list order. With no sessions the loop does nothing and
                // the success message is still shown.
                foreach (var s in _sessions)
                {
                    if (s.ExportExcel(fileExport.FileName, _Instrument, !first) == false)
                    {
                        result = false;
                        break;
                    }
                    first = false;
                }
                if (result == true)
                {
                    CubMessageBox.Show("Data exported to " + Path.GetFileName(fileExport.FileName));
                }
            }

        }

        private void deleteSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFromInstrument();
        }

        /// <summary>
        /// ToolStripItem.ToString returns the item's Text, so the clicked item is matched against
        /// each session's label. Only the first match is deleted.
        /// </summary>
        void menuItem_Click(object sender, EventArgs e)
        {
            foreach (HandSSession session in _sessions)
            {
                if ((Language.Session + " " + session.sessionNo).Equals(sender.ToString()))
                {
                    DeleteSession(session);
                    // Returns at once because DeleteSession clears and refills _sessions, and
                    // changing the list during this foreach would throw.
                    return;
                }
            }
        }
    
        /// <summary>
        /// Copies the snapshot log line by line into a .tmp file. A "HANDLOG," line with at least
        /// three fields starts a session, and field 2 is its number. Skipping turns on at the
        /// chosen session's header and stays on until a header with another number. For example,
        /// deleting session 5 drops everything from "HANDLOG,x,5" up to the line before
        /// "HANDLOG,x,6". Lines before the first header are always kept, and a header with fewer
        /// than three fields leaves skipping unchanged.
        /// </summary>
        private void DeleteSession(HandSSession session)
        {
            var handSLogFile = Folders.SnapshotsRoot(_Instrument.SerialNo);
            handSLogFile = Path.Combine(handSLogFile, _snapshot_id);
            handSLogFile = Path.Combine(handSLogFile, "handlog.isd");
            Boolean skipping = false;
            StreamReader reader = null;
            StreamWriter writer = null;
            try
            {
                // Read and written as Windows-1252, as Init decodes the log, so every byte of the
                // kept sessions stays as it was.
                reader = new StreamReader(handSLogFile, Encoding.GetEncoding(1252));
                if (File.Exists(handSLogFile + ".tmp"))
                {
                    File.Delete(handSLogFile + ".tmp");
                }
                writer = new StreamWriter(handSLogFile + ".tmp", false, Encoding.GetEncoding(1252));
                while (reader.EndOfStream == false)
                {
                    string s = reader.ReadLine();
                    if (s.StartsWith("HANDLOG,"))
                    {
                        var fields = s.Split(',');
                        if (fields.Length > 2)
                        {
                            string sessionNo = fields[2];
                            if (session.sessionNo.Equals(sessionNo))
                            {
                                skipping = true;
                            }
                            else
                            {
                                skipping = false;
                            }
                        }
                    }
                    if (skipping == false)
                    {
                        writer.WriteLine(s);
                    }
                }
                // Both streams are closed first so the original file and the .tmp file are no
                // longer held open when they are deleted and copied.
                reader.Close();
                writer.Close();
                File.Delete(handSLogFile);
                File.Copy(handSLogFile + ".tmp", handSLogFile);
                File.Delete(handSLogFile + ".tmp");
            }
            catch (Exception e)
            {
                // The error is logged and shown. The view below is still rebuilt from whatever
                // file is now on disk.
                log.Error("Exception deleting session " + session.sessionNo, e);
                reader?.Close();
                writer?.Close();
                CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
            }
            // Reloads from the file on disk. Init resets _snapshot to false, so SetSnapshot(true,
            // ...) follows to restore snapshot mode and rebuild the delete submenu.
            listView1.Items.Clear();
            _sessions.Clear();
            _tn.Nodes.Clear();
            _Instrument.LoadHandSLog(handSLogFile);
            Init(_Instrument, _Instrument.HandSLogData, false, _tn, _keyPrefix);
            SetSnapshot(true, _snapshot_id);
        }

        /// <summary>
        /// Asks for confirmation, with wording that depends on snapshot mode. In snapshot mode the
        /// file is deleted synchronously. Otherwise the instrument delete runs asynchronously.
        /// </summary>
        private void DeleteFromInstrument()
        {
            DialogResult ret;

            if (_snapshot == true)
            {
                ret = CubMessageBox.Show(this, Language.Confirm_delete_from_snapshot, Language.Confirm_Delete, MessageBoxButtons.YesNo, true);
            }
            else
            {
                ret = CubMessageBox.Show(this, Language.Confirm_delete_from_instrument, Language.Confirm_Delete, MessageBoxButtons.YesNo, true);
            }
            if (ret == DialogResult.Yes)
            {
                if (_snapshot == true)
                {
                    var handSLogFile = Folders.SnapshotsRoot(_Instrument.SerialNo);
                    handSLogFile = Path.Combine(handSLogFile, _snapshot_id);
                    handSLogFile = Path.Combine(handSLogFile, "handlog.isd");

                    if (File.Exists(handSLogFile))
                    {
                        File.Delete(handSLogFile);
                    }

                    listView1.Items.Clear();
                    _sessions.Clear();
                    _tn.Nodes.Clear();
                    return;
                }

                // The handler is subscribed before the delete begins so the completion event can't
                // be missed. The GUI stays locked until the handler unlocks it.
                Global.MyInstrument.DatalogDeleteCompleted += MyInstrument_DatalogDeleteCompleted;
                Global.MyInstrument.DatalogDeleteBegin();
                Global.FormMain.LockGUI();
            }
        }

        /// <summary>
        /// The event may arrive on another thread. Invoke re-runs this method on the UI thread. The
        /// handler then unsubscribes so each delete request is handled once.
        /// </summary>
        private void MyInstrument_DatalogDeleteCompleted(object sender, CommandCompletedArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted), sender, args);
            }
            else
            {
                Global.MyInstrument.DatalogDeleteCompleted -= MyInstrument_DatalogDeleteCompleted;
                Global.FormMain.UnlockGUI();
                // A negative result code means failure, and the list and tree are left as they
                // were.
                if (args.ResultCode < 0)
                {
                    CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
                }
                else
                {
                    Global.MyInstrument.DeleteDatalogs();
                    listView1.Items.Clear();
                    _sessions.Clear();
                    _tn.Nodes.Clear();
                }
            }
        }


    }
}
