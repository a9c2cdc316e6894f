using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base of the appearances a chart component hands its layers.
	/// </summary>
	public class ChartAppearance
	{
	}

	/// <summary>
	/// Settings of the area chart.
	/// </summary>
	public class AreaChartAppearance : ChartAppearance
	{
		public NullHandling NullHandling = NullHandling.Zero;
	}

	/// <summary>
	/// Settings of the line chart.
	/// </summary>
	public class LineChartAppearance : ChartAppearance
	{
		public NullHandling NullHandling = NullHandling.Zero;
	}

	/// <summary>
	/// Settings of the heat map chart.
	/// </summary>
	public class HeatMapChartAppearance : ChartAppearance
	{
		public NullHandling NullHandling = NullHandling.Zero;
		public RenderQuality RenderQuality = RenderQuality.Low;
	}

	/// <summary>
	/// The value range outside which data items are hidden, when UseMinMax is set.
	/// </summary>
	public class DataAppearance : ChartAppearance
	{
		public double MinValue = 0;
		public double MaxValue = 100;
		public bool UseMinMax = false;
	}

	/// <summary>
	/// The opacity of the chart's colours.
	/// </summary>
	public class ColorAppearance : ChartAppearance
	{
		public byte AlphaLevel = 255;
	}
}
