using System;
using System.Drawing;

namespace ctlChart
{
	/// <summary>
	/// The value axis of CtlChart: its scale, the mapping between values and pixel rows, and its
	/// ticks and labels, drawn in the strip left of the plot.
	/// </summary>
	public class VAxis
	{
		private Rectangle _rect;
		private int _maxLabels = 100;

		public double Minimum { get; set; }
		public double Maximum { get; set; } = 1.0;

		/// <summary>
		/// The number of tick intervals between Minimum and Maximum.
		/// </summary>
		public int Intervals { get; private set; } = 10;

		/// <summary>
		/// Sets the range and its tick count. A range with no height (all readings the same) is
		/// opened upwards by 1.
		/// </summary>
		public void SetScale(double min, double max, int intervals)
		{
			if (max <= min)
			{
				max = min + 1.0;
			}
			Minimum = min;
			Maximum = max;
			Intervals = intervals > 0 ? intervals : 1;
		}

		/// <summary>
		/// Moves or resizes the range, keeping the tick count.
		/// </summary>
		public void AdjustScale(double min, double max)
		{
			SetScale(min, max, Intervals);
		}

		/// <summary>
		/// The pixel row of a value: Minimum at the bottom of the plot, Maximum at its top. Before
		/// the axis is first laid out there is none (NaN), so nothing is taken to lie off the plot.
		/// </summary>
		public float GetPixel(double value)
		{
			if (_rect.IsEmpty)
			{
				return float.NaN;
			}
			return (float)(_rect.Bottom - (value - Minimum) / (Maximum - Minimum) * _rect.Height);
		}

		public double GetValue(int y)
		{
			if (_rect.Height == 0)
			{
				return Minimum;
			}
			return Minimum + (_rect.Bottom - y) * (Maximum - Minimum) / _rect.Height;
		}

		/// <summary>
		/// Places the axis: r is the strip left of the plot, as high as the plot. At most
		/// maxLabels tick labels are drawn.
		/// </summary>
		public void LayoutAxis(Graphics g, Rectangle r, int maxLabels)
		{
			_rect = r;
			_maxLabels = maxLabels;
		}

		/// <summary>
		/// Draws the axis line offset pixels left of the plot, a tick at each interval and as many
		/// labels as fit.
		/// </summary>
		public void DrawAxis(Graphics g, int offset, Rectangle client)
		{
			float x = _rect.Right - offset;
			g.DrawLine(Pens.Black, x, _rect.Top, x, _rect.Bottom);
			using (Font f = new Font("Arial", 7.5f))
			{
				double step = (Maximum - Minimum) / Intervals;
				int decimals = Math.Max(0, Math.Min(6, 1 - (int)Math.Floor(Math.Log10(step))));
				float spacing = _rect.Height / (float)Intervals;
				int every = Math.Max((int)Math.Ceiling(f.Height / Math.Max(spacing, 1.0f)), (Intervals + _maxLabels - 1) / _maxLabels);
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Center;
				for (int i = 0; i <= Intervals; i++)
				{
					double value = Minimum + i * step;
					float y = GetPixel(value);
					g.DrawLine(Pens.Black, x - 4, y, x, y);
					if (i % every == 0)
					{
						g.DrawString(value.ToString("F" + decimals), f, Brushes.Black, x - 6, y, sf);
					}
				}
			}
		}
	}
}
