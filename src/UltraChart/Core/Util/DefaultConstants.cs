using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Default styles of the chart's parts.
	/// </summary>
	public class DefaultConstants
	{
		/// <summary>
		/// X axis labels: centred under their tick.
		/// </summary>
		public static LabelStyle D_AxisXLabelStyle
		{
			get
			{
				LabelStyle style = new LabelStyle();
				style.HorizontalAlign = StringAlignment.Center;
				return style;
			}
		}

		/// <summary>
		/// Y axis labels: ending at their tick, centred on it vertically.
		/// </summary>
		public static LabelStyle D_AxisYLabelStyle
		{
			get
			{
				LabelStyle style = new LabelStyle();
				style.HorizontalAlign = StringAlignment.Far;
				style.VerticalAlign = StringAlignment.Center;
				return style;
			}
		}
	}
}
