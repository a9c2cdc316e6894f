/*
 * Tests of NumericAxis3D, alone and inside a chart core. They cover how it maps values onto its
 * span, how its window follows a change of range, log mapping and its inverse, interval clamping,
 * and the labels, tick spheres and lines it adds to the scene. NewAxis builds a Z axis on a line
 * chart core and sets the data and map ranges directly. Tests that go through a core set a Path on
 * the axis so they can pick its primitives out of the scene.
 */
using System;
using System.Linq;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Shapes;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.UltraWebChart;
using Xunit;
using static Chart3D.Tests.TestData;

namespace Chart3D.Tests
{
	public class NumericAxis3DTests
	{
		static NumericAxis3D NewAxis(double min, double max, double mapMin, double mapMax)
		{
			UltraWebChart chart = new UltraWebChart();
			NumericAxis3D axis = new NumericAxis3D(chart, new ChartCore(chart, ChartType.LineChart3D), AxisNumber.Z_Axis);
			axis.Minimum = min;
			axis.Maximum = max;
			axis.MapMinimum = mapMin;
			axis.MapMaximum = mapMax;
			return axis;
		}

		[Fact]
		public void NewAxisMapsOverItsWholeRange()
		{
			NumericAxis3D axis = NewAxis(0, 100, 0, 200);
			// 25 in the range 0 to 100 maps to 50 in the span 0 to 200.
			Assert.Equal(50, axis.Map(25), 6);
			// 150 lies beyond the maximum of 100, so it is not visible.
			Assert.False(axis.ItemVisible(150));
		}

		[Fact]
		public void ChartCoreDrawsAxisLabelsTicksAndSpans()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.LineChart3D, out chart);
			((NumericAxis3D)core.Layer.Grid["Z"]).Path = "Z";
			SceneGraph scene = core.FillSceneGraph(Series(Row(0, 100), Row(50, 20)), Bounds);

