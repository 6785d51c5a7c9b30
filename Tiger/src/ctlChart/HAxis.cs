using System;
using System.Collections.Generic;
using System.Drawing;

namespace ctlChart
{
	/// <summary>
	/// The time axis of CtlChart: its date range and tick interval, the mapping between times and
	/// pixel columns, and its tick labels, drawn in the strip below the plot.
	/// </summary>
	public class HAxis
	{
		// The tick intervals the axis picks from, in seconds.
		private static readonly int[] Steps = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400, 172800, 604800, 2592000 };

		private Rectangle _rect;
		private List<DateTime> _dates = new List<DateTime>();

		public DateTime MinimumAxisDate { get; set; } = DateTime.Now;
		public DateTime MaximumAxisDate { get; set; } = DateTime.Now.AddMinutes(1);

		/// <summary>
		/// The time between ticks.
		/// </summary>
		public TimeSpan IntervalDate { get; private set; } = TimeSpan.FromMinutes(1);

		/// <summary>
		/// Sets the range. A range with no length (a single reading) is opened by a minute.
		/// </summary>
		public void SetScale(DateTime start, DateTime end)
		{
			if (end <= start)
			{
				end = start.AddMinutes(1);
			}
			MinimumAxisDate = start;
			MaximumAxisDate = end;
		}

		/// <summary>
		/// Moves the range, keeping the tick interval.
		/// </summary>
		public void AdjustScale(DateTime start, DateTime end)
		{
			SetScale(start, end);
		}

		public void AdjustScale(DateTime start, DateTime end, TimeSpan interval)
		{
			SetScale(start, end);
			IntervalDate = interval;
		}

		/// <summary>
		/// Picks the tick interval for the range, the smallest giving at most ten ticks, and
		/// places at most maxTicks ticks.
		/// </summary>
		public void SetAxisDates(int maxTicks)
		{
			double span = (MaximumAxisDate - MinimumAxisDate).TotalSeconds;
			int step = Steps[Steps.Length - 1];
			foreach (int s in Steps)
			{
				if (span / s <= 10)
				{
					step = s;
					break;
				}
			}
			IntervalDate = TimeSpan.FromSeconds(step);
			ReDate(maxTicks);
		}

		/// <summary>
		/// Places the ticks at whole multiples of the interval (counted from midnight) within the
		/// range, at most maxTicks of them.
		/// </summary>
		public void ReDate(int maxTicks)
		{
			_dates.Clear();
			long step = IntervalDate.Ticks;
			if (step <= 0)
			{
				return;
			}
			DateTime day = MinimumAxisDate.Date;
			DateTime t = day.AddTicks((MinimumAxisDate - day).Ticks / step * step);
			if (t < MinimumAxisDate)
			{
				t = t.AddTicks(step);
			}
			for (; t <= MaximumAxisDate && _dates.Count < maxTicks; t = t.AddTicks(step))
			{
				_dates.Add(t);
			}
		}

		/// <summary>
		/// The pixel column of a time: MinimumAxisDate at the left of the plot, MaximumAxisDate at
		/// its right. Before the axis is first laid out there is none (NaN).
		/// </summary>
		public float GetPixel(DateTime time)
		{
			if (_rect.IsEmpty)
			{
				return float.NaN;
			}
			long span = (MaximumAxisDate - MinimumAxisDate).Ticks;
			if (span <= 0)
			{
				return _rect.Left;
			}
			return (float)(_rect.Left + (time - MinimumAxisDate).Ticks / (double)span * _rect.Width);
		}

		public DateTime GetTime(int x)
		{
			if (_rect.Width == 0)
			{
				return MinimumAxisDate;
			}
			long span = (MaximumAxisDate - MinimumAxisDate).Ticks;
			return MinimumAxisDate.AddTicks((long)((x - _rect.Left) / (double)_rect.Width * span));
		}

		/// <summary>
		/// Places the axis: r is the strip below the plot, as wide as the plot.
		/// </summary>
		public void LayoutAxis(Graphics g, Rectangle r, int maxTicks)
		{
			_rect = r;
			ReDate(maxTicks);
		}

		/// <summary>
		/// Draws the axis line offset pixels below the plot and a tick at each placed date. As many
		/// time labels as fit are drawn, with the date under the first label and wherever the day
		/// changes.
		/// </summary>
		public void DrawAxis(Graphics g, int offset, Rectangle client)
		{
			float y = _rect.Top + offset;
			g.DrawLine(Pens.Black, _rect.Left, y, _rect.Right, y);
			using (Font f = new Font("Arial", 7.5f))
			{
				bool days = IntervalDate.TotalDays >= 1;
				bool seconds = IntervalDate.TotalSeconds < 60;
				float width = g.MeasureString(seconds ? DateTime.Today.ToLongTimeString() : DateTime.Today.ToShortDateString(), f).Width + 6;
				float spacing = _dates.Count > 1 ? GetPixel(_dates[1]) - GetPixel(_dates[0]) : width;
				int every = Math.Max(1, (int)Math.Ceiling(width / Math.Max(spacing, 1.0f)));
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				DateTime lastDay = DateTime.MinValue;
				for (int i = 0; i < _dates.Count; i++)
				{
					DateTime t = _dates[i];
					float x = GetPixel(t);
					g.DrawLine(Pens.Black, x, y, x, y + 4);
					if (i % every != 0)
					{
						continue;
					}
					string label = days ? t.ToShortDateString() : (seconds ? t.ToLongTimeString() : t.ToShortTimeString());
					if (!days && t.Date != lastDay)
					{
						label += Environment.NewLine + t.ToShortDateString();
						lastDay = t.Date;
					}
					g.DrawString(label, f, Brushes.Black, x, y + 6, sf);
				}
			}
		}
	}
}
