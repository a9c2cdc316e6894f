using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A point or a direction in the chart's 3D space.
	/// </summary>
	public class Vector3D
	{
		public float x, y, z;

		public Vector3D()
		{
		}

		public Vector3D(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// One face of an indexed face set: indexes into its vertex list and its colours.
	/// </summary>
	public class Face
	{
		public int[] vertexIndexes;
		public Color fillColor;
		public Color outlineColor;

		public Face(int[] vertexIndexes, Color fillColor, Color outlineColor)
		{
			this.vertexIndexes = vertexIndexes;
			this.fillColor = fillColor;
			this.outlineColor = outlineColor;
		}
	}

	/// <summary>
	/// An indexed face set: vertices as x, y, z triples in vert, and faces over them.
	/// </summary>
	public class IFGOFF : Primitive
	{
		public int nverts, nfaces, nedges;
		public float[] vert;
		public Face[] face;
	}

	/// <summary>
	/// A pie slice with thickness, from startAngle to endAngle in degrees.
	/// </summary>
	public class Wedge3D : Primitive
	{
		public Vector3D Center;
		public float Thickness;
		public int Orientation;
		public float StartAngle;
		public float EndAngle;
		public float Radius;
		public Color InnerColor;

		/// <summary>
		/// The slice's share of the pie in percent, as its label saw it.
		/// </summary>
		public object Percent;

		public Wedge3D(Vector3D center, float thickness, int orientation, float startAngle, float endAngle, float radius, Color fill, Color fill2, Color outline)
		{
			this.Center = center;
			this.Thickness = thickness;
			this.Orientation = orientation;
			this.StartAngle = startAngle;
			this.EndAngle = endAngle;
			this.Radius = radius;
			this.InnerColor = fill2;
			this.PE.Fill = fill;
			this.PE.FillOpacity = fill.A;
			this.PE.Stroke = outline;
			this.PE.StrokeOpacity = outline.A;
		}
	}

	/// <summary>
	/// A text placed at a point, with an optional box drawn around it.
	/// </summary>
	public class Text3D : Primitive
	{
		public Vector3D Position;
		public string Text;
		public LabelStyle LabelStyle;
		public Box Envelope;

		public Text3D(Vector3D position, string text, LabelStyle labelStyle)
		{
			this.Position = position;
			this.Text = text;
			this.LabelStyle = labelStyle;
		}
	}

	/// <summary>
	/// A straight line between two points.
	/// </summary>
	public class Line3D : Primitive
	{
		public Vector3D Start;
		public Vector3D End;
		public LineStyle LineStyle;

		public Line3D(Vector3D start, Vector3D end, LineStyle lineStyle)
		{
			this.Start = start;
			this.End = end;
			this.LineStyle = lineStyle;
		}
	}

	/// <summary>
	/// A rectangle with an outline style.
	/// </summary>
	public class Box : Primitive
	{
		public Rectangle Rect;
		public LineStyle LineStyle;

		public Box(Rectangle rect, LineStyle lineStyle)
		{
			this.Rect = rect;
			this.LineStyle = lineStyle;
		}
	}
}
