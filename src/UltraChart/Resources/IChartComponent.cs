using System;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The control that draws a chart, as its layers and axes see it.
	/// </summary>
	public interface IChartComponent
	{
		/// <summary>
		/// Returns the appearance of the given kind; the same object every time.
		/// </summary>
		ChartAppearance GetChartAppearance(ChartAppearanceTypes appearanceType);

		SmoothingMode SmoothingMode { get; }
	}
}
