using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Shapes
{
	/// <summary>
	/// A ball of the given radius, such as an axis tick mark.
	/// </summary>
	public class Sphere : Primitive
	{
		public Vector3D Center;
		public float Radius;

		public Sphere(Vector3D center, float radius, Color fill, Color outline)
		{
			this.Center = center;
			this.Radius = radius;
			this.PE.Fill = fill;
			this.PE.FillOpacity = fill.A;
			this.PE.Stroke = outline;
			this.PE.StrokeOpacity = outline.A;
		}
	}
}
