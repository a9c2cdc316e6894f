using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core.Graphics
{
	/// <summary>
	/// How a primitive is painted: fill and stroke colours, their opacities and the stroke width.
	/// </summary>
	public class PaintElement
	{
		public Color Fill = Color.Empty;
		public byte FillOpacity = 255;
		public Color Stroke = Color.Black;
		public byte StrokeOpacity = 255;
		public int StrokeWidth = 1;
	}
}
