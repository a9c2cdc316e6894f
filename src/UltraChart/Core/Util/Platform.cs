using System;
using System.Drawing;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Measures text with GDI+.
	/// </summary>
	public class Platform
	{
		private static readonly System.Drawing.Graphics measure = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));

		/// <summary>
		/// Returns the size in pixels of the text drawn in the font.
		/// </summary>
		public static SizeF GetStringSizePixels(string text, Font font)
		{
			lock (measure)
			{
				return measure.MeasureString(text, font);
			}
		}
	}
}
