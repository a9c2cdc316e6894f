using System;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Names an axis of a chart layer.
	/// </summary>
	public enum AxisNumber
	{
		X_Axis,
		Y_Axis,
		Z_Axis,
		X2_Axis,
		Y2_Axis
	}

	/// <summary>
	/// Whether an axis takes its range from the data or from the range the caller sets.
	/// </summary>
	public enum AxisRangeType
	{
		Automatic,
		Custom
	}

	/// <summary>
	/// How a layer draws a missing value: as zero, or from its neighbours.
	/// </summary>
	public enum NullHandling
	{
		Zero = 0,
		DontPlot
	}

	/// <summary>
	/// The chart type a primitive belongs to.
	/// </summary>
	public enum ChartType
	{
		AreaChart3D,
		LineChart3D,
		HeatMapChart3D,
		PieChart3D
	}

	/// <summary>
	/// What the labels of a linear axis show.
	/// </summary>
	public enum LinearAxisType
	{
		NumericData,
		ItemRowLabeling,
		ItemColumnLabeling
	}

	/// <summary>
	/// The scale of a numeric axis.
	/// </summary>
	public enum NumericAxisType
	{
		Linear,
		Logarithmic
	}

	/// <summary>
	/// How stacked values are scaled: as they are, or as percentages of the whole.
	/// </summary>
	public enum StackStyle
	{
		Normal,
		Complete
	}

	/// <summary>
	/// Where labels are being rendered, read by label formats.
	/// </summary>
	public enum LabelRenderLocation
	{
		Axis,
		ChartLayer
	}

	/// <summary>
	/// The appearances a chart component hands out.
	/// </summary>
	public enum ChartAppearanceTypes
	{
		Line,
		Area,
		HeatMap,
		Pie,
		Data,
		Color
	}

	/// <summary>
	/// The cap at an end of a line.
	/// </summary>
	public enum LineCapStyle
	{
		NoAnchor
	}

	/// <summary>
	/// The dash pattern of a line.
	/// </summary>
	public enum LineDrawStyle
	{
		Solid
	}

	/// <summary>
	/// How finely a heat map surface is drawn: above Medium the grid is subdivided.
	/// </summary>
	public enum RenderQuality
	{
		Low,
		Medium,
		High
	}
}
