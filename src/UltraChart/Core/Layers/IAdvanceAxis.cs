using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An axis that maps data values onto screen coordinates through a visible window.
	/// </summary>
	public interface IAdvanceAxis
	{
		AxisRangeType RangeType { get; set; }
		double RangeMin { get; set; }
		double RangeMax { get; set; }
		object Minimum { get; set; }
		object Maximum { get; set; }
		object WindowMinimum { get; set; }
		object WindowMaximum { get; set; }
		double MapMinimum { get; set; }
		double MapMaximum { get; set; }
		double Map(object value);
	}

	/// <summary>
	/// Conversions between data values, angles and screen points.
	/// </summary>
	public class Axis
	{
		/// <summary>
		/// The angle that value takes when dataMin..dataMax spans angleMin..angleMax.
		/// </summary>
		public static double dataToAngleLinear(double dataMin, double dataMax, double angleMin, double angleMax, double value)
		{
			return angleMin + (value - dataMin) * (angleMax - angleMin) / (dataMax - dataMin);
		}

		/// <summary>
		/// The screen point at radius and angle (radians, counter-clockwise) from center; screen y
		/// grows downward.
		/// </summary>
		public static Point angularToCartesianReverse(Point center, double radius, double angle)
		{
			return new Point((int)Math.Round(center.X + radius * Math.Cos(angle)), (int)Math.Round(center.Y - radius * Math.Sin(angle)));
		}
	}
}
