using System;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A numeric value with its label; an empty point stands for a missing value.
	/// </summary>
	public class NumericDataPoint : IDataPoint
	{
		public double Value;
		public string Label;
		public bool Empty;

		public NumericDataPoint(double value, string label, bool empty)
		{
			this.Value = value;
			this.Label = label;
			this.Empty = empty;
		}

		/// <summary>
		/// The value as text, so the point reads as its number.
		/// </summary>
		public override string ToString()
		{
			return this.Value.ToString();
		}
	}

	/// <summary>
	/// A labelled row of numeric points.
	/// </summary>
	public class NumericSeries : ISeries
	{
		public string Label;
		public NumericDataPointCollection Points = new NumericDataPointCollection();

		public IProvideDataPoints GetPoints()
		{
			return this.Points;
		}
	}
}
