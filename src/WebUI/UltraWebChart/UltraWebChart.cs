namespace Infragistics.WebUI.UltraWebChart
{
	using System;
	using System.Collections;
	using System.Drawing.Drawing2D;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.UltraWebChart.WebChartHelper;

	/// <summary>
	/// The web chart control: the component whose appearances the chart's layers draw with. Child
	/// tags in its declaration are parsed by UltraWebChartBuilder into child controls.
	/// </summary>
	[ControlBuilder(typeof(UltraWebChartBuilder))]
	[ParseChildren(false)]
	[PersistChildren(true)]
	[UltraLicense("UltraWebChart")]
	public class UltraWebChart : WebControl, IChartComponent
	{
		private Hashtable appearances = new Hashtable();
		private SmoothingMode smoothingMode = SmoothingMode.AntiAlias;

		/// <summary>
		/// Hands out the appearance of the kind, created on first use and kept for the control's
		/// life, so what a caller sets on it reaches the layers.
		/// </summary>
		public ChartAppearance GetChartAppearance(ChartAppearanceTypes appearanceType)
		{
			ChartAppearance appearance = (ChartAppearance)this.appearances[appearanceType];
			if (appearance != null)
				return appearance;

			switch (appearanceType)
			{
				case ChartAppearanceTypes.Line:
					appearance = new LineChartAppearance();
					break;
				case ChartAppearanceTypes.Area:
					appearance = new AreaChartAppearance();
					break;
				case ChartAppearanceTypes.HeatMap:
					appearance = new HeatMapChartAppearance();
					break;
				case ChartAppearanceTypes.Pie:
					appearance = new PieChartAppearance();
					break;
				case ChartAppearanceTypes.Data:
					appearance = new DataAppearance();
					break;
				case ChartAppearanceTypes.Color:
					appearance = new ColorAppearance();
					break;
			}
			this.appearances[appearanceType] = appearance;
			return appearance;
		}

		public SmoothingMode SmoothingMode
		{
			get
			{
				return this.smoothingMode;
			}
			set
			{
				this.smoothingMode = value;
			}
		}
	}
}
