/*
 * Builds a 3D heat-map surface from a grid of values. Each value becomes a vertex: its column maps
 * to x, its value to height (y) and its row to depth (z). Each vertex is colored along a gradient
 * between two fill colors from the color model. FillSceneGraphOld builds the point and color
 * grids. It then either draws one two-sided quad per source cell, or first has split refine the
 * grid by averaging and draws one quad per refined cell. Each quad carries its series, data point,
 * cell position and the four source values at its corners, for hit testing and tooltips.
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
	public class Heatmap3DLayer : ChartLayer3D
	{
		public Heatmap3DLayer( Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core ) : base( component, core )
		{
		}
		#region GetAppearance
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance( ChartAppearanceTypes.HeatMap );
		}
		#endregion
		public override string GetDataInvalidMessage()
		{
			return SR.GetString( "SR_1004" );
		}
		/// <summary>
		/// Returns the values at (row, col), (row+1, col), (row, col-1) and (row+1, col-1). A
		/// negative index is raised to 0, and an index greater than the row or column count becomes
		/// that count minus one.
		/// </summary>
		object[] getAllFourPointValues(int row, int col)
		{
			object[] returnObject = new object[4];
			// The neighbor indices come from the arguments before they are adjusted. So row = -1
			// gives tempRowPlus1 = 0 while row itself also becomes 0.
			int tempRowPlus1 = row + 1;
			int tempColMinus1 = col - 1;

			if ( row < 0 )
			{
				row = 0;
			}

			if ( row > this.data.GetRowCount() )
			{
				row = this.data.GetRowCount() - 1;
			}

			if ( tempRowPlus1 > this.data.GetRowCount() )
			{
				tempRowPlus1 = this.data.GetRowCount() - 1;
			}

			if ( col < 0 )
			{
				col = 0;
			}

			if ( tempColMinus1 < 0 )
			{
				tempColMinus1 = 0;
			}

			if ( col > this.data.GetColumnCount() )
			{
				col = this.data.GetColumnCount() - 1;
			}

			if ( tempColMinus1 > this.data.GetColumnCount() )
			{
				tempColMinus1 = this.data.GetColumnCount() - 1;
			}

			// Quads from both drawing methods store this array in their Value.
			returnObject[0] = this.data.GetValue( row, col );
			returnObject[1] = this.data.GetValue( tempRowPlus1, col );
			returnObject[2] = this.data.GetValue( row, tempColMinus1 );
			returnObject[3] = this.data.GetValue( tempRowPlus1, tempColMinus1 );
			return returnObject;
		}
		
		public override void FillSceneGraph(SceneGraph scene)
		{
			FillSceneGraphOld(scene);
		}
		
		#region Color Scaling Methods
		/// <summary>
		/// Interpolates from startColor toward endColor by where val lies between the data minimum
		/// and maximum, using the color model's alpha.
		/// </summary>
		protected Color GetAltitudeColor(Color startColor, Color endColor, double val)
		{
			if ( startColor.Equals(endColor) )
			{
				return Color.FromArgb(this.ChartColorModel.GetAlpha(), startColor);
			}
			else
			{
				int redDiff = endColor.R - startColor.R;
				int greenDiff = endColor.G - startColor.G;
				int blueDiff = endColor.B - startColor.B;
				// The step count is the floored Euclidean distance between the two colors in RGB
				// space. For (0,0,0) to (100,100,0) it is floor(141.4) = 141.
				int magnitudeDiff = (int)Math.Floor(Math.Sqrt(redDiff * redDiff + greenDiff * greenDiff + blueDiff * blueDiff));
				
				// This gives 0 at the data minimum and 1 at the data maximum. When the maximum
				// equals the minimum every value is at the minimum.
				double dataMin = this.data.GetDataMin();
				double dataRange = this.data.GetDataMax() - dataMin;
				double valDiff = dataRange == 0 ? 0 : (val - dataMin) / dataRange;
				
				// Continuing that example at the midpoint: valDiff 0.5 gives scaledDiff 70. Red is
				// 70*100/141 = 49 by integer division, and so is green. Each channel is then kept
				// within 0..255.
				int scaledDiff = (int)(magnitudeDiff * valDiff);
				int red = Math.Min(Math.Max(startColor.R + scaledDiff * redDiff / magnitudeDiff, 0), 255);
				int green = Math.Min(Math.Max(startColor.G + scaledDiff * greenDiff / magnitudeDiff, 0), 255);
				int blue = Math.Min(Math.Max(startColor.B + scaledDiff * blueDiff / magnitudeDiff, 0), 255);
				
				return Color.FromArgb(this.ChartColorModel.GetAlpha(), red, green, blue);
			}
		}

		/// <summary>
		/// Averages the RGB channels with integer division and keeps color1's alpha. (255,0,0) and
		/// (0,0,255) give (127,0,127).
		/// </summary>
		protected Color ScaleColor(Color color1, Color color2)
		{
			//Transparency
			return Color.FromArgb(color1.A, (color1.R + color2.R) / 2, (color1.G + color2.G) / 2, (color1.B + color2.B) / 2);
		}
		#endregion

		public void FillSceneGraphOld(SceneGraph scene)
		{
			// The base scene content is added before this layer's own graphics context and quads.
			base.FillSceneGraph(scene);
			
			HeatMapChartAppearance appearance = (HeatMapChartAppearance)GetAppearance();
			
			NullHandling nullHandler = appearance.NullHandling;
			// This context turns smoothing off, and the epoch turns face culling off. Both are
			// added to the scene ahead of the quads so that they apply to them. A second context
			// is added at the end.
			GraphicsContext gc = new GraphicsContext();
			Epoch epoch1 = Epoch.GetTypeOf(EpochType.FaceCullingOff);
			gc.SetRenderingMode(System.Drawing.Drawing2D.SmoothingMode.None);
			epoch1.Path = gc.Path = this.Path;
			scene.Add(gc); scene.Add(epoch1);

			double dataMin = this.data.GetDataMin();
			double dataMax = this.data.GetDataMax();
			float tempData;
			
			int rowCount = this.data.GetRowCount();
			int colCount = this.data.GetColumnCount();
			
			// Columns map across volume.x, rows across volume.y, and the data range across
			// volume.z. Each source cell then spans one step of each of the first two axes.
			IAdvanceAxis xAxis = this.InitAdvanceAxis(Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis, colCount - 1, 0, (int)this.volume.x, 0);
			IAdvanceAxis yAxis = this.InitAdvanceAxis(Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis, rowCount - 1, 0, (int)this.volume.y, 0);
			IAdvanceAxis zAxis = this.InitAdvanceAxis(Infragistics.UltraChart.Shared.Styles.AxisNumber.Z_Axis, dataMax, dataMin, (int)this.volume.z, 0);
			
			// The gradient runs from the fill color at (0, 0, 0) to the fill color at the last
			// cell and the data maximum.
			Color dataColorZero = this.ChartColorModel.getFillColor(0, 0, 0);
			Color dataColorMax = this.ChartColorModel.getFillColor(rowCount - 1, colCount - 1, this.data.GetDataMax());

			// Both grids are indexed [row, column] with one entry per source value. split and the
			// drawing methods rely on that layout.
			Vector3D[,] pointGrid = new Vector3D[rowCount, colCount];
			Color[,] colorGrid = new Color[rowCount, colCount];

			float axisMax = Convert.ToSingle(zAxis.Maximum);
			float axisMin = Convert.ToSingle(zAxis.Minimum);

			for (int i = 0; i < rowCount; i++)
			{
				float rowZ = (float)yAxis.Map(i);

				//Set the data values and colors.
				for (int j = 0; j < colCount; j++)
				{
					// Values are clamped to the z axis limits, so a value outside them is drawn on
					// the top or bottom plane and colored as that limit.
					tempData = (float)Math.Min(Math.Max(this.data.GetValue(i, j), axisMin), axisMax);

					// The vector is (column position, height, row position): the row's mapped
					// value goes into z, the depth component.
					pointGrid[i, j] = new Vector3D((float)xAxis.Map(j), (float)zAxis.Map(tempData), rowZ);
					// Every point, including its height, is offset by the same 0.25 on each axis.
					pointGrid[i, j].x += 0.25f; pointGrid[i, j].y += 0.25f; pointGrid[i, j].z += 0.25f;
					colorGrid[i, j] = GetAltitudeColor(dataColorZero, dataColorMax, tempData);
				}
			}

			// A RenderQuality whose enum value is 1 or less draws the raw grid. Any higher value
			// draws a grid refined once by split.
			int renderingQuality = ((int)appearance.RenderQuality) - 1;
			if(renderingQuality <= 0)
			{
				printMultiplesTrueQuality(nullHandler, pointGrid, colorGrid, rowCount,
					colCount, scene);
			}		
			else
			{

				Vector3D[,] newPointGrid = null;
				Color[,] newColorGrid = null;

				#region Split the grid
				// Refining inserts one point between each pair of neighbors. A 3-row by 4-column
				// grid becomes 5 by 7.
				int newColCount = (colCount - 1) * 2 + 1;
				int newRowCount = (2 * (rowCount - 1)) + 1;
				newColorGrid = new Color[newRowCount, newColCount];
				newPointGrid = new Vector3D[newRowCount, newColCount];
				split(newPointGrid, pointGrid, rowCount, colCount,
					   newColorGrid, colorGrid);
				#endregion

				printMultiples(nullHandler, newPointGrid, newColorGrid, newRowCount,
					newColCount, scene);	
			}
			// A new context restores the component's smoothing mode, or anti-aliasing when there
			// is no component, for whatever the scene draws after this layer.
			gc = new GraphicsContext();
			if (this.component != null)
			{
				gc.SetRenderingMode( this.component.SmoothingMode );
			}
			else
			{
				gc.SetRenderingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
			}
			gc.Path = this.Path;
			scene.Add(gc);
		}

		/// <summary>
		/// Fills newVec and newColorGrid, which are sized ((oldRowCount-1)*2+1,
		/// (oldColCount-1)*2+1). The three passes must run in order, because each one reads
		/// positions written by the ones before it.
		/// </summary>
		public void split(Vector3D[,] newVec, Vector3D[,] existingVector, 
					                  int oldRowCount, int oldColCount, Color[,] newColorGrid, 
									  Color[,] colorGrid)
		{
			float xtemp = 0;
			float ytemp = 0;
			float ztemp = 0;

			int newColCount = (oldColCount - 1) * 2 + 1;			
			int newRowCount = (oldRowCount - 1) * 2 + 1;
			int existingI = 0;
			int existingJ;

			// First pass, on even fine rows only. Source row existingI goes to fine row
			// 2*existingI and source column k goes to fine column 2k, walking from the right edge.
			// Each odd column gets the average of its two neighbors. A shared column is written
			// twice with the same value.
			for (int i=0; i<newRowCount; i+=2)
			{
				existingJ = oldColCount-1;
				for (int j=newColCount-1; j>0; j-=2)
				{	
					//This is mapping the already computed points to specific grid positions.
					newVec[i,j] = new Vector3D(existingVector[existingI, existingJ].x, existingVector[existingI, existingJ].y, existingVector[existingI, existingJ].z);
					// Copied colors take the color model's alpha rather than the source color's.
					newColorGrid[i, j] = 
						Color.FromArgb(this.ChartColorModel.GetAlpha(), 
						              colorGrid[existingI, existingJ].R, 
									  colorGrid[existingI, existingJ].G, 
									  colorGrid[existingI, existingJ].B);

					//Map the already computed points to other available, yet-to-be-computed, grid positions.
					newVec[i, j-2] = new Vector3D(existingVector[existingI, existingJ-1].x, existingVector[existingI, existingJ-1].y, existingVector[existingI, existingJ-1].z);
					newColorGrid[i, j - 2] = 
						Color.FromArgb(this.ChartColorModel.GetAlpha(), 
										colorGrid[existingI, existingJ -1].R, 
										colorGrid[existingI, existingJ -1].G, 
										colorGrid[existingI, existingJ -1].B);

					//Calculate the points between the already mapped grid positions.
					//To a specific grid X row containing 3 grid children spaces, we only
					//know that the first and third grid spaces in the row have values.
					//But, they dohave the values. So, calculate the z average.
					xtemp = (newVec[i, j].x + newVec[i, j - 2].x) / 2;
					ytemp = (newVec[i, j].y + newVec[i, j - 2].y) / 2;
					ztemp = (newVec[i, j].z + newVec[i, j - 2].z) / 2;
					newVec[i, j-1] = new Vector3D(xtemp, ytemp, ztemp);

					//Calculate the point midway between these points.
					newColorGrid[i, j-1] = 
						this.ScaleColor(newColorGrid[i, j], 
						                newColorGrid[i, j-2]);
					
					//This updating is required to be in sync with moving down a level of mapping.
					existingJ--;
				}

				//This updating is required to move down a level of mapping.
				existingI++;
			}

			//Calculate the X values along each Z grid space.
			Vector3D vec1, vec2;
			// Second pass, on odd fine rows. Every even column, including column 0, gets the
			// average of the rows above and below, which the first pass has filled.
			for (int i=1; i<newRowCount; i+=2)
			{
				for (int j=newColCount-1; j >= 0; j-=2)
				{
					vec1 = newVec[i-1, j];
					vec2 = newVec[i+1, j];
					xtemp = (vec1.x + vec2.x) / 2;
					ytemp = (vec1.y + vec2.y) / 2;
					ztemp = (vec1.z + vec2.z) / 2;
					newVec[i, j] = new Vector3D(xtemp, ytemp, ztemp);
					newColorGrid[i, j] = 
						this.ScaleColor(newColorGrid[i-1, j], 
						                newColorGrid[i+1, j]);
				}
			}

			#region Calculate inner grid containing four corners of existing points
			Vector3D vec3, vec4, vec5, vec6;
			// Third pass, on the remaining odd-row, odd-column centers. Each averages its four
			// edge neighbors. Those come from the first pass (above and below) and the second pass
			// (left and right).
			for (int i=1; i<newRowCount - 1; i+=2)
			{
				for (int j=newColCount-2; j>0; j-=2)
				{
					vec3 = newVec[i-1, j];
					vec4 = newVec[i+1, j];
					vec5 = newVec[i, j-1];
					vec6 = newVec[i, j+1];

					xtemp = (vec3.x + vec4.x + vec5.x + vec6.x) / 4;
					ytemp = (vec3.y + vec4.y + vec5.y + vec6.y) / 4;
					ztemp = (vec3.z + vec4.z + vec5.z + vec6.z) / 4;

					newVec[i, j] = new Vector3D(xtemp, ytemp, ztemp);
					// The center color is averaged in two stages. Truncation happens at each
					// stage, so the result can differ by one from a straight four-way mean.
					Color color1 = this.ScaleColor(newColorGrid[i-1, j], 
						newColorGrid[i+1, j]);
					Color color2 = this.ScaleColor(newColorGrid[i, j-1], 
						newColorGrid[i, j+1]);
					newColorGrid[i, j] = 
						this.ScaleColor(color1, color2);
				}
			}
			#endregion
		}

		/// <summary>
		/// Draws one quad for each cell of the refined grid, between fine rows i and i+1 and fine
		/// columns j-1 and j. Series, data point, null check and stored values come from the source
		/// cell that the fine cell lies in.
		/// </summary>
		private void printMultiples(NullHandling nullHandler, 
									Vector3D[,] pointGrid, 
									Color[,] colorGrid, int rowCount, 
									int colCount, SceneGraph scene)
		{
			int i2 = 0, j2 = 0;
			object oData;

			SeriesCollection seriesCollection = data as SeriesCollection;

			for (int i=0; i<rowCount-1; i++)
			{
				ISeries series = null;
				IProvideDataPoints dataPoints = null;

				// Fine rows 2k and 2k+1 both lie in source row k, so the series is picked by i/2.
				i2 = i/2;
				if ( seriesCollection != null && seriesCollection.Count > i2 )
				{
					series = seriesCollection[i2];
					dataPoints = series.GetPoints();
				}	

				// Columns run from right to left. Column j is the cell's right edge, so the loop
				// stops at 1.
				for (int j=colCount-1; j>0; j--)
				{
					// Fine columns 2k+1 and 2k+2 lie in the source cell whose right column is
					// k+1, the column the raw grid reads for that cell.
					j2 = (j+1)/2;
					IDataPoint dataPoint = null;
					if ( ( dataPoints != null ) && ( dataPoints.Count > j2 ) )
					{
						dataPoint = dataPoints[j2];
					}	

					oData = this.data.GetObjectValue(i2, j2);
					// For a null source value, Zero still draws the cell and DontPlot skips it.
					// Any other NullHandling value also draws it.
					if(oData == null)
					{
						switch(nullHandler)
						{
							case NullHandling.Zero:
								break;
							case NullHandling.DontPlot:
								continue;
						}
					}
					
					// A four-vertex primitive with two faces. The vertices are p1 (i, j), p2 (i,
					// j-1), p3 (i+1, j-1) and p4 (i+1, j), stored as x, y, z triples at indices 0
					// to 3.
					IFGOFF hmap = new IFGOFF();
					hmap.DataPoint = dataPoint;
					hmap.Series = series;

					int nverts = 4;
					int nfaces = 2;
					int nedges = nverts;

					hmap.nverts = nverts; hmap.nfaces = nfaces;
					hmap.nedges = nedges;
					hmap.vert = new float [nverts * 3];
					hmap.face = new Face[nfaces];

					//p3
					hmap.vert[3 * 2] = pointGrid[i + 1, j - 1].x;
					hmap.vert[1 + 3 * (2)] = pointGrid[i + 1, j - 1].y;
					hmap.vert[2 + 3 * (2)] = pointGrid[i + 1, j - 1].z;

					//p2
					hmap.vert[3 * 1] = pointGrid[i, j - 1].x;
					hmap.vert[1 + 3 * (1)] = pointGrid[i, j - 1].y;
					hmap.vert[2 + 3 * (1)] = pointGrid[i, j - 1].z;

					//p1
					hmap.vert[3 * 0] = pointGrid[i, j].x;
					hmap.vert[1 + 3 * (0)] = pointGrid[i, j].y;
					hmap.vert[2 + 3 * (0)] = pointGrid[i, j].z;

					//p4
					hmap.vert[3 * 3] = pointGrid[i + 1, j].x;
					hmap.vert[1 + 3 * (3)] = pointGrid[i + 1, j].y;
					hmap.vert[2 + 3 * (3)] = pointGrid[i + 1, j].z;

					// The two faces list the same vertices in opposite winding and take their fill
					// from the color at (i, j), the cell's corner at row i, column j. Every fine
					// cell within the same source cell therefore gets its own shade.
					hmap.face[0] = new Face(new int[]{0, 1, 2, 3},
						colorGrid[i, j], Color.White);
					hmap.face[1] = new Face(new int[]{3, 2, 1, 0},
						colorGrid[i, j], Color.White);

					hmap.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					// Row and Column name the source cell. Column is j2-1, the cell's left column.
					hmap.Row = i2;
					hmap.Column = j2 - 1;
					hmap.Value = this.getAllFourPointValues(i2, j2);

					hmap.Path = this.Path;

					hmap.Chart = ChartType.HeatMapChart3D;
					hmap.Layer = this;
					scene.Add(hmap);
				}
			}
		}
		
		/// <summary>
		/// Draws one quad for each source cell, between rows i and i+1 and columns j-1 and j.
		/// Vertices, faces, null handling and stored values follow printMultiples with no index
		/// halving.
		/// </summary>
		private void printMultiplesTrueQuality(NullHandling nullHandler,
												Vector3D[,] pointGrid, 
												Color[,] colorGrid, int rowCount, 
												int colCount, SceneGraph scene) 
		{
			object oData = null;

			SeriesCollection seriesCollection = data as SeriesCollection;	
			for (int i=0; i<rowCount-1; i++)
			{
				ISeries series = null;
				IProvideDataPoints dataPoints = null;

				if ( seriesCollection != null && seriesCollection.Count > i )
				{
					series = seriesCollection[i];
					dataPoints = series.GetPoints();
				}	

				for (int j=colCount-1; j>0; j--)
				{
					IDataPoint dataPoint = null;
					if ( ( dataPoints != null ) && ( dataPoints.Count > j ) )
					{
						dataPoint = dataPoints[j];
					}	

					oData = this.data.GetObjectValue(i, j);
					if(oData == null)
					{
						switch(nullHandler)
						{
							case NullHandling.Zero:
								break;
							case NullHandling.DontPlot:
								continue;
						}
					}
					
					IFGOFF hmap = new IFGOFF();

					hmap.DataPoint = dataPoint;
					hmap.Series = series;

					int nverts = 4;
					int nfaces = 2;
					int nedges = nverts;

					hmap.nverts = nverts; hmap.nfaces = nfaces;
					hmap.nedges = nedges;
					hmap.vert = new float [nverts * 3];
					hmap.face = new Face[nfaces];
					#region Grid points creation
					//p3
					hmap.vert[3 * 2] = pointGrid[i + 1, j - 1].x;
					hmap.vert[1 + 3 * (2)] = pointGrid[i + 1, j - 1].y;
					hmap.vert[2 + 3 * (2)] = pointGrid[i + 1, j - 1].z;

					//p2
					hmap.vert[3 * 1] = pointGrid[i, j - 1].x;
					hmap.vert[1 + 3 * (1)] = pointGrid[i, j - 1].y;
					hmap.vert[2 + 3 * (1)] = pointGrid[i, j - 1].z;

					//p1
					hmap.vert[3 * 0] = pointGrid[i, j].x;
					hmap.vert[1 + 3 * (0)] = pointGrid[i, j].y;
					hmap.vert[2 + 3 * (0)] = pointGrid[i, j].z;

					//p4
					hmap.vert[3 * 3] = pointGrid[i + 1, j].x;
					hmap.vert[1 + 3 * (3)] = pointGrid[i + 1, j].y;
					hmap.vert[2 + 3 * (3)] = pointGrid[i + 1, j].z;

					hmap.face[0] = new Face(new int[]{0,1,2,3},
						colorGrid[i, j], Color.White);
					hmap.face[1] = new Face(new int[]{3,2,1,0},
						colorGrid[i, j], Color.White);
					hmap.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					hmap.Row = i;
					// Column is the cell's left column, matching the refined path.
					hmap.Column = j - 1;
					hmap.Chart = ChartType.HeatMapChart3D;
					hmap.Value = this.getAllFourPointValues(i, j);
					hmap.Path = this.Path;
					hmap.Layer = this;
					scene.Add(hmap);
					#endregion
				}
			}
		}

		#region ValidateDataForChart
		/// <summary>
		/// Each cell spans two rows and two columns, so fewer than two of either leaves nothing to
		/// draw.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			if ( this.data.GetColumnCount() < 2 || this.data.GetRowCount() < 2 )
			{
				this.dataIsValid = false;
			}
			else
			{
				this.dataIsValid = true;
			}
		}
		#endregion
	}
}
