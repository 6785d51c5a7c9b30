/*
 * Grid button controller that, on click, recursively deletes one instrument's folder under the
 * instruments root, then raises deleteEvent with that instrument's name before the base click
 * handling runs.
 */
using System;
using System.IO;
using SourceGrid;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Views;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells;
using static Configuration.Folders;

namespace Tiger
{
    public class InstrumentDeleteButton : SourceGrid.Cells.Controllers.Button
    {
        private SourceGrid.Grid _grid = null;
        private string _instrument = null;

        public InstrumentDeleteButton(SourceGrid.Grid grid, string instrument)
        {
            _grid = grid;
            _instrument = instrument;
        }

        public event DeleteEventHandler deleteEvent;

        protected virtual void OnDeleteEvent(ConnectEventArgs e)
        {
            if (deleteEvent != null)
            {
                deleteEvent(this, e);
            }
        }

        public override void OnClick(CellContext sender, EventArgs e)
        {
            string instrumentPath = Path.Combine(_InstrumentsRoot, _instrument);
            // Recursive delete removes all contents; if it throws, for example when the folder is
            // missing, no event is raised and the base click is skipped.
            Directory.Delete(instrumentPath, true);

            // Subscribers read the deleted name from action.
            OnDeleteEvent(new ConnectEventArgs(_instrument));

            base.OnClick(sender, e);
        }

        public override void OnExecuted(CellContext sender, EventArgs e)
        {
        }
    }
}
