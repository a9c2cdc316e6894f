/*
 * Tests of the chart core as a whole. They check that data a layer rejects yields only that
 * layer's message, that null data still draws wedges, that a pie appearance set on the control
 * reaches every wedge, and that the license attribute on UltraWebChart returns one shared product
 * list.
 */
using System;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebChart;
using Xunit;
using static Chart3D.Tests.TestData;

namespace Chart3D.Tests
{
	public class ChartCoreTests
	{
		[Fact]
		public void InvalidDataGivesTheLayersMessageInstead()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.HeatMapChart3D, out chart);
			// The heat map layer rejects a single row, so the scene holds no IFGOFF cells and
			// exactly one Text3D.
			SceneGraph scene = core.FillSceneGraph(Series(Row(1, 2, 3)), Bounds);

			Assert.Empty(Of<IFGOFF>(scene));
			Text3D message = Of<Text3D>(scene).Single();
			Assert.Equal(core.Layer.GetDataInvalidMessage(), message.Text);
			Assert.Contains("heat map", message.Text);
		}

		[Fact]
		public void NoDataDrawsTheDemoData()
		{
			UltraWebChart chart;
			// The data passed is null, yet the pie still produces wedges.
			SceneGraph scene = Core(ChartType.PieChart3D, out chart).FillSceneGraph(null, Bounds);
			Assert.NotEmpty(Of<Wedge3D>(scene));
		}

		[Fact]
		public void ControlAppearanceReachesTheWedges()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.PieChart3D, out chart);
			((PieChartAppearance)chart.GetChartAppearance(ChartAppearanceTypes.Pie)).PieThickness = 42;
			// The thickness is set on the control's pie appearance after the core exists, and
			// every wedge then has thickness 42.
			Assert.All(Of<Wedge3D>(core.FillSceneGraph(Series(Row(1, 2)), Bounds)), w => Assert.Equal(42, w.Thickness));
		}

		[Fact]
		public void LicenceAttributeGivesOneSharedProductList()
		{
			// The attribute is read twice, and both reads must return the same product array with
			// exactly one entry.
			UltraLicenseAttributeBase first = (UltraLicenseAttributeBase)typeof(UltraWebChart).GetCustomAttributes(typeof(UltraLicenseAttributeBase), false).Single();
			UltraLicenseAttributeBase second = (UltraLicenseAttributeBase)typeof(UltraWebChart).GetCustomAttributes(typeof(UltraLicenseAttributeBase), false).Single();

			Assert.Single(first.LicensedWithProducts);
			Assert.Same(first.LicensedWithProducts, second.LicensedWithProducts);
		}
	}
}
