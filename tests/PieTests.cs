/*
 * Exercises the 3D pie chart by building a new chart and core for each case, filling a scene graph
 * from series data within the shared 400 by 300 Bounds, and checking the Wedge3D and Text3D
 * primitives it emits. Pie pairs the core with the chart's pie appearance so a test can change pie
 * settings before FillSceneGraph runs. Describe turns each wedge into a short row-and-angle string
 * for comparison.
 */
using System;
using System.Collections;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.UltraWebChart;
using Xunit;
using static Chart3D.Tests.TestData;

namespace Chart3D.Tests
{
	public class PieTests
	{
		/// <summary>
		/// Filtered data as a caller hands it in: it lacks every raw column.
		/// </summary>
		class FilteredData : SeriesCollection, IChartDataFilter
		{
			/// <summary>
			/// Hands itself back as the raw data, so raw and filtered rows are the same series.
			/// </summary>
			public IChartData GetRawData() { return this; }
			/// <summary>
			/// Returns -1 for every raw column, so any column the pie asks for is reported as
			/// absent after filtering.
			/// </summary>
			public int GetFilteredColumnNumber(int rawColumn) { return -1; }
			public int GetRealRowNumber(int filteredRow) { return filteredRow; }
		}

		/// <summary>
		/// Each call makes a new chart, so appearance settings changed for one core never reach the
		/// next.
		/// </summary>
		static ChartCore Pie(out UltraWebChart chart, out PieChartAppearance pie)
		{
			ChartCore core = Core(ChartType.PieChart3D, out chart);
			pie = (PieChartAppearance)chart.GetChartAppearance(ChartAppearanceTypes.Pie);
			return core;
		}

		static string Describe(Wedge3D wedge)
		{
			// Angles round to at most two decimals, so row 1 spanning 90 to 270 degrees reads
			// "1:90-270".
			return String.Format("{0}:{1:0.##}-{2:0.##}", wedge.Row, wedge.StartAngle, wedge.EndAngle);
		}

		// A negative value takes the share of its size.
		[Theory]
		[InlineData(50)]
		[InlineData(-50)]
		public void PieSweepsEachValuesShareOfTheCircle(double first)
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			// The total magnitude is 50+100+50 = 200, so 50 sweeps 90 degrees and 100 sweeps 180;
			// with -50 the first value counts by its size and gives the same angles.
			SceneGraph scene = Pie(out chart, out pie).FillSceneGraph(Series(Row(first, 100, 50)), Bounds);

			Wedge3D[] wedges = Of<Wedge3D>(scene).ToArray();
			Assert.Equal(new[] { "0:0-90", "1:90-270", "2:270-360" }, wedges.Select(Describe));
			Assert.Equal(new object[] { 25.0, 50.0, 25.0 }, wedges.Select(w => w.Percent));
			Assert.Equal(new[] { "P0: 25.00%", "P1: 50.00%", "P2: 25.00%" }, Of<Text3D>(scene).Select(t => t.Text));
		}

		[Fact]
		public void SmallValuesAreFoldedIntoTheOthersSlice()
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			ChartCore core = Pie(out chart, out pie);
			// With a total of 200, 45 sweeps 81 degrees to end at 351, while 5 would sweep only 9.
			// That value goes into an Others wedge numbered as row 4, one past the last point,
			// which holds 5.0.
			Wedge3D[] wedges = Of<Wedge3D>(core.FillSceneGraph(Series(Row(50, 100, 45, 5)), Bounds)).ToArray();

