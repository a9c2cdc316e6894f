using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.UltraChart.Core.Graphics;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// What a primitive takes part in: hit testing, skinning and tooltips.
	/// </summary>
	[Flags]
	public enum PCaps
	{
		None = 0,
		HitTest = 1,
		Skin = 2,
		Tooltip = 4
	}

	/// <summary>
	/// The scene a chart is drawn from: the primitives in the order the layers and axes added them.
	/// </summary>
	public class SceneGraph : List<Primitive>
	{
	}

	/// <summary>
	/// Base of everything a layer or an axis adds to the scene: what it draws with, and the data
	/// item it stands for.
	/// </summary>
	public class Primitive
	{
		#region Fields

		public string Path;
		public PCaps Caps = PCaps.None;
		public ChartType Chart;
		public Layers.ChartLayer Layer;
		public int Row = -1;
		public int Column = -1;
		public object Value;
		public ISeries Series;
		public IDataPoint DataPoint;
		public Hashtable Tags;
		public PaintElement PE = new PaintElement();

		#endregion // Fields
	}
}
