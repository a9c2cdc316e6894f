using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Base of the chart layers: the data, bounds, colours and axes a layer draws with.
	/// </summary>
	public abstract class ChartLayer
	{
		#region Fields

		protected IChartComponent component;
		protected Data.IChartData data;
		protected IColorModel colorModel;
		protected Rectangle innerBounds;
		protected internal Rectangle outerBounds;
		protected internal Vector3D volume = new Vector3D();
		protected internal bool dataIsValid = false;

		private ChartCore core;
		private Hashtable grid = new Hashtable();
		private bool stacked = false;
		private NullHandling nullHandling = NullHandling.Zero;
		private string path;

		#endregion // Fields

		#region Constructors

		/// <param name="component">The component that draws the chart; its colour appearance colours the layer.</param>
		/// <param name="core">The chart core the layer belongs to.</param>
		protected ChartLayer(IChartComponent component, ChartCore core)
		{
			this.component = component;
			this.core = core;
			this.colorModel = new SimpleColorModel((ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color), true);
		}

		#endregion // Constructors

		#region Properties

		public IColorModel ChartColorModel
		{
			get
			{
				return this.colorModel;
			}
		}

		/// <summary>
		/// The layer's axes by name: "X", "Y", "Z", "X2" and "Y2".
		/// </summary>
		public Hashtable Grid
		{
			get
			{
				return this.grid;
			}
		}

		public bool Stacked
		{
			get
			{
				return this.stacked;
			}
			set
			{
				this.stacked = value;
			}
		}

		public NullHandling NullHandling
		{
			get
			{
				return this.nullHandling;
			}
			set
			{
				this.nullHandling = value;
			}
		}

		/// <summary>
		/// The name the layer's primitives carry in the scene.
		/// </summary>
		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		public ChartCore ChartCore
		{
			get
			{
				return this.core;
			}
		}

		public ChartCore Core
		{
			get
			{
				return this.core;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// The layer's own appearance; a layer that has none draws with the data appearance.
		/// </summary>
		public virtual ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Data);
		}

		/// <summary>
		/// The message shown instead of the layer when its data is invalid; empty for a layer
		/// that has no message of its own.
		/// </summary>
		public virtual string GetDataInvalidMessage()
		{
			return String.Empty;
		}

		/// <summary>
		/// Takes the data to draw and checks whether the layer can draw it.
		/// </summary>
		public virtual void SetData(Data.IChartData data)
		{
			this.data = data;
			ValidateDataForChart();
		}

		/// <summary>
		/// Lays the layer out in its bounds; the layers add their primitives after this.
		/// </summary>
		public virtual void FillSceneGraph(SceneGraph scene)
		{
			CalculateInnerBounds();
		}

		/// <summary>
		/// The layer draws inside the whole of its outer bounds.
		/// </summary>
		protected virtual void CalculateInnerBounds()
		{
			this.innerBounds = this.outerBounds;
		}

		/// <summary>
		/// Data is valid when it holds at least one row and one column.
		/// </summary>
		protected virtual void ValidateDataForChart()
		{
			this.dataIsValid = this.data.GetRowCount() > 0 && this.data.GetColumnCount() > 0;
		}

		/// <summary>
		/// Sets the data range and the screen mapping range of the requested axis.
		/// </summary>
		protected abstract IAdvanceAxis InitAdvanceAxis(AxisNumber axisNum, double worldMax, double worldMin, int screenMax, int screenMin);

		#endregion // Methods
	}

	/// <summary>
	/// A 3D bar chart layer.
	/// </summary>
	public class Bar3DLayer : ChartLayer3D
	{
		public Bar3DLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}
	}

	/// <summary>
	/// A 3D column chart layer.
	/// </summary>
	public class Column3DLayer : ChartLayer3D
	{
		public Column3DLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}
	}

	/// <summary>
	/// A layer that folds small items into one others item.
	/// </summary>
	public interface IPointsInOthers
	{
		Data.Series.IDataPoint OthersPoint { get; set; }
		IList PointsInOthers { get; }
	}
}
