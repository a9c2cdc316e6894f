using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the pie chart: its shape, the slices it pulls out, the others slice and its labels.
	/// </summary>
	public class PieChartAppearance : ChartAppearance
	{
		#region Fields

		public float PieThickness = 20f;

		/// <summary>
		/// Size of the pie in percent of the room it has.
		/// </summary>
		public int RadiusFactor = 90;
		public double StartAngle = 0;
		public bool BreakAllSlices = false;
		public bool BreakAlternatingSlices = false;
		public bool BreakOthersSlice = false;
		public int BreakDistancePercentage = 10;

		/// <summary>
		/// Slices of at most this percentage of the whole are drawn as one others slice.
		/// </summary>
		public double OthersCategoryPercent = 3;
		public string OthersCategoryText = "Others";
		public PieLabelAppearance Labels = new PieLabelAppearance();

		private int columnIndex = 0;
		private ArrayList brokenSlices = new ArrayList();

		#endregion // Fields

		/// <summary>
		/// The data column the pie shows.
		/// </summary>
		public int ColumnIndex
		{
			get
			{
				return this.columnIndex;
			}
		}

		public void SetDataColumnIndex(int columnIndex)
		{
			this.columnIndex = columnIndex;
		}

		/// <summary>
		/// The rows whose slices are pulled out; a caller adds the row numbers to this list.
		/// </summary>
		public IList GetOnlyExplicitlyBrokenSlices()
		{
			return this.brokenSlices;
		}
	}

	/// <summary>
	/// The pie's slice labels, their box and their leader lines.
	/// </summary>
	public class PieLabelAppearance
	{
		public bool Visible = true;

		/// <summary>
		/// LabelStyle.None turns the labels off.
		/// </summary>
		public string Format = "Custom";
		public string FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
		public Font Font = new Font(FontFamily.GenericSansSerif, 8f);
		public Color FontColor = Color.Black;
		public Color FillColor = Color.Transparent;
		public Color BorderColor = Color.Black;
		public int BorderThickness = 0;
		public LineDrawStyle BorderDrawStyle = LineDrawStyle.Solid;
		public bool LeaderLinesVisible = true;
		public LineDrawStyle LeaderDrawStyle = LineDrawStyle.Solid;
		public LineCapStyle LeaderEndStyle = LineCapStyle.NoAnchor;
		public int LeaderLineThickness = 1;
	}
}
