using System;
using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.ColorModel
{
	/// <summary>
	/// Gives the layers the colours of their data items.
	/// </summary>
	public interface IColorModel
	{
		Color getFillColor(int row, int column, double value);
		Color getOutlineColor(int row, int column, double value);
		byte GetAlpha();
	}

	/// <summary>
	/// Colours data items from a fixed palette: successive rows (or columns) take successive
	/// colours, with the alpha level of the colour appearance.
	/// </summary>
	public class SimpleColorModel : IColorModel
	{
		private static readonly Color[] palette = new Color[] {
			Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple,
			Color.Goldenrod, Color.Teal, Color.Sienna
		};

		private ColorAppearance colorAppearance;
		private bool colorByRow;

		/// <param name="colorAppearance">The appearance whose AlphaLevel the colours take.</param>
		/// <param name="colorByRow">True when rows take successive colours, false for columns.</param>
		public SimpleColorModel(ColorAppearance colorAppearance, bool colorByRow)
		{
			this.colorAppearance = colorAppearance;
			this.colorByRow = colorByRow;
		}

		public bool GetColorByRow()
		{
			return this.colorByRow;
		}

		public byte GetAlpha()
		{
			return this.colorAppearance.AlphaLevel;
		}

		public Color getFillColor(int row, int column, double value)
		{
			int index = Math.Abs(this.colorByRow ? row : column) % palette.Length;
			return Color.FromArgb(GetAlpha(), palette[index]);
		}

		/// <summary>
		/// The outline is the fill colour at half its brightness.
		/// </summary>
		public Color getOutlineColor(int row, int column, double value)
		{
			Color fill = getFillColor(row, column, value);
			return Color.FromArgb(fill.A, fill.R / 2, fill.G / 2, fill.B / 2);
		}
	}
}
