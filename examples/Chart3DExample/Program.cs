/*
 * Builds three numeric series of four points each, then for each of four 3D chart types has a
 * ChartCore fill a scene in a 400 by 300 rectangle and prints the primitive count and a one-line
 * description of every primitive. Describe starts from the primitive's Value and paint fill, then
 * overrides them for texts, epochs, wedges and indexed face sets.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.WebUI.UltraWebChart;

namespace Chart3DExample
{
	/// <summary>
	/// Builds the scene of each 3D chart type from three series of four values, drawn by the web
	/// chart control, and prints every primitive of it.
	/// </summary>
	class Program
	{
		static void Main()
		{
			SeriesCollection data = new SeriesCollection();
			double[][] rows = new double[][] {
				new double[] { 20, 35, 30, 45 },
				new double[] { 10, 25, 40, 30 },
				new double[] { 5, 15, 20, 50 }
			};
			for (int row = 0; row < rows.Length; row++)
			{
				NumericSeries series = new NumericSeries();
				series.Label = "Series " + row;
				for (int column = 0; column < rows[row].Length; column++)
					series.Points.Add(new NumericDataPoint(rows[row][column], "Point " + column, false));
				data.Add(series);
			}

			foreach (ChartType chartType in new ChartType[] { ChartType.AreaChart3D, ChartType.LineChart3D, ChartType.HeatMapChart3D, ChartType.PieChart3D })
			{
				// For PieChart3D the constructor returns before adding the X, Y and Z axes, so
				// FillSceneGraph draws no axes for that chart.
				ChartCore core = new ChartCore(new UltraWebChart(), chartType);
				// Passing null instead of data would make FillSceneGraph draw ChartDemoData in
				// place of these series.
				SceneGraph scene = core.FillSceneGraph(data, new Rectangle(0, 0, 400, 300));
				Console.WriteLine("{0}: {1} primitives", chartType, scene.Count);
				foreach (Primitive primitive in scene)
					Console.WriteLine("  " + Describe(primitive));
			}
		}

		/// <summary>
		/// Kind, row, column, value (a text's own text), colour and vertex count of a primitive.
		/// </summary>
		static string Describe(Primitive primitive)
		{
			object value = primitive.Value;
			Color color = primitive.PE.Fill;
			int vertices = 0;
			if (primitive is Text3D)
				value = "\"" + ((Text3D)primitive).Text + "\"";
			else if (primitive is Epoch)
				value = ((Epoch)primitive).Type;
			else if (primitive is Wedge3D)
				value = String.Format("{0} from {1:0.##} to {2:0.##} degrees, {3:0.##}%", value, ((Wedge3D)primitive).StartAngle, ((Wedge3D)primitive).EndAngle, ((Wedge3D)primitive).Percent);
			if (primitive is IFGOFF)
			{
				// A face set keeps its colours on its faces, so the first face's fill stands for
				// the whole primitive.
				color = ((IFGOFF)primitive).face[0].fillColor;
				vertices = ((IFGOFF)primitive).nverts;
			}
			// Array values are joined with spaces, so { 1, "a" } prints as 1 a.
			if (value is object[])
				value = String.Join(" ", Array.ConvertAll((object[])value, Convert.ToString));

			// An empty colour prints as "-", any other as eight hex ARGB digits, so opaque white
			// gives #FFFFFFFF.
			return String.Format("{0} row={1} column={2} value={3} color={4} vertices={5}",
				primitive.GetType().Name, primitive.Row, primitive.Column, value,
				color.IsEmpty ? "-" : String.Format("#{0:X8}", color.ToArgb()), vertices);
		}
	}
}
