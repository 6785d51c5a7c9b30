/*
 * Windows Forms chart that plots one session's table rows against time, marks the reading nearest
 * a click and lets the user zoom and pan. DrawAll renders the axes, limit lines and data into a
 * cached bitmap and copies it to the screen, and DrawCurrentReading then draws the selected point
 * on top; the selection is stored so Paint can draw it again. _mouseMode decides whether a click
 * picks a reading, drags a zoom rectangle or zooms around a point. Each zoom pushes the previous
 * axis ranges onto _zoom_stack so it can be undone, and the scroll bars are kept within the full
 * range recorded when ZoomToFit last ran.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Tiger;
using System.Data;
using log4net;

namespace ctlChart
{
    /// <summary>
    /// Summary description for CtlChart.
    /// </summary>
    public class CtlChart : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Used only by PlotLine, to record an exception raised while a column is plotted.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger
            (typeof(CtlChart));
        
        /// <summary>
        /// Payload of DataPointSelectedEvent: the session number of theSession and the table row of
        /// the reading picked by a left click in reading mode.
        /// </summary>
        public class DataPointSelectedEventArgs : EventArgs
        {
           public string sessionId;
           public int    sessionRow;

           public DataPointSelectedEventArgs(string sessionId,int sessionRow)
           {
           
                this.sessionId = sessionId;
                this.sessionRow = sessionRow;
            }
        }
        
        /// <summary>
        /// Raised by the click handler after the chosen reading has been drawn; ShowDataPoint does
        /// not raise it.
        /// </summary>
        public delegate void DataPointSelectedEventHandler(object sender,DataPointSelectedEventArgs e);
        public event DataPointSelectedEventHandler DataPointSelectedEvent;
        /// <summary>
        /// Invokes the handlers only when at least one is attached, always passing this control as
        /// sender.
        /// </summary>
        protected virtual void OnDataPointSelectedEvent(DataPointSelectedEventArgs e)
        {
                if (DataPointSelectedEvent != null)
                {
                   DataPointSelectedEvent(this,e);
                }
        }
          
        /// <summary>
        /// Setting the session neither redraws nor rescales; while it is null, DrawAll and
        /// DrawGraph draw nothing and clicks are ignored. Assign it before DataSource, because the
        /// DataSource setter fits the axes to whatever session is set at that moment.
        /// </summary>
        public Tiger.ISession theSession
        {
            get
            {
                return (this._session);
            }
            set
            {
                this._session = value;
            }
        }

        /// <summary>
        /// Assigning a table drops the selected reading, resets the magnification, zoom and offset
        /// fields to their defaults and calls ZoomToFit, which rescales both axes and repaints.
        /// Without a session the axes fall back to a 0..1 reading range and a zero-length time
        /// range at the current time.
        /// </summary>
        public System.Data.DataTable DataSource
        {
            get
            {
                return this._datasource;
            }
            set
            {
                this._datasource = value;
                this._currentValid = false;
                // init zoom slider
                this.trackBarMag.Value = 1;
                this._zoomX = 1.0f;
                this._zoomY = 1.0f;
                this._offX = 0.0f;
                this._offY = 0.0f;
                this._magX = 1.0f;
                this._magY = 1.0f;
                ZoomToFit();

            }
        }

        /// <summary>
        /// True while the _currentReading fields hold a selection. Paint and SaveImage redraw the
        /// marker only then, and every pan, zoom and resize clears it, because its stored x pixel
        /// would no longer match the axis.
        /// </summary>
        private bool _currentValid;

        float _xInterval = 0.1f;
        /// <summary>
        /// Margin in pixels between the control edge and the plot rectangle on every side; the
        /// reading axis is laid out in the left margin and the time axis in the bottom one.
        /// </summary>
        int _rectGraphBorderSize = 60;

        /// <summary>
        /// Scale factors for font sizes and marker sizes. The DataSource setter resets them to 1,
        /// and nothing in this class sets any other value.
        /// </summary>
        private float    _magX = 1.0f; 
        private float    _magY = 1.0f;

        private float    _zoomX = 1.0f; 
        private float    _zoomY = 1.0f;

        private Tiger.ISession _session;

        private System.Data.DataTable _datasource;
        /// <summary>
        /// Plot area in client coordinates, set only by SetSize. Data drawn by DrawGraph is clipped
        /// to it, and a selected point that falls outside it causes the axes to be moved.
        /// </summary>
        private System.Drawing.Rectangle _rectGraph;

        private HAxis _haxis;
        private VAxis _vaxis;

        private float _originY = 70; 
        private float _offX;
        private float _offY;

        private float _angle ;

        /// <summary>
        /// Set to zero at the start of each PlotLine call and raised to the largest x pixel among
        /// the plotted points.
        /// </summary>
        private float _extentX;

        /// <summary>
        /// The last drawn selection: its x pixel, time text and one or two values, kept so that the
        /// marker can be drawn again over the cached bitmap.
        /// </summary>
        private float _currentReadingX;
        private string _currentReadingTime;
        private float _currentReading;
        private float _currentReading2;

        /// <summary>
        /// Cached image of the whole client area holding the margins, axes, limit lines and curves
        /// but never the selection marker. DrawAll builds it on demand, and SetSize disposes of it
        /// so it is recreated at the new size.
        /// </summary>
        private System.Drawing.Bitmap _screen;

        /// <summary>
        /// Left edge of the full time range when SetScrollBars ran; horizontal scroll values count
        /// whole seconds from this date.
        /// </summary>
        private DateTime _baseAxisDate;

        /// <summary>
        /// What the mouse does: pick a reading, drag a zoom rectangle, or zoom around the clicked
        /// point. ZoomArea and ZoomCentre switch between these and reading mode.
        /// </summary>
        enum MouseModes
        {
            reading,
            zoomarea,
            zoomcentre
        }

        private MouseModes _mouseMode;

        /// <summary>
        /// True between a left press and its release in zoomarea mode. _tracking_xs and
        /// _tracking_ys hold the press point and _tracking_rectangle the ordered rectangle last
        /// drawn during the drag.
        /// </summary>
        private bool _tracking;
        private int _tracking_xs;
        private int _tracking_ys;
        private Rectangle _tracking_rectangle;
        
        /// <summary>
        /// Axis ranges saved before a zoom so that UnZoom can restore them; interval is the time
        /// axis gradation at that moment.
        /// </summary>
        private class ZoomData
        {
           public DateTime start_time;
           public DateTime end_time;
           public double min_value;
           public double max_value;
           public TimeSpan interval;
        }
        
        /// <summary>
        /// Last-in first-out history of ZoomData. AdjustScrollBars hides both scroll bars while it
        /// is empty, and ZoomToFit empties it.
        /// </summary>
        System.Collections.Stack _zoom_stack;

        /// <summary>
        /// Switches between two layouts. When true, columns 0 and 1 are plotted with STELAlarm and
        /// TWAAlarm lines and a key, and the readout shows both values. When false, only column 0
        /// is plotted, with lower, upper and event threshold lines.
        /// </summary>
        public bool IsHands {get;set;}

        /// <summary>
        /// Hooks the mouse wheel, move and click events, which InitializeComponent does not wire.
        /// It also creates both axes and an empty zoom stack and hides the magnification slider and
        /// the mouse info label.
        /// </summary>
        public CtlChart()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            this.InitializeComponent();
            this._currentValid = false;
            this.MouseWheel += new MouseEventHandler(CtlChart_MouseWheel);
            
            this.MouseMove += new MouseEventHandler(CtlChart_MouseMove);
            this.MouseClick += new MouseEventHandler(CtlChart_MouseClick);

            labelMouseInfo.Visible = false;

            this._haxis = new HAxis();
            this._vaxis = new VAxis();
            this.trackBarMag.Visible = false;
            this._zoom_stack = new Stack();
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Writes a JPEG the size of the client area from the cached bitmap, adding the selection
        /// marker when one is current. It does not re-render, so the file shows what was last
        /// drawn.
        /// </summary>
        public void SaveImage(string filename)
        {
           Rectangle r = this.ClientRectangle;
           
           using(Bitmap bm = new Bitmap(r.Width,r.Height))
           {
              using(Graphics g = Graphics.FromImage(bm))
              {
                 g.DrawImageUnscaled(this._screen,0,0);
            // The marker goes into the copy only, so _screen stays free of it and the marker can
            // later be moved.
            if (_currentValid)
            {
              DrawCurrentReading(g, _currentReadingX, _currentReadingTime, _currentReading, _currentReading2);
            }
            }
            
              bm.Save(filename,System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        
                       
        }

        /// <summary>
        /// Draws a two-entry legend with the blue and cyan pens that PlotLine uses for columns 0
        /// and 1. It sits two text lines below ypos and ends left of xpos.
        /// </summary>
        private void DrawKey(Graphics g,float xpos, float ypos)
        {
            Font f = new Font("Courier", 8.0f * _magX);
            // ResetClip undoes the plot-area clip set by DrawGraph, so the key can be drawn in the
            // margin below the plot.
            g.ResetClip();
            SizeF s = g.MeasureString("WW", f);
            SizeF s1 = g.MeasureString(Language.STEL_value, f);
            ypos += 2* f.Height;
            // Steps left by the width of a two-character sample line plus the first label, with
            // ten percent slack.
            xpos -= 1.1f*(s.Width + s1.Width);
            g.DrawLine(Pens.Blue, xpos, ypos + s.Height/2, xpos + s.Width, ypos + s.Height / 2);
            g.DrawString(Language.STEL_value, f, Brushes.Blue, xpos + s.Width, ypos);
            ypos += f.Height;
            g.DrawLine(Pens.Cyan, xpos, ypos + s.Height / 2, xpos + s.Width, ypos + s.Height / 2);
            g.DrawString(Language.TWA_value, f, Brushes.Cyan, xpos + s.Width, ypos);
            f.Dispose();
        }

        /// <summary>
        /// Stores its arguments as the current selection and sets _currentValid. It then draws a
        /// red circle at the first value, a green vertical line across the plot, and the value,
        /// zone name and time as text near the top of the control. Callers draw it straight onto
        /// the screen Graphics after DrawAll, so it never enters the cached bitmap.
        /// </summary>
        private void DrawCurrentReading(Graphics g,float x,string time,float reading, float reading2)
        {
           _currentValid = true;

           _currentReading = reading;
           _currentReading2 = reading2;
           _currentReadingTime = time;
           _currentReadingX = x;

           g.ResetClip();
           // Only the first value gets a circle; in two-column mode the second value appears only
           // in the text.
           DrawSymbol(g,x,this._vaxis.GetPixel(reading));
           
           // now draw a vertical line at X
           DrawXMarker(g,x);

           // add number to right of point always on screen
           Font f = new Font("Courier",8.0f * _magX);
           // The text starts two pixels below the client top, in the top margin, and 20 pixels
           // left of the marker line.
           float top = ClientRectangle.Top + 2 ;
           float xpos = x;

         
         if (IsHands)
        {
           g.DrawString(Language.STEL_value + ": " + reading.ToString(), f, Brushes.Black, xpos - 20, top);
           top += f.Height;
           g.DrawString(Language.TWA_value + ": " + reading2.ToString(), f, Brushes.Black, xpos - 20, top);
        }
        else
        {
          // In single-column mode the value is labelled with the session's GasUOM text.
          g.DrawString(theSession.GasUOM + ": " + reading.ToString(), f, Brushes.Black, xpos - 20, top);
        }
          top += f.Height;
        g.DrawString(theSession.zoneName, f, Brushes.Black, xpos - 20, top);
        top += f.Height;
          g.DrawString(time,f,Brushes.Black,xpos - 20,top);
          f.Dispose();
        }

        /// <summary>
        /// Handles clicks by mouse mode. In reading mode, a left click picks the row nearest in
        /// time to the pointer, moves the reading axis if that value is out of view, redraws, marks
        /// the point and raises DataPointSelectedEvent. A right click in any mode steps back one
        /// zoom level. A left click in zoomcentre mode zooms in to half the spans around the
        /// pointer.
        /// </summary>
        private void CtlChart_MouseClick(object sender, MouseEventArgs e)
        {
            // Before a session and its table are set there is nothing to pick or zoom.
            if ((this._datasource == null) || (this._session == null))
            {
               return;
            }
            Point m = new Point(e.X,e.Y);

            switch(_mouseMode)
            {
                case MouseModes.reading:
                    switch(e.Button)
                    {
                       
                       case MouseButtons.Left:

                       float nearest_xpos;
                       string nearest_sessionId;

                       int nearest_sessionRow;
                       DateTime nearest_datetime;
                       float nearest_reading;
                       float nearest_reading2;
                       string nearest_zoneName;

                       float xpos = m.X;

                        // Only the x position is searched on; the click's y is ignored.
                        NearestReadingByX(xpos,out nearest_xpos,out nearest_sessionId,out nearest_sessionRow,out nearest_datetime,out nearest_reading,out nearest_reading2,out nearest_zoneName);
                        
                        bool zoom = false;

                        // A negative row means an empty table or a failed search; the view is then
                        // only redrawn, with no marker.
                        if (nearest_sessionRow >= 0)
                        {
                            // did we select a row outside the
                            // current view - then autoscroll to display
                            // as a minimum budge the graph vertically

                            float ReadingY = this._vaxis.GetPixel(nearest_reading);

                            // Screen y grows downward, so a pixel below Bottom is a value under
                            // the visible range and one above Top a value over it.
                            if (ReadingY > this._rectGraph.Bottom)
                            {
                                zoom = true;
                            }
                            else if (ReadingY < this._rectGraph.Top)
                            {
                                zoom = true;
                            }
                            if (IsHands)
                            {
                                ReadingY = this._vaxis.GetPixel(nearest_reading2);
                                if (ReadingY > this._rectGraph.Bottom)
                                {
                                    zoom = true;
                                }
                                else if (ReadingY < this._rectGraph.Top)
                                {
                                    zoom = true;
                                }
                            }
                            if (zoom)
                            {
                                // just scroll by the minimum needed, maintaining
                                // the axis interval
                                double interval = (this._vaxis.Maximum - this._vaxis.Minimum) / this._vaxis.Intervals;
                                double min = interval * Math.Floor(nearest_reading / interval);
                                double max = min + (this._vaxis.Maximum - this._vaxis.Minimum);

                                this._vaxis.AdjustScale(min, max);
                                // AdjustScrollBars trims the new range to the full range recorded
                                // by SetScrollBars, but only when a zoom is on the stack.
                                AdjustScrollBars();
                            }


                            using (Graphics g = this.CreateGraphics())
                            {
                                // renew is true only when an axis moved; otherwise the cached
                                // bitmap is reused, which also wipes the previous marker.
                                DrawAll(g, zoom);
                            }
                        }
                        else
                        {
                            using (Graphics g = this.CreateGraphics())
                            {
                                DrawAll(g, zoom);
                            }
                        }
                            if (nearest_sessionRow >= 0)
                            {
                                using (Graphics g = this.CreateGraphics())
                                {
                                    // The time text joins the short date and long time of the
                                    // found row.
                                    DrawCurrentReading(g, nearest_xpos, nearest_datetime.ToShortDateString() + " " + nearest_datetime.ToLongTimeString(),
                                        nearest_reading, nearest_reading2);
                                }

                                OnDataPointSelectedEvent(new CtlChart.DataPointSelectedEventArgs(nearest_sessionId, nearest_sessionRow));
                            }
                            break;

                            case MouseButtons.Right:
                              this.ZoomOut();
                              break;
                    }
                    break;

                 case MouseModes.zoomarea:
                       switch(e.Button)
                       {
                          case MouseButtons.Right:
                              ZoomOut();
                           break;
                       }
                    break;

                 case MouseModes.zoomcentre:
                       switch(e.Button)
                       {
                          case MouseButtons.Left:
                            ZoomIn(50, e.Location);
                           break;


                          case MouseButtons.Right:
                              ZoomOut();
                           break;
                       }
                    break;

            }
        }

        /// <summary>
        /// Brings a table row into view and marks it. If the row's time lies left or right of the
        /// plot, the time axis is moved to start at that time with the same span. If its first
        /// value lies above or below the plot, the reading axis is moved as in the click handler.
        /// The scroll bars are then updated, the view redrawn and the marker drawn. Any exception,
        /// such as an index outside the table, is swallowed, leaving the display wherever drawing
        /// stopped.
        /// </summary>
        private void ShowSessionRow(Graphics g,int sessionRow)
        {
           try
           {
              DataRow r = this.DataSource.Rows[sessionRow];
              DateTime rowTime = this._session.GetRowTime(sessionRow);
              float x = this._haxis.GetPixel(rowTime);
              float value1 = this._session.GetRowValue(0,sessionRow);
              float value2 = this._session.GetRowValue(1, sessionRow);
              float y = this._vaxis.GetPixel(value1);
              bool zoom_time = false;
              bool zoom_reading = false;
              if (x < this._rectGraph.Left)
              {
                 zoom_time = true;
              }
              else if (x > this._rectGraph.Left + this._rectGraph.Width)
              {
                 zoom_time = true;
              }

              if (zoom_time)
              {
                // zoom as required, but keep the same axis interval, i.e. time between ticks on
                // x axis
                 DateTime startAxisDate = rowTime;
                 DateTime endAxisDate = startAxisDate + (this._haxis.MaximumAxisDate - this._haxis.MinimumAxisDate);
                 
                 this._haxis.AdjustScale(startAxisDate, endAxisDate); 
                 // x is recomputed because the axis under it has moved.
                 x = this._haxis.GetPixel(rowTime);

              }

              if (y > this._rectGraph.Bottom)
              {
                 zoom_reading = true;
              }
              else if (y < this._rectGraph.Top) 
              {
                 zoom_reading = true;
              }

              if (zoom_reading)
              {
                 // zoom as required, but keep the same axis interval, i.e. value between ticks on
                 // y axis
                  double startInterval = (this._vaxis.Maximum - this._vaxis.Minimum) / this._vaxis.Intervals;
                 double min = startInterval * Math.Floor(value1 / startInterval);
                 double max = min + (this._vaxis.Maximum - this._vaxis.Minimum);
                 this._vaxis.AdjustScale(min, max);
                 // y is likewise recomputed after the reading axis moves.
                 y = this._vaxis.GetPixel(value1);

              }
              AdjustScrollBars();

              // The cached bitmap is rebuilt only when either axis changed.
              DrawAll(g,(zoom_time || zoom_reading));
              DrawCurrentReading(g,x,rowTime.ToShortDateString() + " " + rowTime.ToLongTimeString(),value1, value2);
           }
           catch
           {
           }
        }
        
        // public members
        public void ShowDataPoint(string sessionId,int sessionRow)
        {
           // Selects a row from outside the control. Only the row index is used; sessionId plays
           // no part. DataPointSelectedEvent is not raised.
           try
           {
              using (Graphics graphics = this.CreateGraphics())
              {
                 ShowSessionRow(graphics,sessionRow);
              }

           }
           catch
           {
           }
        }

        /// <summary>
        /// Only zoomarea mode reacts, and only during a drag. The press point and the pointer are
        /// ordered so the rectangle has non-negative width and height whatever the drag direction,
        /// then it is drawn over a repaint from the cache.
        /// </summary>
        private void CtlChart_MouseMove(object sender, MouseEventArgs e)
        {
            switch (_mouseMode)
            {
                case MouseModes.reading:
                    break;

                case MouseModes.zoomarea:
                    if (this._tracking)
                     {
                        int tracking_xs = this._tracking_xs;
                        int tracking_ys = this._tracking_ys;

                        int tracking_xe = e.X;
                        int tracking_ye = e.Y;

                        // Dragging from (300, 200) to (100, 50) gives a rectangle at (100, 50)
                        // sized 200 by 150.
                        if (tracking_xs > tracking_xe)
                        {
                           int temp = tracking_xe;
                           tracking_xe = tracking_xs;
                           tracking_xs = temp;
                        }
                        if (tracking_ys > tracking_ye)
                        {
                           int temp = tracking_ye;
                           tracking_ye = tracking_ys;
                           tracking_ys = temp;
                        }

                        _tracking_rectangle = new Rectangle(tracking_xs,tracking_ys,tracking_xe-tracking_xs,tracking_ye-tracking_ys);
                        DrawTrackingRectangle();
                     }
                    break;
                 case MouseModes.zoomcentre:
                    break;
            }
        }

        /// <summary>
        /// A negative wheel delta undoes one zoom, and a zero or positive delta zooms in to 75
        /// percent of the spans around the pointer, in every mouse mode.
        /// </summary>
        private void CtlChart_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
               this.ZoomOut();
            }
            else
            {
               this.ZoomIn(75, e.Location);
            }
           
        }

        /// <summary>
        /// DrawAll copies a bitmap covering the full client area, so an erase first would only
        /// flash white. While no session is set, nothing is painted at all.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
           // do not call base...to avoid erase
        }
         
        /// <summary>
        /// Rebuilds the cached bitmap on every paint, then restores the marker, so each Refresh
        /// after a zoom or pan re-renders everything.
        /// </summary>
        private void CtlChart_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.DrawAll(e.Graphics, true);
            if (_currentValid)
            {
              DrawCurrentReading(e.Graphics, _currentReadingX, _currentReadingTime, _currentReading, _currentReading2);
            }
        }

        /// <summary>
        /// Nothing in this class calls this, and until it runs the plot rectangle is empty. It
        /// removes the 60-pixel margin from each side of r, docks the horizontal bar along the
        /// bottom and the vertical bar along the right, then discards the bitmap and selection and
        /// redraws. For a 553 by 302 client, the plot is at (60, 60) and is 433 by 182.
        /// </summary>
        public void SetSize(Rectangle r)
        {
            this._rectGraph = new Rectangle(_rectGraphBorderSize,_rectGraphBorderSize,r.Width - 2* _rectGraphBorderSize,r.Height - 2 * _rectGraphBorderSize);

            this.hScrollBarPanX.Left = 0;
            this.hScrollBarPanX.Top = this.ClientRectangle.Height - this.hScrollBarPanX.Height;
            this.hScrollBarPanX.Width = this.ClientRectangle.Width;
            this.vScrollBarPanY.Top = 0;
            this.vScrollBarPanY.Left = this.ClientRectangle.Right - this.vScrollBarPanY.Width;
            this.vScrollBarPanY.Height = this.ClientRectangle.Height - this.hScrollBarPanX.Height;

            // The bitmap is sized when created, so it is disposed and dropped here to be rebuilt
            // at the new size.
            this._screen?.Dispose();
            this._screen = null;
            this._currentValid = false;
            using (Graphics g = this.CreateGraphics())
            {
               this.DrawAll(g, true);
            }
        }

        /// <summary>
        /// Paints the chart to g from the cached bitmap, first rebuilding the bitmap when renew is
        /// set or no bitmap exists. A rebuild clears to white, lays out the reading axis in the
        /// left margin and the time axis below the plot, then draws the margins and axes followed
        /// by the data. Nothing is drawn while no session is set.
        /// </summary>
        private void DrawAll(Graphics g, bool renew)
        {
         
            if (this.theSession == null)
            {
               return;
            }

            if (renew || this._screen == null)
            {
               if (this._screen == null)
               {
                  // The bitmap takes the current client size; SetSize disposes of it so that a
                  // later call picks up a new size.
                  this._screen = new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height);
               }

               using (Graphics sg = Graphics.FromImage(this._screen))
               {
                 sg.ResetClip();
                 sg.FillRectangle(Brushes.White,0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);
   
                 Rectangle r = new Rectangle(this.ClientRectangle.Left,this._rectGraphBorderSize,this._rectGraphBorderSize,this._rectGraph.Height);
                 this._vaxis.LayoutAxis(sg,r,100);
                 Rectangle r1 = new Rectangle(this._rectGraph.Left,this._rectGraph.Bottom,this._rectGraph.Width,this._rectGraphBorderSize);
                 this._haxis.LayoutAxis(sg,r1,10000);
                 DrawAxes(sg);
                 DrawGraph(sg);
               }
            }
               g.DrawImageUnscaled(this._screen,0,0);
        }

        /// <summary>
        /// Finds the row whose time is nearest the time under pixel x and returns its pixel, row,
        /// time and both column values. Each pass halves a step and moves the row up or down by it,
        /// clamped to the table. The search stops on an exact time match, at the last row while
        /// still earlier, or at the first row while still later. SessionRow only moves to rows
        /// whose first value is a number.
        /// </summary>
        private void NearestReadingByX(float x,
            out float nearest_xpos,out string nearest_sessionId,out int nearest_sessionRow, out DateTime nearest_datetime, 
            out float nearest_reading, out float nearest_reading2, out string nearest_zoneName)
        {

           // a binary search over the table for the row whose time
           // is nearest to the time under x; when the search closes
           // in on two rows the one with the smaller time difference wins

           int SessionRow = -1;

           DateTime currentTime = this._haxis.GetTime((int)x);

            // Placeholders. Each normal return overwrites the row, time and readings; the catch
            // path leaves them and only sets the row to -1.
            nearest_xpos = int.MinValue;
            nearest_sessionId = this.theSession.sessionNo;
            nearest_sessionRow = 0;
            nearest_datetime = currentTime;
            nearest_reading = int.MinValue;
            nearest_reading2 = int.MinValue;
            nearest_zoneName = this.theSession.zoneName;
           
           int Row = 0;

           int TableSize = this.DataSource.Rows.Count;
           int RowDivisor = TableSize;

           DateTime previousTime = currentTime;
           int previousSessionRow = SessionRow;
           DateTime rowTime = currentTime;

           // offset from current row
           int offset = 0;
           int previousOffset = 0;

           if (DataSource.Rows.Count == 0)
           {
               nearest_sessionRow = -1;
               return;
           }

           try
           {
            while (true)
            {
               // The step falls to 1 and stays there, so the last passes walk one row at a time.
               RowDivisor = RowDivisor / 2;

               if (RowDivisor == 0)
               {
                  RowDivisor = 1;
               }

               // Clamping keeps Row inside the table after a step overshoots either end, so the
               // end-of-table checks below can stop the search.
               if (Row < 0)
               {
                  Row = 0;
               }
               if (Row >= TableSize)
               {
                  Row = TableSize - 1;                         
               } 

               DataRow r = this.DataSource.Rows[Row];
               rowTime  = this._session.GetRowTime(Row);

               float reading = this._session.GetRowValue(0, Row);

               if (!float.IsNaN(reading))
               {
                   nearest_xpos = this._haxis.GetPixel(rowTime);
                   SessionRow = Row;
                   nearest_reading = reading;
               }


               if (rowTime < currentTime)
               {
                  // Still earlier than the target: the last row has nothing after it, so it is the
                  // answer.
                  if (Row >= TableSize - 1)
                  {
                     nearest_sessionRow = SessionRow;
                     nearest_datetime = rowTime;
                     nearest_reading = this._session.GetRowValue(0, SessionRow);
                     nearest_reading2 = this._session.GetRowValue(1, SessionRow);
                     return;
                  }
                  else
                  {
                     Row = Row + RowDivisor;
                     offset = RowDivisor;
                  }
               }
               else if (rowTime > currentTime)
               {
                  // Still later than the target: the first row has nothing before it, so it is the
                  // answer.
                  if (Row <= 0)
                  {
                     nearest_sessionRow = SessionRow;
                     nearest_datetime = rowTime;
                     nearest_reading = this._session.GetRowValue(0, SessionRow);
                     nearest_reading2 = this._session.GetRowValue(1, SessionRow);
                     return;
                  }
                  else
                  {
                      
                     Row = Row - RowDivisor;
                     offset = -RowDivisor;
                  }
               }
               else if (rowTime == currentTime)
               {
                  nearest_sessionRow = SessionRow;
                  nearest_datetime = rowTime;
                  nearest_reading = this._session.GetRowValue(0, SessionRow);
                  nearest_reading2 = this._session.GetRowValue(1, SessionRow);
                  return;
               }
               
               
               // For 8 rows and a target between rows 5 and 6, the search reads rows 0, 4, 6, 5
               // and 6. On the second visit to row 6, the previous row 5 is earlier and row 6 is
               // later than the target, so the nearer of the two is returned. This check succeeds
               // only on a pass that reads a later row straight after an earlier one.
               if ((RowDivisor == 1) 
                  && (offset + previousOffset == 0) 
                  && (previousOffset != 0))
               {

                  if ((previousTime < currentTime) 
                     && (rowTime > currentTime))
                  {
                     TimeSpan prevdiff = currentTime - previousTime;
                     TimeSpan nextdiff = rowTime - currentTime;
                     // The previous row wins only when it is strictly nearer and both of its
                     // values are numbers; a tie or a NaN goes to the current row.
                     if (prevdiff < nextdiff)
                     {
                          
                          // shift down to previous row
                        DataRow r1 = this.DataSource.Rows[previousSessionRow];

                        float reading1 = this._session.GetRowValue(0, previousSessionRow);
                        float reading2 = this._session.GetRowValue(1, previousSessionRow);

                        if ((!float.IsNaN(reading1)) && (!float.IsNaN(reading2)))
                        {
                            nearest_sessionRow = previousSessionRow;
                            nearest_datetime = this._session.GetRowTime(previousSessionRow);
                            nearest_xpos =  this._haxis.GetPixel(nearest_datetime);
                            nearest_reading = reading1;
                            nearest_reading2 = reading2;
                            return;
                        }
                     }

                     DataRow r2 = this.DataSource.Rows[SessionRow];

                     nearest_sessionRow = SessionRow;
                     nearest_datetime = this._session.GetRowTime(SessionRow);
                     nearest_xpos =  this._haxis.GetPixel(nearest_datetime);
                     nearest_reading = this._session.GetRowValue(0, SessionRow);
                     nearest_reading2 = this._session.GetRowValue(1, SessionRow);
                     return;
                  }
               }

               previousTime = rowTime;
               previousSessionRow = SessionRow;
               previousOffset = offset;

            }
           }
           catch
           {
              // A failed search selects no row.
              nearest_sessionRow = -1;
           }
        }

        // converts user coords y (in graph space) to screen y (in control space)
        // note this is not the same as converting to pixel offset in the graph
        private float flipY(float y)
        {
            return (this._rectGraph.Height - y);
        }

        // draw a symbol at point X
        private void DrawSymbol(Graphics g, float x, float y)
        {
            // The circle has a radius of 5 pixels scaled by _magX and _magY and is centred on (x,
            // y); any drawing exception is ignored.
            try
            {
                 using (GraphicsPath point = new GraphicsPath())
                 {
                    point.AddEllipse(x - (5 * this._magX), y - (5 * this._magY), 10 * this._magX, 10 * this._magY);
                    g.DrawPath(Pens.Red, point);
                 }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Spans the plot height at x. DrawCurrentReading has already reset the clip, so the line
        /// shows even when x is outside the plot.
        /// </summary>
        private void DrawXMarker(Graphics g, float x)
        {

            PointF top = new PointF(x, this._rectGraph.Top);
            PointF bottom = new PointF(x, this._rectGraph.Bottom);

            g.DrawLine(Pens.Green, top, bottom);

        }

        private void ZoomXToFit()
        {
           if (this.DataSource != null)
           {
              // get the overall length in X (TIME) TERMS
              int noRows = this.DataSource.Rows.Count ;
           }
        }

        private void ZoomYToFit()
        {
           if (this.DataSource != null)
           {
              int noRows = this.DataSource.Rows.Count;
           }
        }
        /// <summary>
        /// Fills the plot white, clips to it, and draws a black baseline at the reading-axis
        /// minimum, then any limit lines inside the visible reading range, then the data.
        /// Two-column mode draws STELAlarm in red and TWAAlarm in orange and adds the key.
        /// Single-column mode draws lowerAlarm in orange and upperAlarm in red, plus eventThreshold
        /// in green when event logging is on.
        /// </summary>
        private void DrawGraph(Graphics g)
        {
            if (this.theSession == null)
            {
               return;
            }

               g.ResetTransform();
               g.ResetClip();
                // set up a brush to use
               SolidBrush sb = new SolidBrush(Color.White);

               // first draw a box as the graph shading with the
               // axes drawn
               g.FillRectangle(sb,this._rectGraph);
               g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
               // Everything after this is cut at the plot edges, so curves running past a zoomed
               // range stop at the border.
               g.SetClip(this._rectGraph);

               float y = 0.0f;
               y = this._vaxis.GetPixel(this._vaxis.Minimum);

               PointF start = new PointF(this._rectGraph.Left,y);
               PointF end = new PointF(this._rectGraph.Right-1,y);
               g.DrawLine(Pens.Black,start,end);

               // draw specific limits for hands/instrument types
               if (IsHands) 
               {
                   // The as-cast yields null for a session of another type, in which case no limit
                   // lines are drawn.
                   HandSSession session = this.theSession as HandSSession;
                   if (session != null)
                   {
                       if ((session.STELAlarm >= this._vaxis.Minimum) && (session.STELAlarm <= this._vaxis.Maximum))
                       {
                           float yalarm = (float)(session.STELAlarm);
                           yalarm = this._vaxis.GetPixel(yalarm);
                           PointF left = new PointF(this._rectGraph.Left, yalarm);
                           PointF right = new PointF(this._rectGraph.Right - 1, yalarm);

                           g.DrawLine(Pens.Red, left, right);
                       }

                       if ((session.TWAAlarm >= this._vaxis.Minimum) && (session.TWAAlarm <= this._vaxis.Maximum))
                       {
                           float yalarm = (float)(session.TWAAlarm);
                           yalarm = this._vaxis.GetPixel(yalarm);
                           PointF left = new PointF(this._rectGraph.Left, yalarm);
                           PointF right = new PointF(this._rectGraph.Right - 1, yalarm);

                           g.DrawLine(Pens.Orange, left, right);
                       }
                   }
               }
               else
               {
                   Session session = this.theSession as Session;
                   if (session != null)
                   {
                      if ((session.lowerAlarm >= this._vaxis.Minimum) && (session.lowerAlarm <= this._vaxis.Maximum))
                      {
                         float yalarm = (float) (session.lowerAlarm);
                         yalarm = this._vaxis.GetPixel(yalarm);
                         PointF left = new PointF(this._rectGraph.Left,yalarm);
                         PointF right = new PointF(this._rectGraph.Right-1,yalarm);

                         g.DrawLine(Pens.Orange,left,right);
                      }

                      if ((session.upperAlarm >= this._vaxis.Minimum) && (session.upperAlarm <= this._vaxis.Maximum))
                      {
                         float yalarm = (float)(session.upperAlarm);
                         yalarm = this._vaxis.GetPixel(yalarm);
                         PointF left = new PointF(this._rectGraph.Left,yalarm);
                         PointF right = new PointF(this._rectGraph.Right-1,yalarm);

                         g.DrawLine(Pens.Red,left,right);
                      }
                   }

               }

               // The event threshold line is separate from the alarm lines and is drawn only in
               // single-column mode.
               if (!IsHands)
               {
                   Session session = this.theSession as Session;
                   if (session != null)
                   {
                       if (session.eventLogging && session.eventThreshold <= this._vaxis.Maximum && session.eventThreshold >= this._vaxis.Minimum)
                       {
                           float yalarm = (float)(session.eventThreshold);
                           yalarm = this._vaxis.GetPixel(yalarm);
                           PointF left = new PointF(this._rectGraph.Left, yalarm);
                           PointF right = new PointF(this._rectGraph.Right - 1, yalarm);

                           g.DrawLine(Pens.Green, left, right);
                       }
                   }
               }

            if (this.DataSource != null)
            {
                if (IsHands)
                {
                    PlotLine(g, 0, Pens.Blue);
                    PlotLine(g, 1, Pens.Cyan);

                    DrawKey(g, this._rectGraph.Right, this._rectGraph.Bottom);
                }
                else
                {
                    PlotLine(g, 0, Pens.Blue);
                }
            }
        }

        /// <summary>
        /// Plots one column across the rows in table order, taking x from the row's DateTime cell
        /// and the value from GetRowValue. A NaN value breaks the line. When the session interval
        /// is positive, consecutive valid points are joined by segments; when it is negative, each
        /// point gets a small circle; at zero, neither is drawn. A row whose first cell is "Total"
        /// ends the plot, and a "Final value" row breaks the line.
        /// </summary>
        private void PlotLine(Graphics g, int column,Pen pen)
        {
            GraphicsPath gp = new GraphicsPath();
            
            
            try
            {
                   this._extentX = 0.0f;
                  PointF last;
                  last = new PointF();

                  bool lastValid = false;

                  // The time column is found by its name, "DateTime".
                  int columnTime = this.DataSource.Columns.IndexOf("DateTime");
                  int Row = 0;
                  foreach (DataRow row in this.DataSource.Rows)
                  {
                     // exclude summary rows ...
                     if ("Total".Equals(row[0]))
                     {
                        break;
                     }
                    if ("Final value".Equals(row[0]))
                    {
                        lastValid = false;
                    }
                     else
                     {
                        DateTime time = (DateTime) row[columnTime];
                        float x = this._haxis.GetPixel(time);
                        
                        float value = 0;
                     
                        bool nan = false;
                        // Row, the index given to GetRowValue, does not advance on "Final value"
                        // rows.
                        value = this._session.GetRowValue(column,Row);
                        if (Single.IsNaN(value)) 
                        {
                            nan = true;
                        }
                        if (nan == false)
                        {  
                            // keep max X extent for mouse feedback
                            if (x > this._extentX)
                            {
                                this._extentX = x;
                            }

                            // Smoothing is turned on only here, after the baseline and limit lines
                            // were drawn without it.
                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                            value = this._vaxis.GetPixel(value); 

                            PointF newpoint = new PointF(x,value);
                            if (theSession.interval < 0)
                            {
                                // session summary data ... draw circles instead 
                                // of a curve
                                gp.Reset();
                                gp.AddEllipse(x - (3 * this._magX), value - (3 * this._magY), 6 * this._magX, 6 * this._magY);
                                g.DrawPath(pen,gp);
                            }

                            // lastValid is false after a NaN or a "Final value" row, so the line
                            // restarts at the next valid point instead of bridging the gap.
                            if (lastValid && theSession.interval > 0)
                            {
                                // represent as a line from last to now
                                g.DrawLine(pen,last,newpoint);
                            }

                            last = newpoint;
                            lastValid = true;
                        }
                        else
                        {
                            lastValid = false;
                        }
                        Row++;
                     }
                  }
            }
            catch (Exception ex)
            {
                // An exception, such as a time cell that is not a DateTime, stops this column at
                // that row; segments already drawn stay.
                log.Error("Exception drawing graph", ex);
            }
        }

        /// <summary>
        /// Fills the four margins around the plot with a pale shade, overlapping the control edges
        /// by a pixel, then has both axes draw themselves across the client area.
        /// </summary>
        private void DrawAxes(Graphics g)
        {
                           g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                           // shade in the "border" of the display ...
                           g.ResetTransform();
                           g.ResetClip();
                           Rectangle shadow;
                           SolidBrush s = new SolidBrush(Color.LightGoldenrodYellow);
                           shadow = new Rectangle(-1,-1,this._rectGraph.X,this.ClientSize.Height+1);
                           g.FillRectangle(s,shadow);
         
                           shadow = new Rectangle(this._rectGraph.Right, -1,this.ClientRectangle.Width - this._rectGraph.Right,this.ClientSize.Height+1);
                           g.FillRectangle(s,shadow);
         
                           shadow = new Rectangle(-1, -1,this.ClientRectangle.Width+1,this._rectGraph.Y);
                           g.FillRectangle(s,shadow);
         
                           shadow = new Rectangle(-1, this._rectGraph.Bottom, this.ClientRectangle.Width+1, this.ClientRectangle.Height-this._rectGraph.Bottom);
                           g.FillRectangle(s,shadow);

                           this._vaxis.DrawAxis(g,0,this.ClientRectangle);
                           this._haxis.ReDate(1000);
                           this._haxis.DrawAxis(g,0,this.ClientRectangle);
        }

        /// <summary>
        /// Pans the time axis. The scroll value, in seconds from _baseAxisDate, is rounded to the
        /// nearest multiple of SmallChange, one axis gradation, so the window starts on a tick and
        /// keeps its span. With SmallChange 600 and NewValue 1000, (1000 + 300) / 600 = 2 gives
        /// 1200 seconds. A bar with no range is ignored.
        /// </summary>
        private void hScrollBarPanX_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
         if (this.hScrollBarPanX.Minimum == this.hScrollBarPanX.Maximum)
         {
             return;
         }

            this._currentValid = false;

            // NB: we want to scroll in steps of intervaldate here (the axis gradation)
            // so work out how far the scroll is from this rather than move a % if not on 
            // the boundary
            int val = 0;

            if (this.hScrollBarPanX.SmallChange > 0)
            {
               val = (e.NewValue + (this.hScrollBarPanX.SmallChange/2)) / this.hScrollBarPanX.SmallChange;
               val = val * this.hScrollBarPanX.SmallChange;
            }

            // One second is ten million ticks.
            DateTime st = this._baseAxisDate + new System.TimeSpan(val*10000000L);
            DateTime et = st + (this._haxis.MaximumAxisDate - this._haxis.MinimumAxisDate);

            this._haxis.AdjustScale(st, et );
            this.Refresh();
        }

        /// <summary>
        /// Pans the reading axis. Values are thousandths of a reading, and the bar runs inverted so
        /// that its top shows the highest range. The lower limit is (Maximum + Minimum -
        /// LargeChange - value) / 1000. With the settings from the AdjustScrollBars example, a
        /// value of 6000 gives 2.0 and dragging to 0 gives 8.0.
        /// </summary>
        private void vScrollBarPanY_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            int val = 0;

            if (this.vScrollBarPanY.SmallChange > 0)
            {
               val = (e.NewValue + (this.vScrollBarPanY.SmallChange/2)) / this.vScrollBarPanY.SmallChange;
               val = val * this.vScrollBarPanY.SmallChange;
            }

          double lowerLimitValue = (vScrollBarPanY.Maximum + vScrollBarPanY.Minimum - vScrollBarPanY.LargeChange - val) / 1000.0;
          double upperLimitValue = lowerLimitValue + (this._vaxis.Maximum - this._vaxis.Minimum);

          this._vaxis.AdjustScale(lowerLimitValue, upperLimitValue);

          this.Refresh();
        }

        private void buttonMagUp_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonMagDn_Click(object sender, System.EventArgs e)
        {
        }

        private void trackBarMag_ValueChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Returns to the full view and reading mode. It sets the reading axis from the session's
        /// minimum and maximum readings with 10 intervals and the time axis from its start and end.
        /// It then records these as the scroll limits, empties the zoom history and repaints.
        /// Without a table or a valid session, readings fall back to 0..1.
        /// </summary>
        public void ZoomToFit()
        {
            this._currentValid = false;

            this._mouseMode = MouseModes.reading;
            this.Cursor = Cursors.Default;

           if ((this._datasource != null) && (this._session != null) && (this._session.valid == true))
           {  
               this._vaxis.SetScale(this._session.minReading,this._session.maxReading, 10);
               this._haxis.SetScale(this._session.startTime,this._session.EndTime);
               this._haxis.SetAxisDates(10000);
           }
           else
           {
              this._vaxis.SetScale(0,1.0,10);
               if (this._session != null)
               {
                  this._haxis.SetScale(this._session.startTime,this._session.EndTime);
               }
               else
               {
                  // fail safe
                  this._haxis.SetScale(DateTime.Now,DateTime.Now);
               }
               this._haxis.SetAxisDates(10000);
           }
           // Must follow the axis setup, because it records these ranges as the outer bounds for
           // every later zoom and pan.
           SetScrollBars();
           this._zoom_stack.Clear();
           this.Refresh();
        }

        /// <summary>
        /// Full reading range in thousandths, recorded by SetScrollBars; AdjustScrollBars trims
        /// zoomed reading ranges back inside it.
        /// </summary>
        private int vertical_max;
        private int vertical_min;

        /// <summary>
        /// Full time range, recorded by SetScrollBars; AdjustScrollBars trims zoomed time ranges
        /// back inside it.
        /// </summary>
        private DateTime _horizontal_min;
        private DateTime _horizontal_max;
        private TimeSpan _horizontal_length;

        /// <summary>
        /// Sets both bars up for the full view, then hides them. Readings are scaled by 1000 to fit
        /// integer scroll values, and times are whole seconds. SmallChange is one gradation;
        /// LargeChange is two reading gradations or five time gradations. For a 0..10 axis with 10
        /// intervals, this gives Minimum 0, SmallChange 1000, LargeChange 2000 and Maximum 12000.
        /// </summary>
        private void SetScrollBars()
        {
            // vertical
            this.vertical_min = (int)(this._vaxis.Minimum*1000);
            this.vertical_max = (int)(this._vaxis.Maximum*1000);


            this.vScrollBarPanY.Minimum = vertical_min;
            this.vScrollBarPanY.Maximum = vertical_max;
            this.vScrollBarPanY.Value = vertical_max;
            this.vScrollBarPanY.LargeChange = (int)((this._vaxis.Maximum - this._vaxis.Minimum)*2000/(double)this._vaxis.Intervals);
            
            // Integer truncation can give zero for a narrow range, and the floor of 1 keeps the
            // bar usable.
            if (vScrollBarPanY.LargeChange == 0)
            {
               vScrollBarPanY.LargeChange = 1;
            }
            this.vScrollBarPanY.SmallChange = (int)((this._vaxis.Maximum - this._vaxis.Minimum)*1000/(double)this._vaxis.Intervals);
            if (vScrollBarPanY.SmallChange == 0)
            {
               vScrollBarPanY.SmallChange = 1;
            }
            // A Windows Forms scroll bar can only be moved to Maximum - LargeChange + 1, so
            // LargeChange is added to keep the whole range reachable.
            vScrollBarPanY.Maximum = vScrollBarPanY.Maximum + vScrollBarPanY.LargeChange;

            // Both bars stay hidden at full range; AdjustScrollBars shows them once a zoom is on
            // the stack.
            this.vScrollBarPanY.Visible = false;
            // horizontal

            this._baseAxisDate = this._haxis.MinimumAxisDate;

            this._horizontal_min = this._haxis.MinimumAxisDate;
            this._horizontal_max = this._haxis.MaximumAxisDate;
            this.hScrollBarPanX.Minimum = 0;

            TimeSpan totalInterval = this._haxis.MaximumAxisDate - this._haxis.MinimumAxisDate;
            this._horizontal_length = totalInterval;

            this.hScrollBarPanX.Maximum = (int) totalInterval.TotalSeconds;

            this.hScrollBarPanX.Value = 0;

            this.hScrollBarPanX.LargeChange = 5* (int) this._haxis.IntervalDate.TotalSeconds;
            this.hScrollBarPanX.SmallChange = (int) this._haxis.IntervalDate.TotalSeconds;

            this.hScrollBarPanX.Maximum = this.hScrollBarPanX.Maximum + hScrollBarPanX.LargeChange;
            this.hScrollBarPanX.Visible = false;
        }

        /// <summary>
        /// Hides both bars when the zoom history is empty. Otherwise it clamps the axes to the full
        /// range, sizes each bar so its travel is the full range minus the visible span, sets the
        /// thumb from the current lower bound, and shows both bars.
        /// </summary>
        private void AdjustScrollBars()
        {
           // called after readng has been selected ...

           if (this._zoom_stack.Count == 0)
           {
              this.hScrollBarPanX.Visible = false;
              this.vScrollBarPanY.Visible = false;
              return;
           }

            // check for the min and max of the zoom intervel from the program start
            // and trim.

            if (this._vaxis.Minimum < (this.vertical_min / 1000.0))
            {
               this._vaxis.Minimum = (this.vertical_min / 1000.0);
            }
            if (this._vaxis.Maximum > (this.vertical_max / 1000.0))
            {
               this._vaxis.Maximum = (this.vertical_max / 1000.0);
            }

           // With a full range of 0..10 and a view of 2..4, range is 2000, LargeChange 400,
           // SmallChange 200 and Maximum 10000 - 2000 + 400 = 8400. The value is then 8400 - 400 -
           // 2000 = 6000.
           int range = (int)(1000.0 * (this._vaxis.Maximum - this._vaxis.Minimum));
           if (range == 0)
           {
              range = 1;
           }

            this.vScrollBarPanY.Minimum = vertical_min;
            // Integer division: a range below twice Intervals thousandths gives zero, hence the
            // floor of 1.
            this.vScrollBarPanY.LargeChange = 2*range/this._vaxis.Intervals; 
            
            if (vScrollBarPanY.LargeChange == 0)
            {
               vScrollBarPanY.LargeChange = 1;
            }
            this.vScrollBarPanY.SmallChange = range/this._vaxis.Intervals;
            
            if (vScrollBarPanY.SmallChange == 0)
            {
               vScrollBarPanY.SmallChange = 1;
            }
            this.vScrollBarPanY.Maximum = vertical_max - range + this.vScrollBarPanY.LargeChange;
            
            int val = (int)(this.vScrollBarPanY.Maximum + this.vScrollBarPanY.Minimum - this.vScrollBarPanY.LargeChange - (1000.0 * this._vaxis.Minimum));

            // A scroll bar rejects a Value outside Minimum..Maximum with an exception, so val is
            // clamped first.
            if (val < this.vScrollBarPanY.Minimum)
            {
               val = this.vScrollBarPanY.Minimum;
            }
            if (val > this.vScrollBarPanY.Maximum)
            {
               val = this.vScrollBarPanY.Maximum;
            }

            this.vScrollBarPanY.Value = val;

            // now the horizontal ...
            // check for the min and max of the zoom intervel from the program start
            // and trim.
            if (this._haxis.MinimumAxisDate < this._horizontal_min)
            {
               this._haxis.MinimumAxisDate = this._horizontal_min;
            }
            if (this._haxis.MaximumAxisDate > this._horizontal_max)
            {
               this._haxis.MaximumAxisDate = this._horizontal_max;
            }

           TimeSpan totalInterval = this._haxis.MaximumAxisDate - this._haxis.MinimumAxisDate;

           this.hScrollBarPanX.LargeChange = 5* (int) this._haxis.IntervalDate.TotalSeconds;
           this.hScrollBarPanX.SmallChange = (int) this._haxis.IntervalDate.TotalSeconds;

           // Travel is the full span minus the visible span, in seconds. With a 10-hour range, a
           // 1-hour view and 600-second gradations, Maximum is 32400 + 3000 = 35400.
           this.hScrollBarPanX.Maximum = (int) (this._horizontal_length.TotalSeconds - totalInterval.TotalSeconds) + this.hScrollBarPanX.LargeChange;

            // The thumb is the window start's offset in seconds from _baseAxisDate, which
            // hScrollBarPanX_Scroll reads back the same way.
            val = (int) (this._haxis.MinimumAxisDate - this._baseAxisDate).TotalSeconds;

            if (val < this.hScrollBarPanX.Minimum)
            {
               val = this.hScrollBarPanX.Minimum;
            }
            if (val > this.hScrollBarPanX.Maximum)
            {
               val = this.hScrollBarPanX.Maximum;
            }

            this.hScrollBarPanX.Value = val;

            this.hScrollBarPanX.Visible = true;
            this.vScrollBarPanY.Visible = true;
        }

        /// <summary>
        /// Toggles rectangle-zoom mode with a cross cursor and returns whether it is now on.
        /// Calling it while in zoomcentre mode switches straight to zoomarea.
        /// </summary>
        public bool ZoomArea()
        {
            if (this._mouseMode == MouseModes.zoomarea)
            {
               // toggle back to reading
               this._mouseMode = MouseModes.reading;
               this.Cursor = Cursors.Default;
                return(false);
            }
           this._mouseMode = MouseModes.zoomarea;
           this.Cursor = Cursors.Cross;

            return(true);
        }

        /// <summary>
        /// Toggles centre-zoom mode in the same way, with the move cursor, and returns whether it
        /// is now on.
        /// </summary>
        public bool ZoomCentre()
        {
            if (this._mouseMode == MouseModes.zoomcentre)
            {
               // toggle back to reading
               this._mouseMode = MouseModes.reading;
               this.Cursor = Cursors.Default;
               return(false);
            }
           this._mouseMode = MouseModes.zoomcentre;
           this.Cursor = Cursors.SizeAll;
            return(true);
        }

        /// <summary>
        /// A left press in zoomarea mode starts a drag and captures the mouse, so the moves and the
        /// release arrive even outside the control. The zero-size rectangle is drawn at once.
        /// </summary>
        private void CtlChart_MouseDown(object sender, MouseEventArgs e)
        {
            switch (_mouseMode)
            {
                case MouseModes.reading:
                    break;
                    

                case MouseModes.zoomarea:
                    if (e.Button == MouseButtons.Left)
                     {
                       this._tracking = true;
                       this.Capture = true;

                       this._tracking_xs = e.X;
                       this._tracking_ys = e.Y;

                       this._tracking_rectangle = new Rectangle(e.X,e.Y,0,0);
                       DrawTrackingRectangle();
                     }
                  break;
                case MouseModes.zoomcentre:
                    break;
            }
        }

        /// <summary>
        /// Repaints from the cache without rebuilding, which wipes the previous rectangle and any
        /// marker, then outlines the current rectangle in red.
        /// </summary>
        private void DrawTrackingRectangle()
        {
           using (Graphics g = this.CreateGraphics())
           {
              this.DrawAll(g,false);
              g.DrawRectangle(Pens.Red,this._tracking_rectangle);
           }
        }
        
        /// <summary>
        /// Ends a zoomarea drag and zooms to the rectangle last drawn during the move; the release
        /// point itself is not used.
        /// </summary>
        private void CtlChart_MouseUp(object sender, MouseEventArgs e)
        {
            switch (_mouseMode)
            {
                case MouseModes.reading:
                                       
                    break;
                    
                case MouseModes.zoomarea:
                    if (_tracking)
                     {
                       this._tracking = false;
                       this.Capture = false;

                       ZoomRectangle(this._tracking_rectangle);
                       
                     }
                    break;

                case MouseModes.zoomcentre:
                    break;
            }
            

        }

        /// <summary>
        /// Converts the rectangle's edges to times and readings. When it spans at least a
        /// thousandth of a reading and one second, it saves the current view and sets both axes to
        /// it; otherwise, or with no data, it only repaints. rectisvalid is set when either span is
        /// too small, and the zoom runs only while it stays false.
        /// </summary>
        private void ZoomRectangle(Rectangle r)
        {
            if (DataSource == null || DataSource.Rows.Count == 0)
            {
                this.Refresh();
                return;
            }
           DateTime start = this._haxis.GetTime(r.Left);
           DateTime end = this._haxis.GetTime(r.Right);
           double bottom = this._vaxis.GetValue(r.Bottom);
           double top = this._vaxis.GetValue(r.Top);

           bool rectisvalid = false;
           // Readings 0.0004 apart give (int)0.4 = 0, so the rectangle counts as too flat to zoom
           // into.
           if (((int)((top-bottom)*1000)) == 0)
           {
              rectisvalid = true;
           }
           if ( ( end-start).TotalSeconds < 1.0)
           {
              rectisvalid = true;
           }
           if (rectisvalid == false)
           {
               // The stored marker pixel would not match the new axes, so the selection is
               // dropped.
               this._currentValid = false;
              // add current zoom state to the stack
              this.SaveZoom();
              this._haxis.SetScale(start,end);
              this._haxis.SetAxisDates(10000);
              this._vaxis.SetScale(bottom, top, 10);

              this.AdjustScrollBars();
           }
           this.Refresh();
        }

        /// <summary>
        /// Zooms around a pixel to the given percentage of the current spans. Only when ZoomPercent
        /// accepts the zoom are the selection dropped, the scroll bars updated and the view
        /// repainted.
        /// </summary>
        private void ZoomIn(int percent, Point centre)
        {
            if (DataSource == null || DataSource.Rows.Count == 0)
            {
                this.Refresh();
                return;
            }
           if (this.ZoomPercent(percent,centre) == true)
           {
              this._currentValid = false;
              this.AdjustScrollBars();
              this.Refresh();
           }
        }
        
        /// <summary>
        /// Pushes the current ranges and time gradation; it has to run before an axis changes so
        /// that UnZoom returns to the preceding view.
        /// </summary>
        private void SaveZoom()
        {
           ZoomData z = new ZoomData();

           z.min_value = this._vaxis.Minimum;
           z.max_value = this._vaxis.Maximum;
           z.start_time = this._haxis.MinimumAxisDate;
           z.end_time = this._haxis.MaximumAxisDate;
           z.interval = this._haxis.IntervalDate;
           this._zoom_stack.Push(z);
        }

        /// <summary>
        /// Pops and restores the last saved view, handing the saved gradation back to the time
        /// axis, and does nothing when the history is empty. The bars are hidden when the stack
        /// becomes empty and resized otherwise.
        /// </summary>
        private void UnZoom()
        {
              // if we have a zoom stack
              if (this._zoom_stack.Count > 0)
              {
                 this._currentValid = false;
                 ZoomData z = (ZoomData) this._zoom_stack.Pop();
                 
                 this._haxis.AdjustScale(z.start_time,z.end_time,z.interval);
                 // The reading axis gets the same 10 intervals used by ZoomToFit, ZoomPercent and
                 // ZoomRectangle.
                 this._vaxis.SetScale(z.min_value,z.max_value,10);

                 if (this._zoom_stack.Count == 0)
                 {
                    this.vScrollBarPanY.Visible = false;
                    this.hScrollBarPanX.Visible = false;
                 }
                 else
                 {
                    this.AdjustScrollBars();
                 }
              }
        }

        private void ZoomOut()
        {
            UnZoom();
            this.Refresh();
        }

        /// <summary>
        /// Builds a window centred on the pixel's time and reading whose spans are percent of the
        /// current ones, clipped to the current window. On a 0..10 axis, percent 50 and centre 7
        /// give 4.5..9.5, while centre 9 gives 6.5..11.5, clipped to 6.5..10. It returns false
        /// without change when the result is under 0.002 of a reading or a second.
        /// </summary>
        private bool ZoomPercent(int percent,Point centre)
        {

           DateTime centretime = this._haxis.GetTime(centre.X);
           double centrereading = this._vaxis.GetValue(centre.Y);

           double deltavalue = this._vaxis.Maximum - this._vaxis.Minimum;
           TimeSpan deltatime = this._haxis.MaximumAxisDate - this._haxis.MinimumAxisDate;
           
           // we only need this in the y direction 
           deltavalue = deltavalue * percent / 200;

           double lowerlimit = centrereading - deltavalue;
           double upperlimit = centrereading + deltavalue;

           if (lowerlimit < this._vaxis.Minimum)
           {
              lowerlimit = this._vaxis.Minimum;
           }
           if (upperlimit > this._vaxis.Maximum)
           {
              upperlimit = this._vaxis.Maximum;
           }

           // expand/contract this time by the percentage
           // in seconds (for now)
           double deltaseconds = deltatime.TotalSeconds * percent / 100.0;

           // convert back to ticks for DateTime
           deltatime = new TimeSpan((long)(deltaseconds * 1e7/2));
           // A 60-minute window at 50 percent becomes 30 minutes, 15 on each side of the centre
           // time.
           DateTime lowertime = centretime - deltatime;
           DateTime uppertime = centretime + deltatime;

           if (lowertime < this._haxis.MinimumAxisDate)
           {
              lowertime = this._haxis.MinimumAxisDate;
           }

           if (uppertime > this._haxis.MaximumAxisDate)
           {
              uppertime = this._haxis.MaximumAxisDate;
           }
           // (int)(span * 500) is zero for any span below 0.002.
           if (((int)((upperlimit-lowerlimit)*500) == 0))
           {
              return(false);
           }

           if ((uppertime - lowertime).TotalSeconds < 1.0)
           {
              return(false);
           }

           this.SaveZoom();

           this._vaxis.SetScale(lowerlimit, upperlimit, 10);
           this._haxis.SetScale(lowertime,uppertime);
           this._haxis.SetAxisDates(10000);
           return(true);
        }

        /// <summary>
        /// When disposing, releases the designer container's components, then defers to the base
        /// control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private System.Windows.Forms.HScrollBar hScrollBarPanX;
        private System.Windows.Forms.Button buttonMagDn;
        private System.Windows.Forms.Button buttonMagUp;
        private System.Windows.Forms.VScrollBar vScrollBarPanY;
        private System.Windows.Forms.Label labelPanY;
        private System.Windows.Forms.Label labelMouseInfo;
        private System.Windows.Forms.TrackBar trackBarMag;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer layout; SetSize later moves and resizes both scroll bars, and the magnification
        /// buttons and pan label start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.hScrollBarPanX = new System.Windows.Forms.HScrollBar();
            this.buttonMagDn = new System.Windows.Forms.Button();
            this.buttonMagUp = new System.Windows.Forms.Button();
            this.vScrollBarPanY = new System.Windows.Forms.VScrollBar();
            this.labelPanY = new System.Windows.Forms.Label();
            this.labelMouseInfo = new System.Windows.Forms.Label();
            this.trackBarMag = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMag)).BeginInit();
            this.SuspendLayout();
            // 
            // hScrollBarPanX
            // 
            this.hScrollBarPanX.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.hScrollBarPanX.Location = new System.Drawing.Point(201, 211);
            this.hScrollBarPanX.Maximum = 5000;
            this.hScrollBarPanX.Name = "hScrollBarPanX";
            this.hScrollBarPanX.Size = new System.Drawing.Size(150, 16);
            this.hScrollBarPanX.TabIndex = 0;
            this.hScrollBarPanX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarPanX_Scroll);
            // 
            // buttonMagDn
            // 
            this.buttonMagDn.Location = new System.Drawing.Point(402, 3);
            this.buttonMagDn.Name = "buttonMagDn";
            this.buttonMagDn.Size = new System.Drawing.Size(20, 23);
            this.buttonMagDn.TabIndex = 1;
            this.buttonMagDn.Text = "-";
            this.buttonMagDn.UseVisualStyleBackColor = true;
            this.buttonMagDn.Visible = false;
            this.buttonMagDn.Click += new System.EventHandler(this.buttonMagDn_Click);
            // 
            // buttonMagUp
            // 
            this.buttonMagUp.Location = new System.Drawing.Point(428, 3);
            this.buttonMagUp.Name = "buttonMagUp";
            this.buttonMagUp.Size = new System.Drawing.Size(20, 23);
            this.buttonMagUp.TabIndex = 2;
            this.buttonMagUp.Text = "+";
            this.buttonMagUp.UseVisualStyleBackColor = true;
            this.buttonMagUp.Visible = false;
            this.buttonMagUp.Click += new System.EventHandler(this.buttonMagUp_Click);
            // 
            // vScrollBarPanY
            // 
            this.vScrollBarPanY.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vScrollBarPanY.Location = new System.Drawing.Point(537, 0);
            this.vScrollBarPanY.Maximum = 9;
            this.vScrollBarPanY.Minimum = -500;
            this.vScrollBarPanY.Name = "vScrollBarPanY";
            this.vScrollBarPanY.Size = new System.Drawing.Size(16, 287);
            this.vScrollBarPanY.TabIndex = 3;
            this.vScrollBarPanY.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarPanY_Scroll);
            // 
            // labelPanY
            // 
            this.labelPanY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPanY.AutoSize = true;
            this.labelPanY.Location = new System.Drawing.Point(499, 6);
            this.labelPanY.Name = "labelPanY";
            this.labelPanY.Size = new System.Drawing.Size(35, 13);
            this.labelPanY.TabIndex = 4;
            this.labelPanY.Text = "label1";
            this.labelPanY.Visible = false;
            // 
            // labelMouseInfo
            // 
            this.labelMouseInfo.AutoSize = true;
            this.labelMouseInfo.Location = new System.Drawing.Point(413, 39);
            this.labelMouseInfo.Name = "labelMouseInfo";
            this.labelMouseInfo.Size = new System.Drawing.Size(35, 13);
            this.labelMouseInfo.TabIndex = 5;
            this.labelMouseInfo.Text = "label1";
            // 
            // trackBarMag
            // 
            this.trackBarMag.LargeChange = 1;
            this.trackBarMag.Location = new System.Drawing.Point(4, 3);
            this.trackBarMag.Maximum = 50;
            this.trackBarMag.Minimum = 1;
            this.trackBarMag.Name = "trackBarMag";
            this.trackBarMag.Size = new System.Drawing.Size(392, 45);
            this.trackBarMag.TabIndex = 6;
            this.trackBarMag.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarMag.Value = 1;
            this.trackBarMag.ValueChanged += new System.EventHandler(this.trackBarMag_ValueChanged);
            // 
            // CtlChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBarMag);
            this.Controls.Add(this.labelMouseInfo);
            this.Controls.Add(this.labelPanY);
            this.Controls.Add(this.vScrollBarPanY);
            this.Controls.Add(this.buttonMagUp);
            this.Controls.Add(this.buttonMagDn);
            this.Controls.Add(this.hScrollBarPanX);
            this.Name = "CtlChart";
            this.Size = new System.Drawing.Size(553, 302);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CtlChart_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CtlChart_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CtlChart_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMag)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
