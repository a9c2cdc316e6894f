using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the 3D axes: the data and map ranges, the window as a scroll and a scale, and the
	/// axis line, labels and grid spans drawn from startPoint to endPoint.
	/// </summary>
	public abstract class Axis3D : IAdvanceAxis
	{
		#region Fields

		protected AxisNumber axisNumber;
		protected LabelStyle labelStyle = new LabelStyle();
		protected string itemLabelFormat;
		protected double dataMin = 0;
		protected double dataMax = 0;

		// Until a window is set, the window is the whole data range.
		protected double m_Scale = 1;
		protected double m_Scroll = 0;

		/// <summary>
		/// Flags of what the axis draws: 2 computes the label step, 4 takes it as tickPercentage of
		/// the range, 256 draws grid spans, 32768 and 65536 label a vertical or a horizontal axis,
		/// 262144 draws the labels, 1048576 draws the labels and tick marks at all.
		/// </summary>
		protected internal int drawingStyle = 0;
		protected double tickPercentage = 10;
		protected double tickInterval = 0;
		protected internal bool stackIt = false;
		protected internal StackStyle stackStyle = StackStyle.Normal;
		protected internal Vector3D startPoint = new Vector3D();
		protected internal Vector3D endPoint = new Vector3D();
		protected string[] labelArray;
		protected Color majorGridLineColor = Color.Gainsboro;
		protected internal Data.IChartData data;

		private ChartCore core;
		private NumericAxisType rulerType = NumericAxisType.Linear;
		private double logBase = 10;
		private double mapMinimum = 0;
		private double mapMaximum = 1;
		private AxisRangeType rangeType = AxisRangeType.Automatic;
		private double rangeMin = 0;
		private double rangeMax = 0;
		private string path;

		#endregion // Fields

		#region Constructors

		protected Axis3D(IChartComponent component, ChartCore core, AxisNumber axisNumber)
		{
			this.core = core;
			this.axisNumber = axisNumber;
		}

		#endregion // Constructors

		#region Properties

		public NumericAxisType RulerType
		{
			get { return this.rulerType; }
			set { this.rulerType = value; }
		}

		public double LogBase
		{
			get { return this.logBase; }
			set { this.logBase = value; }
		}

		/// <summary>
		/// The exponent of the data minimum in LogBase.
		/// </summary>
		public double Exponent_min
		{
			get { return Exponent(this.dataMin); }
		}

		/// <summary>
		/// The exponents the data range spans in LogBase.
		/// </summary>
		public double Exponent_Range
		{
			get { return Exponent(this.dataMax) - Exponent(this.dataMin); }
		}

		public double MapMinimum
		{
			get { return this.mapMinimum; }
			set { this.mapMinimum = value; }
		}

		public double MapMaximum
		{
			get { return this.mapMaximum; }
			set { this.mapMaximum = value; }
		}

		public double MapRange
		{
			get { return this.mapMaximum - this.mapMinimum; }
		}

		public AxisRangeType RangeType
		{
			get { return this.rangeType; }
			set { this.rangeType = value; }
		}

		public double RangeMin
		{
			get { return this.rangeMin; }
			set { this.rangeMin = value; }
		}

		public double RangeMax
		{
			get { return this.rangeMax; }
			set { this.rangeMax = value; }
		}

		public string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}

		public ChartCore ChartCore
		{
			get { return this.core; }
		}

		public ChartCore Core
		{
			get { return this.core; }
		}

		public abstract object Minimum { get; set; }
		public abstract object Maximum { get; set; }
		public abstract object WindowMinimum { get; set; }
		public abstract object WindowMaximum { get; set; }
		public abstract object WindowInterval { get; set; }
		public abstract object WindowRange { get; }
		public abstract object TotalRange { get; }
		public abstract double IntervalPercentageWindow { get; set; }
		public abstract double IntervalPercentageTotal { get; set; }

		#endregion // Properties

		#region Methods

		public abstract void IntervalCountWindow(int n);
		public abstract void IntervalCountTotal(int n);
		public abstract void IntervalFit(double totalWidth, double itemWidth);

		/// <summary>
		/// Rebuilds the window from the scroll and the scale after the data range changed.
		/// </summary>
		protected abstract void CorrectWindowMinMax();
		public abstract double Map(object value);
		public abstract object MapInverse(double value);
		public abstract bool ItemVisible(object value);

		/// <summary>
		/// Draws the axis line; the axes add their labels, ticks and spans after it.
		/// </summary>
		public virtual void FillSceneGraph(SceneGraph scene)
		{
			Line3D line = new Line3D(this.startPoint, this.endPoint, new LineStyle());
			line.Path = this.Path;
			scene.Add(line);
		}

		/// <summary>
		/// The point that value takes on the line from start to end, when start stands for min and
		/// end for max.
		/// </summary>
		protected Vector3D AxisDataPointLinear3D(Vector3D start, Vector3D end, double min, double max, double value)
		{
			float share = (float)((value - min) / (max - min));
			return new Vector3D(start.x + share * (end.x - start.x), start.y + share * (end.y - start.y), start.z + share * (end.z - start.z));
		}

		protected void drawLabel(SceneGraph scene, Vector3D position, string text)
		{
			Text3D label = new Text3D(position, text, this.labelStyle);
			label.Path = this.Path;
			scene.Add(label);
		}

		/// <summary>
		/// Draws a grid line through position across the cube the axis spans: along the depth for
		/// the X axis, along the width for the others.
		/// </summary>
		protected void drawSpan(SceneGraph scene, Vector3D position)
		{
			float length = (float)Math.Sqrt(Math.Pow(endPoint.x - startPoint.x, 2) + Math.Pow(endPoint.y - startPoint.y, 2) + Math.Pow(endPoint.z - startPoint.z, 2));
			Vector3D end = this.axisNumber == AxisNumber.X_Axis ?
				new Vector3D(position.x, position.y, position.z + length) :
				new Vector3D(position.x + length, position.y, position.z);

			Line3D span = new Line3D(position, end, new LineStyle());
			span.PE.Stroke = this.majorGridLineColor;
			span.PE.StrokeOpacity = this.majorGridLineColor.A;
			span.Path = this.Path;
			scene.Add(span);
		}

		/// <summary>
		/// The exponent of value in LogBase; zero, whose logarithm is undefined, counts as 1.
		/// </summary>
		private double Exponent(double value)
		{
			return (value == 0) ? 1 : Math.Log(Math.Abs(value), this.LogBase);
		}

		#endregion // Methods
	}
}
