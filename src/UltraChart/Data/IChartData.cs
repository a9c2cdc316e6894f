using System;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// A table of chart values: rows and columns, with labels.
	/// </summary>
	public interface IChartData
	{
		int GetRowCount();
		int GetColumnCount();

		/// <summary>
		/// The value at row and column, 0 where there is none.
		/// </summary>
		double GetValue(int row, int column);

		/// <summary>
		/// The item at row and column: DBNull.Value for a value marked missing, null where the
		/// table has no item.
		/// </summary>
		object GetObjectValue(int row, int column);
		double GetDataMin();
		double GetDataMax();
		string GetRowLabel(int row);
		string GetColumnLabel(int column);
	}

	/// <summary>
	/// Demonstration data drawn when a chart is given none: five rows and three columns of
	/// values from 10 to 59, where every column index, -1 included, answers.
	/// </summary>
	public class ChartDemoData : IChartData
	{
		public int GetRowCount()
		{
			return 5;
		}

		public int GetColumnCount()
		{
			return 3;
		}

		public double GetValue(int row, int column)
		{
			return 10 + ((row + 1) * 37 + (Math.Abs(column) + 1) * 11) % 50;
		}

		public object GetObjectValue(int row, int column)
		{
			return GetValue(row, column);
		}

		public double GetDataMin()
		{
			double min = double.MaxValue;
			for (int row = 0; row < GetRowCount(); row++)
				for (int column = 0; column < GetColumnCount(); column++)
					min = Math.Min(min, GetValue(row, column));
			return min;
		}

		public double GetDataMax()
		{
			double max = double.MinValue;
			for (int row = 0; row < GetRowCount(); row++)
				for (int column = 0; column < GetColumnCount(); column++)
					max = Math.Max(max, GetValue(row, column));
			return max;
		}

		public string GetRowLabel(int row)
		{
			return "Item " + row;
		}

		public string GetColumnLabel(int column)
		{
			return "Series " + column;
		}
	}
}
