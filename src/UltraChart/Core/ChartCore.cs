using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Joins a chart: creates the layer of its chart type with its axes, hands them the data and
	/// the bounds, and fills the scene the chart is drawn from.
	/// </summary>
	public class ChartCore
	{
		#region Fields

		// Axis drawing style flags (see Axis3D.drawingStyle): step computed, grid spans, labels
		// drawn, labels and ticks visible; then the horizontal or the vertical labelling.
		private const int AxisDrawingStyle = 2 | 256 | 262144 | 1048576;
		private const int HorizontalLabels = 65536;
		private const int VerticalLabels = 32768;

		private static readonly string[] axisKeys = new string[] { "X", "Y", "Z" };

		private Hashtable environment = new Hashtable();
		private ChartLayer layer;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Creates the layer of a 3D chart type; area, line and heat map charts get numeric X, Y
		/// and Z axes in the layer's Grid.
		/// </summary>
		/// <param name="component">The component that draws the chart and holds its appearances.</param>
		/// <param name="chartType">AreaChart3D, LineChart3D, HeatMapChart3D or PieChart3D.</param>
		public ChartCore(IChartComponent component, ChartType chartType)
		{
			switch (chartType)
			{
				case ChartType.AreaChart3D:
					this.layer = new Area3DLayer(component, this);
					break;
				case ChartType.LineChart3D:
					this.layer = new Line3DLayer(component, this);
					break;
				case ChartType.HeatMapChart3D:
					this.layer = new Heatmap3DLayer(component, this);
					break;
				case ChartType.PieChart3D:
					this.layer = new Pie3DLayer(component, this);
					return;
			}

			this.layer.Grid["X"] = new NumericAxis3D(component, this, AxisNumber.X_Axis);
			this.layer.Grid["Y"] = new NumericAxis3D(component, this, AxisNumber.Y_Axis);
			this.layer.Grid["Z"] = new NumericAxis3D(component, this, AxisNumber.Z_Axis);
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The keywords label formats read, such as DATA_VALUE and ITEM_LABEL.
		/// </summary>
		public Hashtable Environment
		{
			get
			{
				return this.environment;
			}
		}

		/// <summary>
		/// The chart's layer, to be set up before the scene is filled.
		/// </summary>
		public ChartLayer Layer
		{
			get
			{
				return this.layer;
			}
		}

		#endregion // Properties

		#region FillSceneGraph

		/// <summary>
		/// Builds the chart's scene: the layer, then each axis along the layer's volume. Invalid
		/// data gives the layer's invalid-data message instead.
		/// </summary>
		/// <param name="data">The data to draw; null draws the demo data.</param>
		/// <param name="bounds">Where the chart is drawn.</param>
		public SceneGraph FillSceneGraph(IChartData data, Rectangle bounds)
		{
			SceneGraph scene = new SceneGraph();
			if (data == null)
				data = new ChartDemoData();

			this.layer.outerBounds = bounds;
			this.layer.SetData(data);
			if (!this.layer.dataIsValid)
			{
				Vector3D center = new Vector3D(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f, 0f);
				scene.Add(new Text3D(center, this.layer.GetDataInvalidMessage(), new LabelStyle()));
				return scene;
			}

			// Axes start on the data's range, or on their custom range; the layer then sets the
			// ranges it draws on.
			foreach (string key in axisKeys)
			{
				Axis3D axis = this.layer.Grid[key] as Axis3D;
				if (axis == null)
					continue;
				axis.data = data;
				axis.Minimum = axis.RangeType == AxisRangeType.Custom ? axis.RangeMin : data.GetDataMin();
				axis.Maximum = axis.RangeType == AxisRangeType.Custom ? axis.RangeMax : data.GetDataMax();
			}

			this.layer.FillSceneGraph(scene);

			Vector3D volume = this.layer.volume;
			foreach (string key in axisKeys)
			{
				Axis3D axis = this.layer.Grid[key] as Axis3D;
				if (axis == null)
					continue;
				// X runs along the width, Y along the depth and Z, the values, upward.
				axis.startPoint = new Vector3D();
				axis.endPoint = new Vector3D(key == "X" ? volume.x : 0f, key == "Z" ? volume.z : 0f, key == "Y" ? volume.y : 0f);
				axis.drawingStyle = AxisDrawingStyle | (key == "X" ? HorizontalLabels : VerticalLabels);
				axis.stackIt = this.layer.Stacked && key == "Z";
				axis.FillSceneGraph(scene);
			}
			return scene;
		}

		#endregion // FillSceneGraph
	}
}
