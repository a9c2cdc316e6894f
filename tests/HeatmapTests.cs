/*
 * Tests of the heat map layer through Cells. Cells builds a core, sets the heat map appearance's
 * render quality and null handling, fills the scene from the given rows and returns every IFGOFF
 * cell. The tests check cell counts, the corner values a cell reports, subdivision at high
 * quality, the colour range, and how DontPlot treats a missing corner.
 */
using System;
using System.Drawing;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.UltraWebChart;
using Xunit;
using static Chart3D.Tests.TestData;

namespace Chart3D.Tests
{
	public class HeatmapTests
	{
		static readonly double?[][] grid = { Row(1, 2, 3, 4), Row(5, 6, 7, 8), Row(9, 10, 11, 12) };

		static IFGOFF[] Cells(RenderQuality quality, NullHandling nullHandling, params double?[][] rows)
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.HeatMapChart3D, out chart);
			HeatMapChartAppearance appearance = (HeatMapChartAppearance)chart.GetChartAppearance(ChartAppearanceTypes.HeatMap);
			appearance.RenderQuality = quality;
			appearance.NullHandling = nullHandling;
			return Of<IFGOFF>(core.FillSceneGraph(Series(rows), Bounds)).ToArray();
		}

		[Fact]
		public void HeatmapGivesACellPerFourNeighbouringValues()
		{
			IFGOFF[] cells = Cells(RenderQuality.Low, NullHandling.Zero, grid);

			// Three rows of four values give 2 by 3, or 6, cells.
			Assert.Equal(6, cells.Length);
			IFGOFF first = cells.Single(c => c.Row == 0 && c.Column == 0);
			// Cell 0,0 lists its corners as 2, 6, 1, 5: column 1 before column 0, and row 0 before
			// row 1 within each column.
			Assert.Equal(new object[] { 2.0, 6.0, 1.0, 5.0 }, (object[])first.Value);
			Assert.Equal(2, first.nfaces);
		}

		[Fact]
		public void HighQualitySubdividesTheGridAtMidpoints()
		{
			IFGOFF[] low = Cells(RenderQuality.Low, NullHandling.Zero, grid);
			IFGOFF[] high = Cells(RenderQuality.High, NullHandling.Zero, grid);

			// 3x4 points become 5x7, so 4x6 cells.
			Assert.Equal(24, high.Length);
			// The second fine cell's first vertex lies at the x, y and z midpoint of the first raw
			// cell's vertices 0 and 1.
			for (int k = 0; k < 3; k++)
				Assert.Equal((low[0].vert[k] + low[0].vert[3 + k]) / 2, high[1].vert[k], 3);

			// Each fine cell reports the raw cell it lies in, with that cell's series and point.
			foreach (IFGOFF cell in high)
			{
				// Fine cells keep the Row and Column of their raw cell, so exactly one low-quality
				// cell matches each of them.
				IFGOFF raw = low.Single(c => c.Row == cell.Row && c.Column == cell.Column);
				Assert.Equal((object[])raw.Value, (object[])cell.Value);
				Assert.Equal(((NumericSeries)raw.Series).Label, ((NumericSeries)cell.Series).Label);
				Assert.Equal(((NumericDataPoint)raw.DataPoint).Label, ((NumericDataPoint)cell.DataPoint).Label);
			}
		}

		[Theory]
		[InlineData(0, 100, "Orange")]
		[InlineData(100, 0, "SteelBlue")]
		public void CellColourRunsFromTheFirstToTheLastColour(double left, double right, string colour)
		{
			// Two rows of two values make one cell. With 0 on the left it is Orange, and with 100
			// on the left it is SteelBlue.
			IFGOFF cell = Cells(RenderQuality.Low, NullHandling.Zero, Row(left, right), Row(50, 50)).Single();
			Assert.Equal(Color.FromName(colour).ToArgb(), cell.face[0].fillColor.ToArgb());
		}

		[Theory]
		[InlineData(NullHandling.Zero, 2)]
		[InlineData(NullHandling.DontPlot, 1)]
		public void DontPlotSkipsACellWithoutAValue(NullHandling nullHandling, int count)
		{
			// The second row has a third value that the first row lacks, so the cell at column 1
			// misses a corner. Zero keeps both cells, while DontPlot drops that one.
			Assert.Equal(count, Cells(RenderQuality.Low, nullHandling, Row(1, 2), Row(3, 4, 5)).Length);
		}
	}
}
