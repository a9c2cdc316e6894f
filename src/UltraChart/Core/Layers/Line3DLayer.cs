/*
 * Draws a 3D line chart as a band of boxes for each data row. Each box spans one column step along
 * x and one row step in depth, and its height runs from the row's value at one column to the value
 * at the next. FillSceneGraphOld maps columns, rows and values onto the grid's X, Y and Z axes. It
 * resolves DBNull values according to NullHandling, fits boxes to the axis windows and passes each
 * segment to DrawTopHorzPlain, which builds the primitive. The end value of one segment becomes
 * the start value of the next.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Core.Layers
{
	public class Line3DLayer : ChartLayer3D
	{
		public Line3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base( component, core )
		{
		}
		#region GetAppearance
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance( ChartAppearanceTypes.Line );
		}
		#endregion

		#region GetDataInvalidMessage
		public override string GetDataInvalidMessage()
		{
			return SR.GetString( "SR_1005" );
		}
		#endregion

		public override void FillSceneGraph(SceneGraph scene)
		{
			FillSceneGraphOld( scene );
		}

		public void FillSceneGraphOld(SceneGraph scene)
		{
			base.FillSceneGraph(scene); 

			LineChartAppearance appearance = (LineChartAppearance)this.GetAppearance();
			// Stored on the base layer and read back below as this.NullHandling.
			base.NullHandling = appearance.NullHandling;

			double dataMin = this.data.GetDataMin();
			double dataMax = this.data.GetDataMax();

			int rowCount = this.data.GetRowCount();
			int colCount = this.data.GetColumnCount();
			// With more than one column, one fewer segment than columns is drawn per row. A single
			// column draws one flat segment.
			int columnsWithoutSegment = 0;

			if(this.data.GetColumnCount() > 1)
			{
				columnsWithoutSegment++;
			}

			IAdvanceAxis xAxis = (IAdvanceAxis)this.Grid["X"];
			IAdvanceAxis yAxis = (IAdvanceAxis)this.Grid["Y"];
			IAdvanceAxis zAxis = (IAdvanceAxis)this.Grid["Z"];
			xAxis.MapMinimum = 0; xAxis.MapMaximum = this.volume.x;
			yAxis.MapMinimum = 0; yAxis.MapMaximum = this.volume.y;
			zAxis.MapMinimum = 0; zAxis.MapMaximum = this.volume.z;
			xAxis.Minimum = 0; xAxis.Maximum = this.data.GetColumnCount() - 1;
			// The y axis runs to the row count rather than count minus one, so row j spans depth j
			// to j+1.
			yAxis.Minimum = 0; yAxis.Maximum = this.data.GetRowCount(); 
			// The z axis keeps the limits it already has. Values are clamped to them below.
			zAxis.Minimum = zAxis.Minimum; zAxis.Maximum = zAxis.Maximum;
			Vector3D v3Min = new Vector3D();
			Vector3D v3Max = new Vector3D();
			// Window bounds in 3D space. Columns are on x, rows on z and values on y, which is why
			// the y and z axes swap here.
			v3Min.x = (float)Math.Round(xAxis.Map(xAxis.WindowMinimum));
			v3Min.z = (float)Math.Round(yAxis.Map(yAxis.WindowMinimum));

			//Y max and Y min are flipped in 3D world.
			v3Min.y = (float)Math.Round(zAxis.Map(zAxis.WindowMinimum));
			v3Max.x = (float)Math.Round(xAxis.Map(xAxis.WindowMaximum));
			v3Max.z = (float)Math.Round(yAxis.Map(yAxis.WindowMaximum));
			v3Max.y = (float)Math.Round(zAxis.Map(zAxis.WindowMaximum));

			float tempData = 0;
			float zMin = Convert.ToSingle(zAxis.Minimum);
			float zMax = Convert.ToSingle(zAxis.Maximum);
			object oData = null;

			SeriesCollection seriesCollection = data as SeriesCollection;
			for (int j=0; j<rowCount; j++)
			{
				Color wallColor = this.ChartColorModel.getFillColor(j, 0, 0);
				ISeries series = null;

				if ( seriesCollection != null && seriesCollection.Count > j )
				{
					series = seriesCollection[j];
				}

				// A DBNull first value under any NullHandling other than Zero is replaced by half
				// of column 1's value.
				oData = this.data.GetObjectValue(j, 0);
				// The value is used when it is not DBNull, or when NullHandling is Zero.
				// Otherwise half of the next column's value is used.
				if(oData != DBNull.Value ||
					(oData == DBNull.Value && this.NullHandling == NullHandling.Zero))
				{
					tempData = (float)this.data.GetValue(j, 0);
				}
				else
				{
					tempData = (float)this.data.GetValue(j, 1)/2;
				}

				for (int i=0; i<colCount - columnsWithoutSegment; i++)
				{
					// The segment starts at column i, whose item oData still holds.
					IDataPoint dataPoint = oData as IDataPoint;
					// The start is the previous segment's end value, or the first column's value,
					// clamped to the z axis limits.
					float startValue = Math.Min(Math.Max(tempData, zMin), zMax);
					Vector3D v3_1 = new Vector3D();
					Vector3D v3_2 = new Vector3D();

					// With one column, the x axis maximum becomes 1 so the segment covers the full
					// width, and both ends sit at the same height.
					if(colCount == 1)
					{
						xAxis.Maximum = 1;
						v3_1.x = (float)Math.Round(xAxis.Map(i));
						v3_1.z = (float)Math.Round(yAxis.Map(j));
						v3_1.y = (float)Math.Round(zAxis.Map(startValue));

						v3_2.x = (float)Math.Round(xAxis.Map(i + 1));
						v3_2.z = (float)Math.Round(yAxis.Map(j + 1));
						v3_2.y = (float)Math.Round(zAxis.Map(startValue));

					}
					else
					{
						oData = this.data.GetObjectValue(j, i + 1);
						// Resolves the end value. For values 4, DBNull, 8, segment 0 ends at
						// (4+8)/2 = 6 and segment 1 then runs from 6 to 8. A DBNull in the last
						// column ends at half the start value.
						if(oData != DBNull.Value ||
							(oData == DBNull.Value && this.NullHandling == NullHandling.Zero))
						{
							tempData = (float)this.data.GetValue(j, i + 1);
						}
						else
						{
							if(colCount - 2 == i)
							{
								tempData = startValue / 2;
							}
							else
							{
								tempData = (startValue + (float)this.data.GetValue(j, i + 2)) / 2;
							}
						}
						
						tempData = Math.Min(Math.Max(tempData, zMin), zMax);

						v3_1.x = (float)Math.Round(xAxis.Map(i));
						v3_1.z = (float)Math.Round(yAxis.Map(j));
						v3_1.y = (float)Math.Round(zAxis.Map(startValue));
					
						v3_2.x = (float)Math.Round(xAxis.Map(i + 1));
						v3_2.z = (float)Math.Round(yAxis.Map(j + 1));
						v3_2.y = (float)Math.Round(zAxis.Map(tempData));
					}

					// The outline color is looked up by row, column and start value. The fill is
					// the row's color from the first column.
					Color outlineColor = this.colorModel.getOutlineColor(j, i, startValue);

					// When the segment's depth lies within the y axis window it is drawn
					// unchanged. Otherwise, start coordinates below the window minimum are raised
					// to it and end coordinates above the maximum are lowered to it. The segment
					// is then drawn only if some depth remains.
					if(v3_1.z >= v3Min.z && v3_2.z <= v3Max.z)
					{
						// A single column passes a column count of 2, so its one segment counts as
						// both first and last and gets outlined end caps.
						DrawTopHorzPlain(dataMin, dataMax, rowCount, colCount == 1 ? 2 : colCount, startValue, tempData, j, i, 0.6f, scene, wallColor, outlineColor, v3_1, v3_2, dataPoint, series );
					}
					else
					{
						v3_1.x = v3_1.x < v3Min.x ? v3Min.x : v3_1.x;
						v3_1.z = v3_1.z < v3Min.z ? v3Min.z : v3_1.z;
						v3_1.y = v3_1.y < v3Min.y ? v3Min.y : v3_1.y;
						v3_2.x = v3_2.x > v3Max.x ? v3Max.x : v3_2.x;
						v3_2.z = v3_2.z > v3Max.z ? v3Max.z : v3_2.z;
						v3_2.y = v3_2.y > v3Max.y ? v3Max.y : v3_2.y;
						if(v3_1.z != v3_2.z)
						{
							DrawTopHorzPlain(dataMin, dataMax, rowCount, colCount == 1 ? 2 : colCount, startValue, tempData, j, i, 0.6f, scene, wallColor, outlineColor, v3_1, v3_2, dataPoint, series );
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as the full overload, with no data point and no series attached.
		/// </summary>
		private void DrawTopHorzPlain(double dataMin, double dataMax, int rowCount, int columnCount, float val, float valnext, int row, int column, float gap, SceneGraph scene, Color fillColor, Color outlineColor, Vector3D p1, Vector3D p2)
		{
			DrawTopHorzPlain(dataMin, dataMax, rowCount, columnCount, val, valnext, row, column, gap, scene, fillColor, outlineColor, p1, p2, null, null );
		}
		
		/// <summary>
		/// Builds a box 5 units tall that runs from p1 to p2. The bottom four vertices are followed
		/// by copies raised in y. The end caps get outlines only on the first and last segment, so
		/// that joined segments show no seam.
		/// </summary>
		private void DrawTopHorzPlain(double dataMin, double dataMax, int rowCount, int columnCount, float val, float valnext, int row, int column, float gap, SceneGraph scene, Color fillColor, Color outlineColor, Vector3D p1, Vector3D p2, IDataPoint dataPoint, ISeries series )
		{
			IFGOFF lmap = new IFGOFF();
			lmap.DataPoint = dataPoint;
			lmap.Series = series;
			int nverts=8, nfaces=6;

			lmap.nverts = nverts; lmap.nfaces = nfaces;
			lmap.face = new Face[nfaces];

			//bottom1234
			lmap.vert = new float[nverts * 3];
			// Bottom vertices 0 and 1 sit at p1's x and height, and 2 and 3 at p2's. Vertices 0
			// and 3 take p2's depth, while 1 and 2 take p1's.
			lmap.vert[0] = p1.x; lmap.vert[1] = p1.y; lmap.vert[2] = p2.z;
			lmap.vert[3] = p1.x; lmap.vert[4] = p1.y; lmap.vert[5] = p1.z;
			lmap.vert[6] = p2.x; lmap.vert[7] = p2.y; lmap.vert[8] = p1.z;
			lmap.vert[9] = p2.x; lmap.vert[10] = p2.y; lmap.vert[11] = p2.z;

			// Vertices 4 to 7 copy 0 to 3. Only the y components, at offsets 1, 4, 7 and 10, are
			// raised by 5.
			for (int i=0; i<12; i++) 
			{
				lmap.vert[12 + i] = lmap.vert[i];
				switch(i)
				{
					case 1:
					case 4:
					case 7:
					case 10:
						lmap.vert[12 + i] = lmap.vert[i] + 5;
						break;
				}
			}

			// Faces 0 and 1 are bottom and top, and faces 2 and 3 are the sides at p1's depth and
			// at p2's depth.
			lmap.face[0] = new Face(new int[]{ 0,1,2,3 }
									,fillColor,outlineColor);
									
			lmap.face[1] = new Face(new int[]{ 7,6,5,4 }
									,fillColor,outlineColor);

			lmap.face[2] = new Face(new int[]{ 5,6,2,1 }
									,fillColor,outlineColor);

			lmap.face[3] = new Face(new int[]{ 3,7,4,0 }
									,fillColor,outlineColor);

			// Faces 4 and 5 are the end caps at p2's x and p1's x. With five columns there are
			// segments 0 to 3, and only segments 1 and 2 get transparent cap outlines.
			if(column != 0 && column != columnCount - 2)
			{
				lmap.face[4] = new Face(new int[]{ 2,6,7,3 }
									,fillColor,System.Drawing.Color.Transparent);

				lmap.face[5] = new Face(new int[]{ 4,5,1,0 }
									,fillColor,System.Drawing.Color.Transparent);
			}
			else
			{
				lmap.face[4] = new Face(new int[]{ 2,6,7,3 }
										,fillColor,outlineColor);

				lmap.face[5] = new Face(new int[]{ 4,5,1,0 }
										,fillColor,outlineColor);
			}

			lmap.Column = column;
			lmap.Row = row;
			// The value stored for hit testing and tooltips is the segment's start value.
			lmap.Value = val;

			lmap.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			lmap.Path = this.Path;
			lmap.Chart = ChartType.LineChart3D;
			lmap.Layer = this;
			scene.Add(lmap);
		}
	}
}
