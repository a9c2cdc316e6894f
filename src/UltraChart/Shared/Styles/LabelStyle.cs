using System;
using System.Drawing;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The font, colour and alignment of a text primitive.
	/// </summary>
	public class LabelStyle
	{
		/// <summary>
		/// The label format that turns labels off.
		/// </summary>
		public const string None = "None";

		public Font Font = new Font(FontFamily.GenericSansSerif, 8f);
		public Color FontColor = Color.Black;
		public StringAlignment HorizontalAlign = StringAlignment.Near;
		public StringAlignment VerticalAlign = StringAlignment.Near;
	}

	/// <summary>
	/// The caps and dash pattern of a line primitive.
	/// </summary>
	public class LineStyle
	{
		public LineCapStyle StartStyle = LineCapStyle.NoAnchor;
		public LineCapStyle EndStyle = LineCapStyle.NoAnchor;
		public LineDrawStyle DrawStyle = LineDrawStyle.Solid;

		public LineStyle()
		{
		}

		public LineStyle(LineCapStyle startStyle, LineCapStyle endStyle, LineDrawStyle drawStyle)
		{
			this.StartStyle = startStyle;
			this.EndStyle = endStyle;
			this.DrawStyle = drawStyle;
		}
	}
}
