using System;
using System.Drawing;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.UltraWebChart;
using Xunit;
using static Chart3D.Tests.TestData;

namespace Chart3D.Tests
{
	public class AreaLineTests
	{
		/// <summary>
		/// Renders a segment as "row,column:value". An area segment's value is an array of its two
		/// end values, joined by a space, so a segment from 10 to 20 in row 0, column 0 reads
		/// "0,0:10 20". A line segment carries only one value.
		/// </summary>
		static string Describe(IFGOFF segment)
		{
			object value = segment.Value is object[] ? String.Join(" ", (object[])segment.Value) : segment.Value;
			return segment.Row + "," + segment.Column + ":" + value;
		}

		/// <summary>
		/// Keeps the primitives of the one chart type in scene order, and the expected arrays below
		/// are written in that order.
		/// </summary>
		static IFGOFF[] Segments(ChartType chartType, SceneGraph scene)
		{
			return Of<IFGOFF>(scene).Where(s => s.Chart == chartType).ToArray();
		}

		[Fact]
		public void AreaChartGivesASegmentPerPairOfColumns()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.AreaChart3D, out chart);
			SceneGraph scene = core.FillSceneGraph(Series(Row(10, 20, 30), Row(5, 15, 25)), Bounds);

			// Three columns give two segments a row, one per pair of neighbouring columns, so two
			// rows give four segments.
			IFGOFF[] segments = Segments(ChartType.AreaChart3D, scene);
			Assert.Equal(new[] { "0,0:10 20", "0,1:20 30", "1,0:5 15", "1,1:15 25" }, segments.Select(Describe));
			// The first row is filled SteelBlue and the second Orange, checked on the first face
			// of segments 0 and 2.
			Assert.Equal(Color.SteelBlue.ToArgb(), segments[0].face[0].fillColor.ToArgb());
			Assert.Equal(Color.Orange.ToArgb(), segments[2].face[0].fillColor.ToArgb());
		}

		[Fact]
		public void LineChartGivesARibbonSegmentPerPairOfColumns()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.LineChart3D, out chart);
			SceneGraph scene = core.FillSceneGraph(Series(Row(10, 20, 30), Row(5, 15, 25)), Bounds);

			IFGOFF[] segments = Segments(ChartType.LineChart3D, scene);
			// A line segment reports only the value at its start column.
			Assert.Equal(new[] { "0,0:10", "0,1:20", "1,0:5", "1,1:15" }, segments.Select(Describe));
			// Each ribbon segment has 8 vertices.
			Assert.All(segments, s => Assert.Equal(8, s.nverts));
		}

		[Fact]
		public void AreaRowsFadeBelowFullAlpha()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.AreaChart3D, out chart);
			((ColorAppearance)chart.GetChartAppearance(ChartAppearanceTypes.Color)).AlphaLevel = 200;
			IFGOFF[] segments = Segments(ChartType.AreaChart3D, core.FillSceneGraph(Series(Row(10, 20), Row(5, 15)), Bounds));

			// With AlphaLevel 200, the first row keeps alpha 200 and the second row is 50 lower,
			// at 150.
			Assert.Equal(new[] { 200, 150 }, segments.Select(s => (int)s.face[0].fillColor.A));
		}

		[Fact]
		public void AreaSegmentCrossingTheBaseIsSplitAtTheCrossPoint()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.AreaChart3D, out chart);
			IFGOFF segment = Segments(ChartType.AreaChart3D, core.FillSceneGraph(Series(Row(10, -10)), Bounds)).Single();

			// The row runs from 10 to -10, so it crosses the base halfway. The one segment gets 9
			// faces, and vertex 8 (floats 24 to 26) sits at the x midpoint of vertices 0 and 1.
			Assert.Equal(9, segment.nfaces);
			Assert.Equal((segment.vert[0] + segment.vert[3]) / 2, segment.vert[24], 3);
			Assert.Equal(segment.vert[24], segment.vert[27]);

			// Only the first and the last segment have an end cap.
			IFGOFF[] segments = Segments(ChartType.AreaChart3D, Core(ChartType.AreaChart3D, out chart).FillSceneGraph(Series(Row(10, -10, 10, 20)), Bounds));
			// The segments 10 to -10 and -10 to 10 both cross the base, which gives 9 faces with a
			// cap and 8 without. The last segment, 10 to 20, has a cap but no cross, so it has 5
			// faces.
			Assert.Equal(new[] { 9, 8, 5 }, segments.Select(s => s.nfaces));
		}

		[Fact]
		public void SingleColumnGivesOneFlatSegmentPerRow()
		{
			UltraWebChart chart;
			SceneGraph area = Core(ChartType.AreaChart3D, out chart).FillSceneGraph(Series(Row(10), Row(20)), Bounds);
			IFGOFF[] areaSegments = Of<IFGOFF>(area).ToArray();
			Assert.Equal(2, areaSegments.Length);
			// One column has no pair to join, so each row gets a flat segment whose ends share a y
			// value (floats 1 and 4).
			Assert.All(areaSegments, s => Assert.Equal(s.vert[1], s.vert[4]));
			// With these bounds the flat area segment is 300 wide in x.
			Assert.Equal(300, areaSegments[0].vert[3] - areaSegments[0].vert[0], 3);

			SceneGraph line = Core(ChartType.LineChart3D, out chart).FillSceneGraph(Series(Row(10), Row(20)), Bounds);
			IFGOFF[] lineSegments = Segments(ChartType.LineChart3D, line);
			Assert.Equal(new[] { "0,0:10", "1,0:20" }, lineSegments.Select(Describe));
			// The flat line segment's vertices 0 and 2 (floats 1 and 7) share a y value.
			Assert.All(lineSegments, s => Assert.Equal(s.vert[1], s.vert[7]));
		}

		// The second row brings the value range down to 0, so a missing value drawn as zero is not
		// clamped up into the range.
		[Theory]
		[InlineData(NullHandling.Zero, "0")]
		[InlineData(NullHandling.DontPlot, "20")]
		public void MissingValueIsZeroOrTheNeighboursAverage(NullHandling nullHandling, string missing)
		{
			UltraWebChart chart;
			ChartCore area = Core(ChartType.AreaChart3D, out chart);
			((AreaChartAppearance)chart.GetChartAppearance(ChartAppearanceTypes.Area)).NullHandling = nullHandling;
			// Only row 0 is kept. Its middle value is missing, and it is drawn as 0 under Zero, or
			// as 20 (the mean of 10 and 30) under DontPlot.
			IFGOFF[] areaSegments = Segments(ChartType.AreaChart3D, area.FillSceneGraph(Series(Row(10, null, 30), Row(0, 0, 0)), Bounds)).Where(s => s.Row == 0).ToArray();
			Assert.Equal(new[] { "0,0:10 " + missing, "0,1:" + missing + " 30" }, areaSegments.Select(Describe));

			ChartCore line = Core(ChartType.LineChart3D, out chart);
			((LineChartAppearance)chart.GetChartAppearance(ChartAppearanceTypes.Line)).NullHandling = nullHandling;
			IFGOFF[] lineSegments = Segments(ChartType.LineChart3D, line.FillSceneGraph(Series(Row(10, null, 30), Row(0, 0, 0)), Bounds)).Where(s => s.Row == 0).ToArray();
			// The line reports the missing value at the start of the second segment, the same way
			// the area does.
			Assert.Equal(new[] { "0,0:10", "0,1:" + missing }, lineSegments.Select(Describe));
		}

		[Fact]
		public void LineSegmentsOutsideTheDepthWindowAreDropped()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.LineChart3D, out chart);
			IAdvanceAxis rows = (IAdvanceAxis)core.Layer.Grid["Y"];
			rows.Minimum = 0;
			rows.Maximum = 4;
			// The row axis runs from 0 to 4, but its window ends at 2.
			rows.WindowMaximum = 2;
			IFGOFF[] segments = Segments(ChartType.LineChart3D, core.FillSceneGraph(Series(Row(1, 2), Row(3, 4), Row(5, 6), Row(7, 8)), Bounds));

			// Rows 0 and 1 keep their segments, while row 2 is outside the window and gets none.
			Assert.Contains(segments, s => s.Row == 0);
			Assert.Contains(segments, s => s.Row == 1);
			Assert.DoesNotContain(segments, s => s.Row == 2);
		}

		[Theory]
		[InlineData(ChartType.HeatMapChart3D, false, 50)]
		[InlineData(ChartType.LineChart3D, false, 50)]
		[InlineData(ChartType.AreaChart3D, false, 80)]
		[InlineData(ChartType.HeatMapChart3D, true, 80)]
		public void CustomRangeIsUsedAsSetOrWidenedToTheData(ChartType chartType, bool stacked, double maximum)
		{
			UltraWebChart chart;
			ChartCore core = Core(chartType, out chart);
			IAdvanceAxis values = (IAdvanceAxis)core.Layer.Grid["Z"];
			values.RangeType = AxisRangeType.Custom;
			values.RangeMin = 0;
			values.RangeMax = 50;
			core.Layer.Stacked = stacked;
			// The custom value range is 0 to 50, while the data reach 80.
			core.FillSceneGraph(Series(Row(0, 80), Row(40, 20)), Bounds);

			// Heat map and line without stacking keep the 50 as set, but the area layer, and the
			// heat map when stacked, raise the maximum to 80. The minimum stays 0 in every case.
			Assert.Equal(maximum, (double)values.Maximum);
			Assert.Equal(0, (double)values.Minimum);
		}
	}
}
