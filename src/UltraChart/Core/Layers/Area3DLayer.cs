using System;
using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// This class encapsulates the specifics of how to handle Area3D charts.
	/// </summary>
	public class Area3DLayer : ChartLayer3D
	{
		#region Constructors

		/// <summary>
		/// The following is the constructor of the Area3DLayer class.
		/// </summary>
		/// <param name="component">The component that will be drawing the Area3DChart.</param>
		/// <param name="core">The core instance that this instance of the Area3DChart is going to be associated with.</param>
		public Area3DLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		#endregion // Constructors

        #region GetAppearance

		/// <summary>
		/// This method is used to return the Area specific ChartAppearance.
		/// </summary>
		/// <returns>The Area chart appearance.</returns>
		public override ChartAppearance GetAppearance( )
		{
			return component.GetChartAppearance( ChartAppearanceTypes.Area );
		}

        #endregion // GetAppearance

        #region GetDataInvalidMessage

		/// <summary>
		/// This procedure returns the Area specific invalid data message.
		/// </summary>
		/// <returns>The invalid data message.</returns>
		public override string GetDataInvalidMessage( )
		{
			return SR.GetString("SR_1000");
		}

        #endregion // GetDataInvalidMessage

		#region FillSceneGraph

		/// <summary>
		/// This method is used to add the Area3DLayer primitives to the scene graph.
		/// </summary>
		public override void FillSceneGraph ( SceneGraph scene )
        {
            FillSceneGraphOld(scene);
        }

	
        #endregion // FillSceneGraph

        public void FillSceneGraphOld(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

            AreaChartAppearance AreaAppearance = (AreaChartAppearance)GetAppearance();

            NullHandling = AreaAppearance.NullHandling;

			Epoch DrawSetup = Epoch.FaceWiseDrawing();
			Epoch DrawSetup2 = Epoch.GetTypeOf(EpochType.FaceCullingOff);
			DrawSetup.Path = DrawSetup2.Path = this.Path;
			scene.Add(DrawSetup);
			scene.Add(DrawSetup2);

			double min = data.GetDataMin();
			double max = data.GetDataMax();

			int rows = data.GetRowCount ();
			int cols = data.GetColumnCount ();

			// The X axis spans column indexes 0..cols-1, so each pair of neighbouring columns
			// forms one segment. The Y axis spans 0..rows, so each row gets a unit-wide slot for
			// its strip.
			IAdvanceAxis xAxis = InitAdvanceAxis(AxisNumber.X_Axis, cols-1, 0, (int)volume.x, 0);
			IAdvanceAxis yAxis = InitAdvanceAxis( AxisNumber.Y_Axis,rows, 0, (int)volume.y, 0);
			IAdvanceAxis zAxis = InitAdvanceAxis(AxisNumber.Z_Axis, max, min, (int)volume.z ,0);

			int columnsWithoutSegment = 0;
				
			// With several columns, one column fewer is walked, because each segment joins column
			// j to column j+1.
			if (cols > 1)
				columnsWithoutSegment = 1;

			Color rowColor;
			int a = ChartColorModel.getFillColor(0, 0, 0).A;

			// The base of the area is 0 when the data straddles zero. Otherwise it is the data
			// edge nearest to zero. For example, min 5 and max 20 give a base of 5, and min -20
			// and max -5 give -5.
			double zeroCrossing = 0;
			if (max < 0)
			{
				zeroCrossing = max;
			} 
			else if (min > 0)
			{
				zeroCrossing = min;
			}

			float zeroY = (float)zAxis.Map(zeroCrossing);
			// Each strip is 0.7 of a row slot deep. stripZ below starts it 0.15 into the slot,
			// leaving gaps between rows.
			float stripDepth = (float)yAxis.Map(.7);
			float y = 0;
			object dataValue = null;

			Infragistics.UltraChart.Data.Series.SeriesCollection seriesList = data as Infragistics.UltraChart.Data.Series.SeriesCollection;

			for (int i = 0; i < rows; i++)
			{
				Infragistics.UltraChart.Data.Series.ISeries s = null;
				if (seriesList != null && seriesList.Count > i)
					s = seriesList[i];

				// The NullHandling and DBNull.Value are now checked to see how to handle null, DBNull values.		
				dataValue = data.GetObjectValue(i, 0);

				// DBNull is read as a value only when NullHandling is Zero. Otherwise half of the
				// next column's value stands in for it.
				if ((dataValue != System.DBNull.Value) || (dataValue == System.DBNull.Value && NullHandling == NullHandling.Zero))
				{
					y = (float)data.GetValue(i,0);
				}
				else 
				{
					// use mid - min
					y = (float)data.GetValue(i, 1)/2.0f;
				}

				rowColor = ChartColorModel.getFillColor(i, 0, 0);
				rowColor = Color.FromArgb(a,rowColor.R,rowColor.G,rowColor.B);
		
				// Alpha drops by 100/rows in integer steps after each row is coloured, so the
				// first row keeps the starting alpha. For example, 4 rows step down by 25 each.
				// Fully opaque colours never fade, and alpha is clamped at 0.
				if (a != 255)
					a = a-100/rows;
	
				if (a < 0)
					a = 0;

				float stripZ = (float)yAxis.Map(i+.15);

				if (cols == 1)
				{
					// The NullHandling and DBNull.Value are now checked to see how to handle null, DBNull values.		
					dataValue = data.GetObjectValue(i, 0);

					if ((dataValue != System.DBNull.Value) || (dataValue == System.DBNull.Value && NullHandling == NullHandling.Zero))
					{
						float y1=0;
						try
						{
							y1 = float.Parse(dataValue.ToString());
						}
						catch 
						{
							y1 = 0;
						}

						// With a single column there is no second point, so the X axis is forced
						// to 0..1 and the value is drawn as a flat strip one unit wide.
						xAxis.Maximum = 1;
						Vector3D v1 = new Vector3D((float)xAxis.Map(0), (float)zAxis.Map(y1), stripZ );
						Vector3D v2 = new Vector3D((float)xAxis.Map(1), (float)zAxis.Map(y1), stripZ);
						Color o = this.colorModel.getOutlineColor(i,0,y1);
						IFGOFF off = GetOFF(v1, v2, stripDepth, zeroY, 1, rowColor, o, scene);
						scene.Add(off);
					}
				} 
				else
				{
					// for each series
					for (int j = 0; j < cols-columnsWithoutSegment; j++)
					{
						float tempy = y;
						// The NullHandling and DBNull.Value are now checked to see how to handle null, DBNull values.		
						dataValue = data.GetObjectValue(i, j+1);

						// A missing value in the last column becomes half of the previous value.
						// Elsewhere it becomes the average of the previous value and the next
						// column's value.
						if ((dataValue != System.DBNull.Value) || (dataValue == System.DBNull.Value && NullHandling == NullHandling.Zero))
						{
							y = (float)(data.GetValue(i, j+1));
						}
						else if (data.GetColumnCount()-2 == j)
						{
							// use left value / 2
							y = tempy/2;
						}
						else 
						{
							// use mid - (min+max)/2
							y = (tempy + (float)(data.GetValue(i, j+2)))/2;
						}


						Color o = this.colorModel.getOutlineColor(i,j,tempy);

						Vector3D v1 = new Vector3D( (float)xAxis.Map(j), (float)zAxis.Map(tempy), stripZ );
						Vector3D v2 = new Vector3D( (float)xAxis.Map(j+1), (float)zAxis.Map(y), stripZ );

						IFGOFF off;
						// Segment type selects the end caps: 0 is the first segment with a left
						// cap, 2 is the last with a right cap, and 1 is an inner segment with no
						// cap.
						if (j == 0)
						{
                            off = GetOFF( v1, v2, stripDepth, zeroY, 0, rowColor, o, scene );
                        }
						else if (j == cols-2)
						{
                            off = GetOFF(v1, v2, stripDepth, zeroY, 2, rowColor, o, scene);
                        }
						else
						{
                            off = GetOFF(v1, v2, stripDepth, zeroY, 1, rowColor, o, scene);
                        }

						off.Column = j;
						off.Row = i;
						off.Value = new object[] { tempy, y };
						off.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						off.Chart = ChartType.AreaChart3D;
						off.Path = this.Path;
						off.Layer = this;
						off.Series = s;
						off.DataPoint = dataValue as Infragistics.UltraChart.Data.Series.IDataPoint;
			
						scene.Add(off);
					}
				}
			}
		}

		/// <summary>
		/// Builds the faceted 3D area segment between two data points.
		/// </summary>
		/// <returns>The segment primitive.</returns>
		private IFGOFF GetOFF(Vector3D v1, Vector3D v2, float zwidth, float zeroY, int type, Color fillColor, Color outlineColor, SceneGraph scene)
		{
			IFGOFF o = new IFGOFF ();


			// All corners
			o.vert = new float [] {
									  v1.x, v1.y, v1.z,
									  v2.x, v2.y, v2.z,
									  v1.x, v1.y, v1.z + zwidth,
									  v2.x, v2.y, v2.z + zwidth,

									  v1.x, zeroY, v1.z,
									  v2.x, zeroY, v2.z,
									  v1.x, zeroY, v1.z + zwidth,
									  v2.x, zeroY, v2.z + zwidth,

									  // possible cross points
									  0, zeroY, v1.z,
									  0, zeroY, v2.z + zwidth
								  };
            // There are ten vertices: eight box corners plus two cross points, whose X coordinate
            // is filled in only when the segment crosses the base.
            o.nverts = o.vert.Length/3;

			// If the segment crosses the zero level, the cross point needs to be handled
			if ((v1.y > zeroY && v2.y < zeroY) || (v1.y < zeroY && v2.y > zeroY))
			{
				// This is linear interpolation of the X coordinate where the top edge meets the
				// base. For example, v1 = (0, 10), v2 = (10, -10) and zeroY = 0 give X = 5. Adding
				// 3 to the type picks the face set split at that point.
				o.vert[24] = o.vert[27] = (zeroY-v1.y)*(v2.x-v1.x)/(v2.y-v1.y) + v1.x;
				type += 3;
			}

			int[][] fl = new int[][] {
				// Six default faces
				new int[] {0, 2, 3, 1}, // bottom
				new int[] {4, 5, 7, 6}, // top
				new int[] {0, 1, 5, 4}, // front
				new int[] {2, 6, 7, 3}, // back
				new int[] {0, 4, 6, 2}, // left
				new int[] {1, 3, 7, 5}, // right

				// Additional faces for cross point
				new int[] {0, 2,  9, 8},
				new int[] {8, 1,  3, 9},
				new int[] {4, 8,  9, 6},
				new int[] {8, 9,  7, 5},
                new int[] {0, 8, 4},
                new int[] {8, 5, 1},
				new int[] {2, 6,  9},
				new int[] {9, 3,  7},
			};

			// Sets of faces
			int[][] sfl = new int [][] {
				new int[] {0, 1, 2, 3, 4},

				new int[] {0, 1, 2, 3},

				new int[] {0, 1, 2, 3, 5},

				new int[] {6, 7, 8, 9,  10, 11,12,13,  4},

				new int[] {6, 7, 8, 9,  10, 11,12,13},

				new int[] {6, 7, 8, 9,  10, 11,12,13,  5},
								
			};

			// type must be in 0..5 to index sfl, which requires a base type of 0..2.
			o.nfaces = sfl[type].Length;
			o.face = new Face [o.nfaces];
			for(int i=0; i<o.nfaces; i++)
			{
				int j = sfl[type][i];
				// Box faces are reversed when the whole segment lies below the base, and split
				// faces when it rises from below to above, which flips their winding. fl is built
				// on each call, so reversing it in place does not leak into later segments.
				if( j <= 5 && v1.y < zeroY && v2.y < zeroY )
				{
					System.Array.Reverse(fl[j]);
				}
				if( j > 5 && v1.y < zeroY && v2.y > zeroY)
				{
					System.Array.Reverse(fl[j]);
				}

				o.face[i] = new Face(fl[j], fillColor, outlineColor);
			}
			return o;
		}
    }
}