			var z = scene.Where(p => p.Path == "Z").ToList();
			// Data from 0 to 100 give 11 labels, one every 10, with 0 reading "00".
			Assert.Equal(new[] { "00", "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" }, z.OfType<Text3D>().Select(t => t.Text));
			// There is one tick sphere per label.
			Assert.Equal(11, z.OfType<Sphere>().Count());
			// The axis line and a grid span per tick.
			Assert.Equal(12, z.OfType<Line3D>().Count());
		}

		[Fact]
		public void CustomRangeWiderThanTheDataSpansTheWholeAxis()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.LineChart3D, out chart);
			NumericAxis3D rows = (NumericAxis3D)core.Layer.Grid["Y"];
			rows.Path = "Y";
			rows.RangeType = AxisRangeType.Custom;
			rows.RangeMin = -2;
			rows.RangeMax = 4;
			// The custom row range of -2 to 4 is wider than the two data rows.
			SceneGraph scene = core.FillSceneGraph(Series(Row(1, 2), Row(3, 4)), Bounds);

			float end = scene.OfType<Line3D>().First(p => p.Path == "Y").End.z;
			var labels = scene.OfType<Text3D>().Where(p => p.Path == "Y").ToList();
			// The last label reads "03.6", and every label's z lies between 0 and the end of the
			// axis line.
			Assert.Equal("03.6", labels.Last().Text);
			Assert.All(labels, t => Assert.InRange(t.Position.z, 0, end));
			var ticks = scene.OfType<Sphere>().Where(p => p.Path == "Y").ToList();
			// All 11 ticks fall on the axis line, the first at z 0 and the last at its end.
			Assert.Equal(11, ticks.Count);
			Assert.Equal(0, ticks.First().Center.z, 3);
			Assert.Equal(end, ticks.Last().Center.z, 3);
		}

		/// <summary>
		/// An axis that names its first values, as a caller's axis may.
		/// </summary>
		class NamedAxis : NumericAxis3D
		{
			public NamedAxis(UltraWebChart chart, ChartCore core) : base(chart, core, AxisNumber.Z_Axis)
			{
				// Names the values 0, 1 and 2.
				labelArray = new[] { "none", "one", "two" };
			}
		}

		[Fact]
		public void LabelArrayIsLeftForValuesBelowZero()
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.LineChart3D, out chart);
			core.Layer.Grid["Z"] = new NamedAxis(chart, core) { Path = "Z" };
			SceneGraph scene = core.FillSceneGraph(Series(Row(-5, 5), Row(0, 1)), Bounds);

			// Even with data below zero, the axis still draws all 11 labels.
			Assert.Equal(11, scene.OfType<Text3D>().Count(p => p.Path == "Z"));
		}

		[Fact]
		public void LinearMapWorksThroughTheWindowAndTheWindowKeepsItsPlace()
		{
			NumericAxis3D axis = NewAxis(0, 100, 0, 200);
			axis.WindowMaximum = 60;
			axis.WindowMinimum = 40;
			// The window 40 to 60 fills the whole span, so 50 maps to 100 and back again, and 30
			// falls outside the window.
			Assert.Equal(100, axis.Map(50), 6);
			Assert.Equal(50, (double)axis.MapInverse(100), 6);
			Assert.False(axis.ItemVisible(30));

			axis.Maximum = 200;
			// With the maximum doubled to 200, the window keeps its relative place and becomes 80
			// to 120.
			Assert.Equal(80, (double)axis.WindowMinimum, 6);
			Assert.Equal(120, (double)axis.WindowMaximum, 6);

			// A window over the whole range follows the range.
			axis.WindowMinimum = 0;
			axis.WindowMaximum = 200;
			axis.Maximum = 400;
			Assert.Equal(0, (double)axis.WindowMinimum, 6);
			Assert.Equal(400, (double)axis.WindowMaximum, 6);
		}

		[Fact]
		public void LogMapInverseGivesBackTheValue()
		{
			NumericAxis3D axis = NewAxis(1, 1000, 0, 300);
			axis.RulerType = NumericAxisType.Logarithmic;
			// From 1 to 1000 there are three decades over 300 units, and 100 is two decades up, so
			// it maps to 200.
			Assert.Equal(200, axis.Map(100), 6);
			Assert.Equal(100, (double)axis.MapInverse(axis.Map(100)), 6);
		}

		[Fact]
		public void WindowIntervalIsClampedToTheWindow()
		{
			NumericAxis3D axis = NewAxis(0, 100, 0, 200);
			axis.WindowMaximum = 60;
			axis.WindowMinimum = 40;
			axis.WindowInterval = 50;
			// An interval of 50 is cut to the window's width of 20.
			Assert.Equal(20, (double)axis.WindowInterval, 6);
			axis.IntervalFit(200, 10);
			// IntervalFit(200, 10) then sets the interval over the 20-wide window to 5.
			Assert.Equal(5, (double)axis.WindowInterval, 6);
		}

		[Theory]
		[InlineData(10, "00", "100")]
		[InlineData(-10, "-100", "00")]
		public void CompleteStackLabelsPercentages(double value, string first, string last)
		{
			UltraWebChart chart;
			ChartCore core = Core(ChartType.LineChart3D, out chart);
			NumericAxis3D z = (NumericAxis3D)core.Layer.Grid["Z"];
			z.Path = "Z";
			// Complete stacking is set on the axis and stacking on the layer, before the scene is
			// filled.
			z.stackStyle = StackStyle.Complete;
			core.Layer.Stacked = true;
			SceneGraph scene = core.FillSceneGraph(Series(Row(value, 30), Row(20, 5)), Bounds);

			var labels = scene.OfType<Text3D>().Where(p => p.Path == "Z").Select(t => t.Text).ToList();
			// A positive first value gives labels from 0 to 100, and a negative one from -100 to
			// 0.
			Assert.Equal(first, labels.First());
			Assert.Equal(last, labels.Last());
			// Every tick sphere on this axis has radius 3.
			Assert.All(scene.OfType<Sphere>().Where(p => p.Path == "Z"), s => Assert.Equal(3, s.Radius));
		}
	}
}
