using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// One item of a series.
	/// </summary>
	public interface IDataPoint
	{
	}

	/// <summary>
	/// The points of a series, by index.
	/// </summary>
	public interface IProvideDataPoints
	{
		int Count { get; }
		IDataPoint this[int index] { get; }
	}

	/// <summary>
	/// A row of chart data.
	/// </summary>
	public interface ISeries
	{
		IProvideDataPoints GetPoints();
	}

	/// <summary>
	/// Chart data that the caller filtered out of a larger table.
	/// </summary>
	public interface IChartDataFilter
	{
		IChartData GetRawData();

		/// <summary>
		/// The filtered column number of a raw column, -1 when the filtered data lacks it.
		/// </summary>
		int GetFilteredColumnNumber(int rawColumn);
		int GetRealRowNumber(int filteredRow);
	}

	/// <summary>
	/// The numeric points of a series.
	/// </summary>
	public class NumericDataPointCollection : List<NumericDataPoint>, IProvideDataPoints
	{
		IDataPoint IProvideDataPoints.this[int index]
		{
			get
			{
				return this[index];
			}
		}
	}

	/// <summary>
	/// Series as chart data: one row a series, one column a point.
	/// </summary>
	public class SeriesCollection : List<ISeries>, IChartData
	{
		#region IChartData

		public int GetRowCount()
		{
			return this.Count;
		}

		/// <summary>
		/// The point count of the longest series.
		/// </summary>
		public int GetColumnCount()
		{
			int columns = 0;
			foreach (ISeries series in this)
				columns = Math.Max(columns, series.GetPoints().Count);
			return columns;
		}

		public object GetObjectValue(int row, int column)
		{
			if (row < 0 || row >= this.Count || column < 0 || column >= this[row].GetPoints().Count)
				return null;

			IDataPoint point = this[row].GetPoints()[column];
			NumericDataPoint numericPoint = point as NumericDataPoint;
			if (numericPoint != null && numericPoint.Empty)
				return DBNull.Value;
			return point;
		}

		public double GetValue(int row, int column)
		{
			NumericDataPoint point = GetObjectValue(row, column) as NumericDataPoint;
			return point == null ? 0 : point.Value;
		}

		public double GetDataMin()
		{
			double min = double.MaxValue;
			foreach (NumericDataPoint point in GetValuedPoints())
				min = Math.Min(min, point.Value);
			return min == double.MaxValue ? 0 : min;
		}

		public double GetDataMax()
		{
			double max = double.MinValue;
			foreach (NumericDataPoint point in GetValuedPoints())
				max = Math.Max(max, point.Value);
			return max == double.MinValue ? 0 : max;
		}

		/// <summary>
		/// The label of the series in the row, null where there is none.
		/// </summary>
		public string GetRowLabel(int row)
		{
			NumericSeries series = (row >= 0 && row < this.Count) ? this[row] as NumericSeries : null;
			return series == null ? null : series.Label;
		}

		/// <summary>
		/// The label of the first series' point in the column.
		/// </summary>
		public string GetColumnLabel(int column)
		{
			NumericDataPoint point = GetObjectValue(0, column) as NumericDataPoint;
			return point == null ? null : point.Label;
		}

		#endregion // IChartData

		private IEnumerable GetValuedPoints()
		{
			for (int row = 0; row < GetRowCount(); row++)
				for (int column = 0; column < this[row].GetPoints().Count; column++)
				{
					NumericDataPoint point = GetObjectValue(row, column) as NumericDataPoint;
					if (point != null)
						yield return point;
				}
		}
	}
}
