using System;

namespace Tiger
{
	/// <summary>
	/// A logged session as the chart reads it: one reading (or a STEL and a TWA) a row of its Data
	/// table.
	/// </summary>
	public interface ISession
	{
		string sessionNo { get; }
		string zoneName { get; }
		string GasUOM { get; }

		/// <summary>
		/// Seconds between readings. Below zero single readings (drawn as circles), zero draws
		/// nothing.
		/// </summary>
		int interval { get; }

		/// <summary>
		/// True when the header was read and the session holds at least one reading.
		/// </summary>
		bool valid { get; }

		double minReading { get; }
		double maxReading { get; }
		DateTime startTime { get; }
		DateTime EndTime { get; }

		/// <summary>
		/// The time of the row; a row without one (a "Total" row) gives EndTime.
		/// </summary>
		DateTime GetRowTime(int row);

		/// <summary>
		/// The reading in the given column of the row, or NaN where there is none: a "Total" or
		/// "Final value" row, a reading that is not a number, or a row out of range.
		/// </summary>
		float GetRowValue(int column, int row);
	}
}