			Assert.Equal(new[] { "0:0-90", "1:90-270", "2:270-351", "4:351-360" }, wedges.Select(Describe));
			Assert.Equal(new ArrayList { 5.0 }, (ArrayList)wedges[3].Tags["OthersList"]);
			Pie3DLayer layer = (Pie3DLayer)core.Layer;
			Assert.Equal(5, layer.GetOthersValue());
			Assert.Equal(4, layer.GetSliceCount());
			Assert.Equal(new ArrayList { 5.0 }, layer.GetOthersListValue());
			Assert.Single(((IPointsInOthers)layer).PointsInOthers);
		}

		[Fact]
		public void AlternatingAndExplicitBreaksPullSlicesOut()
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			ChartCore core = Pie(out chart, out pie);
			pie.BreakAlternatingSlices = true;
			Wedge3D[] wedges = Of<Wedge3D>(core.FillSceneGraph(Series(Row(50, 100, 50)), Bounds)).ToArray();
			// (200, 150) is the middle of Bounds, so a wedge centered elsewhere was pulled out;
			// alternating breaks move rows 0 and 2.
			Assert.Equal(new[] { true, false, true }, wedges.Select(w => w.Center.x != 200 || w.Center.y != 150));

			core = Pie(out chart, out pie);
			// Only index 1 is listed, so only the middle slice moves.
			pie.GetOnlyExplicitlyBrokenSlices().Add(1);
			wedges = Of<Wedge3D>(core.FillSceneGraph(Series(Row(50, 100, 50)), Bounds)).ToArray();
			Assert.Equal(new[] { false, true, false }, wedges.Select(w => w.Center.x != 200 || w.Center.y != 150));
		}

		[Fact]
		public void MinMaxFilterHidesWedgesButKeepsTheirAngles()
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			ChartCore core = Pie(out chart, out pie);
			DataAppearance data = (DataAppearance)chart.GetChartAppearance(ChartAppearanceTypes.Data);
			data.UseMinMax = true;
			data.MinValue = 60;
			data.MaxValue = 200;
			// Both 50s fall below MinValue and are not drawn. The remaining wedge still spans 90
			// to 270 degrees because the total still counts all three values, and the slice count
			// stays 3.
			SceneGraph scene = core.FillSceneGraph(Series(Row(50, 100, 50)), Bounds);

			Assert.Equal("1:90-270", Describe(Of<Wedge3D>(scene).Single()));
			Assert.Equal(3, ((Pie3DLayer)core.Layer).GetSliceCount());
		}

		[Fact]
		public void ZeroTotalGivesOnlyAZeroLabel()
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			// A total of 0 yields no wedge at all, only a single "0.0" label.
			SceneGraph scene = Pie(out chart, out pie).FillSceneGraph(Series(Row(0, 0)), Bounds);

			Assert.Empty(Of<Wedge3D>(scene));
			Assert.Equal("0.0", Of<Text3D>(scene).Single().Text);
		}

		[Fact]
		public void FilteredDataWithoutTheColumnFallsBackToTheFirst()
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			ChartCore core = Pie(out chart, out pie);
			// FilteredData maps every column to -1, so column 2 is reported missing; the pie
			// resets ColumnIndex to 0 and reads 30 and 10 from that column.
			pie.SetDataColumnIndex(2);
			FilteredData data = new FilteredData();
			data.AddRange(Series(Row(30, 10)));
			Wedge3D[] wedges = Of<Wedge3D>(core.FillSceneGraph(data, Bounds)).ToArray();

			Assert.Equal(0, pie.ColumnIndex);
			Assert.Equal(new object[] { 30.0, 10.0 }, wedges.Select(w => w.Value));
			Assert.All(wedges, w => Assert.Equal(0, w.Column));
		}

		[Fact]
		public void RadianToDegreeStaysWithinZeroTo360()
		{
			UltraWebChart chart;
			PieChartAppearance pie;
			Pie3DLayer layer = (Pie3DLayer)Pie(out chart, out pie).Layer;
			// Results wrap into range: -π/2 gives 270, 5π gives 180, and 2π stays 360 rather than
			// becoming 0.
			Assert.Equal(270, layer.RadianToDegree(-Math.PI / 2), 6);
			Assert.Equal(180, layer.RadianToDegree(5 * Math.PI), 6);
			Assert.Equal(360, layer.RadianToDegree(2 * Math.PI), 6);
		}
	}
}
