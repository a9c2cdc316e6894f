using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.UltraWebChart;

namespace Chart3D.Tests
{
	/// <summary>
	/// Builds chart data and runs a chart through the chart core as a caller would.
	/// </summary>
	static class TestData
	{
		public static readonly Rectangle Bounds = new Rectangle(0, 0, 400, 300);

		/// <summary>
		/// One NumericSeries a row; a null value is an empty point.
		/// </summary>
		public static SeriesCollection Series(params double?[][] rows)
		{
			SeriesCollection data = new SeriesCollection();
			foreach (double?[] row in rows)
			{
				NumericSeries series = new NumericSeries();
				series.Label = "S" + data.Count;
				foreach (double? value in row)
					series.Points.Add(new NumericDataPoint(value ?? 0, "P" + series.Points.Count, value == null));
				data.Add(series);
			}
			return data;
		}

		public static double?[] Row(params double?[] values)
		{
			return values;
		}

		public static ChartCore Core(ChartType chartType, out UltraWebChart chart)
		{
			chart = new UltraWebChart();
			return new ChartCore(chart, chartType);
		}

		public static List<T> Of<T>(SceneGraph scene)
		{
			return scene.OfType<T>().ToList();
		}
	}
}
