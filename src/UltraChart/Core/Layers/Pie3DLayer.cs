/*
 * Builds the scene for a 3D pie chart. FillSceneGraph runs the base layer and then
 * FillSceneGraphOld, which reads the pie, data and color appearances. It totals the absolute
 * values of one data column, or of the first numeric series, and turns each point into a Wedge3D
 * whose sweep is that point's share of the total. Points at or below OthersCategoryPercent are
 * pooled into one Others wedge added after the rest, and AddTextLabelsToScene places each label
 * and optional leader line at its slice's mid-angle. The slice count, the Others total and the
 * pooled values and points live in fields that every fill clears and rebuilds, and the public
 * getters and IPointsInOthers read them back.
 */
using System;
using System.Collections;
using System.Drawing;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Pie Three dimension Chart Layer class.
	/// </summary>
	public class Pie3DLayer : ChartLayer3D, IPointsInOthers
	{
		#region IPointsInOthers implementation

		Data.Series.IDataPoint IPointsInOthers.OthersPoint 
		{ 
			get
			{
				return this.OthersPoint;
			}
			set
			{
				// The `as` cast turns any point that is not a NumericDataPoint into null, so such
				// a value clears the stored Others point instead of throwing.
				this.OthersPoint = value as Resources.Appearance.NumericDataPoint;
			}
		}


		private Resources.Appearance.NumericDataPoint OthersPoint
		{
			get
			{
				return this._OthersPoint;
			}
			set
			{
				this._OthersPoint = value;
			}
		}
		private Resources.Appearance.NumericDataPoint _OthersPoint = null;

		private Data.Series.NumericDataPointCollection PointsInOthers
		{ 
			get
			{
				return this._PointsInOthers;
			}
		}

		/// <summary>
		/// Holds the actual data points pooled into the Others slice. FillSceneGraphOld clears and
		/// refills it on every pass, so callers holding this list see it change with each render.
		/// </summary>
		private Data.Series.NumericDataPointCollection _PointsInOthers = new Data.Series.NumericDataPointCollection();

		System.Collections.IList IPointsInOthers.PointsInOthers
		{
			get
			{
				return this.PointsInOthers;
			}
		}


		#endregion IPointsInOthers implementation


		/// <summary>
		///  public member varaialbe to represent orientation
		/// </summary>
		public int Orientation = 2;
		/// <summary>
		///  public member varaialbe to represent pieThickness
		/// </summary>
		public float PieThickness = 20f;
		/// <summary>
		///  public member varaialbe to represent InnerColor
		/// </summary>
		public Color InnerColor = Color.AliceBlue;

		internal bool Doughnut = false;
		private double totalVal = 0;

		private int sliceCount = 0;

		/// <summary>
		/// Holds the absolute values of the pooled points, in row order. It is cleared at the start
		/// of each fill, and GetOthersListValue hands out this same list rather than a copy.
		/// </summary>
		private ArrayList othersArrayList = new ArrayList();

		/// <summary>
		/// This is a double datatype variable othersCumulativeTotal
		/// represents the sum of the data values of the individual
		/// data points that are grouped into the Others slice.
		/// This variable together with the SliceCount variable
		/// are used to implement automatic grouping of smaller
		/// data values into the Others slice as determined by
		/// OthersCategoryPercent.
		/// </summary>
		protected double othersCumulativeTotal = 0;

		/// <summary>
		/// Creates a new instance of Pie3DLayer <see cref="Pie3DLayer"/>
		/// </summary>
		/// <param name="component"></param>
		/// <param name="core"></param>
		public Pie3DLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Gets the appearance of pie chart layer
		/// </summary>
		/// <returns>PieChartAppearance object</returns>
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Pie);
		}

		/// <summary>
		/// Sets chart data for pie chart.
		/// </summary>
		/// <param name="data">chart data object <see cref="Infragistics.UltraChart.Data.IChartData"/></param>
		public override void  SetData(Data.IChartData data)
		{
			base.SetData(data);
			// Marks the count as stale with -1, so GetSliceCount reports -1 until the next
			// FillSceneGraphOld resets it and counts the wedges it builds.
			this.sliceCount = -1;
		}

		/// <summary>
		/// Fills the scene graph.
		/// </summary>
		/// <param name="scene">scene graph</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);

			this.FillSceneGraphOld(scene);
		}

		private void FillSceneGraphOld(SceneGraph scene)
		{
			DataAppearance dataAppearance = (DataAppearance) component.GetChartAppearance(ChartAppearanceTypes.Data);
			double minimum = dataAppearance.MinValue;
			double maximum = dataAppearance.MaxValue;
			bool useMinMax = dataAppearance.UseMinMax;

            totalVal = 0;
			Resources.Appearance.PieChartAppearance pieChartAppearance = (Resources.Appearance.PieChartAppearance)GetAppearance();

			// Thickness is taken from the appearance on every fill, so any value assigned to the
			// public field directly is overwritten here.
			this.PieThickness = pieChartAppearance.PieThickness;

			ColorAppearance colorAppearance = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color); 
			// Any alpha below 230 is treated as see-through. Culling is switched off and sorting
			// is done per object, so back faces of the wedges stay visible through the front ones.
			// Otherwise culling is on and sorting is per face.
			if(colorAppearance.AlphaLevel < 230)
			{
				scene.Add(Epoch.GetTypeOf(EpochType.FaceCullingOff));
				scene.Add(Epoch.GetTypeOf(EpochType.ObjectWise));
			}
			else
			{
				scene.Add(Epoch.GetTypeOf(EpochType.FaceCullingOn));
				scene.Add(Epoch.GetTypeOf(EpochType.FaceWise));
			}
			Point center = new Point(outerBounds.X + outerBounds.Width / 2, outerBounds.Y + outerBounds.Height / 2);

			sliceCount = 0;
			int dataColumn = pieChartAppearance.ColumnIndex;
			int totalColumns = data.GetColumnCount();
			
			// The Environment entries set across this method are read by
			// LabelFormatter.replaceKeywords, so each one has to be assigned before the label
			// string it feeds is formatted.
			this.ChartCore.Environment["DATA_COLUMN"] = dataColumn;

			IList onlyExplicitlyBrokenSlices = pieChartAppearance.GetOnlyExplicitlyBrokenSlices();


			IChartDataFilter dataFilter = null;
			
			if (this.data is IChartDataFilter)
			{
				dataFilter = (IChartDataFilter)data;
				int realColNumber = dataFilter.GetRawData().GetColumnCount();

				// With a filter, the appearance's column index is mapped to its filtered position.
				// When that column is filtered out (-1), column 0 is used and written back to the
				// appearance, so later fills start from column 0.
				dataColumn = dataFilter.GetFilteredColumnNumber(pieChartAppearance.ColumnIndex);
				
				if (dataColumn == -1)
				{
					dataColumn = 0;
					pieChartAppearance.SetDataColumnIndex(dataColumn);
				}
			}
			else
			{
				// Demo data is read with column index -1.
				if (this.data is Infragistics.UltraChart.Data.ChartDemoData)
					dataColumn = -1;
			}

			int dataRows = data.GetRowCount();

			double virtMax = 0;

			// calculate total pie value
			Resources.Appearance.NumericSeries numericSeries = null;

			// series is set 
			if (this.data is Data.Series.SeriesCollection &&
				((Data.Series.SeriesCollection)this.data).Count > 0)
			{
				foreach (Data.Series.ISeries series in 
					(Data.Series.SeriesCollection)this.data)
				{
					// Only the first NumericSeries is used: its point count replaces the table row
					// count, and the break ends the loop after it. Null points add nothing to the
					// total.
					numericSeries = series as Resources.Appearance.NumericSeries;

					if (numericSeries != null)
					{
						dataRows = numericSeries.Points.Count;
						for (int j = 0; j < dataRows; j++)
						{
							Resources.Appearance.NumericDataPoint numericDataPoint = numericSeries.Points[j];
							if ( numericDataPoint != null)
							{
                                // Absolute values, as in the table branch below, so a negative
                                // point takes its own share of the circle.
                                virtMax += Math.Abs(numericDataPoint.Value);
							}
						}
						break;
					}
				}
			}
			else
			{
				// Absolute values make up the total, so with values 30, -10 and 60 the total is
				// 100 and the negative point still takes 10% of the circle.
				for (int j = 0; j < dataRows; j++)
					virtMax += Math.Abs(data.GetValue(j, dataColumn));
			}

			// An all-zero or empty column draws only a "0.0" label at the center and returns
			// early. No wedges and no bounding-box epoch are added, and the slice count stays 0.
			if (virtMax == 0)
			{
				this.AddTextLabelsToScene(scene, "0.0", pieChartAppearance, center, 0, 0);
				
				return;
			}
	
			totalVal = virtMax;

			string[] itemLabels = new string[dataRows]; // used for labels.
			// labels are rendered at the ChartLayer scope
			this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.ChartLayer;
			// First pass over the rows: it formats each row's label from the row, label, value and
			// absolute percent put into the Environment.
			for (int row = 0; row < dataRows; row++)
			{
				this.ChartCore.Environment["DATA_ROW"] = row;
				double itemValue = double.NaN;

				if (numericSeries != null && numericSeries.Points.Count > row)
				{
					this.ChartCore.Environment["ITEM_LABEL"] = numericSeries.Points[row].Label;
					itemValue = numericSeries.Points[row].Value;
				}
				else
				{ 
					this.ChartCore.Environment["ITEM_LABEL"] = data.GetRowLabel(row);
					itemValue = data.GetValue(row, dataColumn);
				}
				
				this.ChartCore.Environment["DATA_VALUE"] = itemValue;
				this.ChartCore.Environment["PERCENT_VALUE"] = Math.Abs(itemValue) * 100 / virtMax;
				itemLabels[row] = Util.LabelFormatter.replaceKeywords(this.Core.Environment, pieChartAppearance.Labels.FormatString);
			}

			int labelPadding = 15;
			int labelLeaderLength = 0;
			// The radius is half the smaller side less the 15-pixel label padding, scaled by
			// RadiusFactor percent. For a 400x300 area: (300-15)/2 = 142 in integer math, and with
			// RadiusFactor 90 it becomes 142*90/100 = 127.
			int chartRadius = ((outerBounds.Width < outerBounds.Height ? 
				outerBounds.Width : outerBounds.Height) - (labelPadding + labelLeaderLength)) / 2;
			chartRadius = chartRadius * pieChartAppearance.RadiusFactor / 100;

			double currentAngle = pieChartAppearance.StartAngle;
							
			double cPerc;

			// determines if the others slice is drawn as break.
			bool isOthersBreakNeeded =  pieChartAppearance.BreakOthersSlice;

			// Set when any kind of break can occur. In that case every wedge is drawn with a
			// smaller radius, not only the ones that are pulled out.
			bool slicesBreakNeeded = pieChartAppearance.BreakAllSlices || isOthersBreakNeeded ||
				pieChartAppearance.BreakAlternatingSlices || (onlyExplicitlyBrokenSlices != null && onlyExplicitlyBrokenSlices.Count > 0);

			// 2nd loop generates slicePiece/Label/leader 
			double othersPercent = pieChartAppearance.OthersCategoryPercent;
			this.othersArrayList.Clear();
			this.PointsInOthers.Clear();
			this.othersCumulativeTotal = 0;
			int lastRowOthers = 0;
			// Second pass: small points go to the Others pool, and every other point becomes a
			// wedge. That wedge starts where the previous one ended, beginning at StartAngle.
			for (int row = 0; row < dataRows; row++)
			{
				Resources.Appearance.NumericDataPoint numericDataPoint = null;

				if (numericSeries != null && numericSeries.Points.Count > row)
				{
					numericDataPoint = numericSeries.Points[row];
				}
					else
				{
					numericDataPoint = 
						new Resources.Appearance.NumericDataPoint(data.GetValue(row, dataColumn), data.GetColumnLabel(dataColumn) as string, false);
				}

				cPerc = Math.Abs(numericDataPoint.Value) * 100.0 / virtMax;
				// The row number before filtering, which is what the explicitly-broken slice list
				// is matched against.
				int origRowNumber = dataFilter != null ? dataFilter.GetRealRowNumber(row) : row;


				// A point is pooled when its absolute share is at or below the threshold. With a
				// threshold of 0, only zero-valued points qualify, and since they add nothing to
				// the total, no Others wedge results.
				if (cPerc <= othersPercent)
				{
					this.othersArrayList.Add(Math.Abs(numericDataPoint.Value));
					this.PointsInOthers.Add(numericDataPoint);
					othersCumulativeTotal += Math.Abs(numericDataPoint.Value);
					// Remembers the last pooled row; the Others wedge takes its outline color from
					// this row.
					lastRowOthers = row;
				}
				else
				{
                    // The radian span returned by Axis.dataToAngleLinear for this value, on a
                    // total range of 0 to virtMax mapped onto 0 to 2π, is turned into degrees by
                    // 180/π and added to the running angle.
                    double endAngle = currentAngle + 180 * Axis.dataToAngleLinear(0, virtMax, 0, Math.PI * 2.0, Math.Abs(numericDataPoint.Value)) / Math.PI;

					Point sliceCenter = new Point(center.X, center.Y);

					int cRadius = chartRadius;

				

					if (slicesBreakNeeded)
					{
						// Shrinks the radius by BreakDistancePercentage percent of itself. For
						// example, 10% of 127 gives (int)(127 - 12.7) = 114.
						cRadius = (int)(chartRadius - (pieChartAppearance.BreakDistancePercentage * chartRadius / 100.0));
					}

					// Alternating breaks test the data row's parity, not the wedge index, so rows
					// pooled into Others still count toward the pattern. Explicit breaks are
					// matched on the unfiltered row number.
					if (pieChartAppearance.BreakAllSlices || 
						(pieChartAppearance.BreakAlternatingSlices && (row % 2 == 0)) ||
						(onlyExplicitlyBrokenSlices != null && onlyExplicitlyBrokenSlices.Count > 0 && onlyExplicitlyBrokenSlices.Contains(origRowNumber)))
					{
						// (start + end) * π / 360 is the mid-angle in radians. For a slice from 0
						// to 90 degrees it gives π/4, which is 45 degrees. The center is moved
						// along that direction by the BreakDistancePercentage value.
						sliceCenter = Axis.angularToCartesianReverse(center, pieChartAppearance.BreakDistancePercentage, ((endAngle + currentAngle) * Math.PI / 360));
					}

					Vector3D pCoordinate = new Vector3D();

					// Orientations 0, 1 and 2 all place the wedge at the slice center on the z = 0
					// plane.
					switch (this.Orientation)
					{
						case 0:
						case 1:
						case 2:
							pCoordinate.x = sliceCenter.X;
							pCoordinate.y = sliceCenter.Y;
							pCoordinate.z = 0f;
							break;
					}

				Color rtColor = this.ChartColorModel.getFillColor(row, dataColumn, numericDataPoint.Value);

				Wedge3D wedge = new Wedge3D(pCoordinate, this.PieThickness, this.Orientation,
					(float) currentAngle, (float) endAngle, cRadius,
					rtColor, rtColor, 
					ChartColorModel.getOutlineColor(row, dataColumn, numericDataPoint.Value));

				// The inner faces reuse the wedge's fill color at the fill opacity.
				wedge.InnerColor = Color.FromArgb(wedge.PE.FillOpacity, wedge.PE.Fill);

				wedge.Chart = ChartType.PieChart3D;


				this.ChartCore.Environment["DATA_ROW"] = wedge.Row = row;
				this.ChartCore.Environment["DATA_COLUMN"] = wedge.Column = dataColumn;
				wedge.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
                wedge.Value = numericDataPoint.Value;

				wedge.Layer = this;
				wedge.Path = this.Path;

				// With UseMinMax, a wedge whose value falls outside [MinValue, MaxValue] is left
				// out of the scene. It is still counted and still advances the angle, so its
				// sector stays empty.
				if (useMinMax)
				{
					if (minimum <= numericDataPoint.Value && maximum >= numericDataPoint.Value)
						scene.Add(wedge);
				}
				else
				{
					scene.Add(wedge);
				}

				sliceCount++;

				// now do the labels for the pie chart (wedge3d and pie2d)
				this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.ChartLayer;
				if (pieChartAppearance.Labels.Visible && 
					pieChartAppearance.Labels.Format != LabelStyle.None)
				{
					this.ChartCore.Environment["ITEM_LABEL"] = numericSeries != null && numericSeries.Points.Count > row ? numericDataPoint.Label : data.GetRowLabel(row);
					this.ChartCore.Environment["DATA_VALUE"] = numericDataPoint.Value;
					// The percent is the absolute-value share worked out above, stored both on the
					// wedge and in the Environment for the label keywords.
					wedge.Percent = this.ChartCore.Environment["PERCENT_VALUE"] = cPerc;
					string labelStr = Util.LabelFormatter.replaceKeywords(this.Core.Environment, pieChartAppearance.Labels.FormatString);

					if (useMinMax)
					{
						if (minimum <= numericDataPoint.Value && maximum >= numericDataPoint.Value)
							this.AddTextLabelsToScene(scene, labelStr, pieChartAppearance,
							sliceCenter, cRadius, currentAngle + endAngle);
					}
					else
					{
						// The angle sum is passed as is; AddTextLabelsToScene halves it again
						// through its π/360 factor, which puts the label at the slice's mid-angle.
						this.AddTextLabelsToScene(scene, labelStr, pieChartAppearance,
						sliceCenter, cRadius, currentAngle + endAngle);
					}
				}

				currentAngle = endAngle;
				}
			}

			// The Others wedge is drawn only when something was pooled and the threshold is
			// positive. It always follows the regular wedges, so it closes the circle.
			if (othersCumulativeTotal > 0
				&& pieChartAppearance.OthersCategoryPercent > 0)
			{
				cPerc = Math.Abs(othersCumulativeTotal) * 100.0 / virtMax;
				double endAngle = currentAngle + 180 * Axis.dataToAngleLinear(0, virtMax, 0, Math.PI * 2.0, Math.Abs(othersCumulativeTotal)) / Math.PI;

				int cRadius = chartRadius;

					if (slicesBreakNeeded)
				{
					cRadius = (int)(chartRadius - (pieChartAppearance.BreakDistancePercentage * chartRadius / 100.0));
				}

				Point sliceCenter = new Point(center.X, center.Y);

				// The Others slice breaks out when all slices break or when BreakOthersSlice is
				// set. Alternating and explicit breaks do not apply to it.
				if (pieChartAppearance.BreakAllSlices || isOthersBreakNeeded)
				{
					sliceCenter = Axis.angularToCartesianReverse(center,
					pieChartAppearance.BreakDistancePercentage, ((endAngle + currentAngle) * Math.PI / 360));
				}

				Vector3D pCoordinate = new Vector3D();

				switch (this.Orientation)
				{
					case 0:
					case 1:
					case 2:
						pCoordinate.x = sliceCenter.X;
						pCoordinate.y = sliceCenter.Y;
						pCoordinate.z = 0f;
						break;
				}

				Color rtColor;

				// The fill color index is one past the last row or column, depending on whether
				// the simple color model colors by row, so the Others slice takes the next color
				// in sequence.
				if (this.ChartColorModel is Core.ColorModel.SimpleColorModel &&
					((Core.ColorModel.SimpleColorModel)this.ChartColorModel).GetColorByRow())
					rtColor = this.ChartColorModel.getFillColor(this.data.GetRowCount(), dataColumn, othersCumulativeTotal);
				else
					rtColor = this.ChartColorModel.getFillColor(this.data.GetColumnCount(), dataColumn, othersCumulativeTotal);

				Wedge3D wedge = new Wedge3D(pCoordinate, this.PieThickness, this.Orientation,
					(float) currentAngle, (float) endAngle, cRadius,
					rtColor,
					rtColor, 
					ChartColorModel.getOutlineColor(lastRowOthers, dataColumn, othersCumulativeTotal));

				if (wedge.Tags == null)
				{
					wedge.Tags = new Hashtable();
				}

					// A copy of the pooled values is stored, so refilling the field on a later
					// render does not change the list already attached to this wedge.
					wedge.Tags.Add("OthersList", new ArrayList(this.othersArrayList));

				wedge.Chart = ChartType.PieChart3D;
				// The Others wedge reports the row count as its row, one past the last real row.
				this.ChartCore.Environment["DATA_ROW"] = wedge.Row = dataRows;
				this.ChartCore.Environment["DATA_COLUMN"] = wedge.Column = dataColumn;
					this.ChartCore.Environment["ITEM_LABEL"] = pieChartAppearance.OthersCategoryText;
				
				wedge.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					wedge.Value = othersCumulativeTotal;

				wedge.Layer = this;
				wedge.Path = this.Path;

				if (useMinMax)
				{
					if (minimum <= othersCumulativeTotal && maximum >= othersCumulativeTotal)
						scene.Add(wedge);
				}
				else
				{
					scene.Add(wedge);
				}

				this.sliceCount++;

				// now do the labels for the pie chart (wedge3d and pie2d)
				this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.ChartLayer;
				if (pieChartAppearance.Labels.Visible && 
					pieChartAppearance.Labels.Format != LabelStyle.None)
				{
						this.ChartCore.Environment["ITEM_LABEL"] = pieChartAppearance.OthersCategoryText;
					this.ChartCore.Environment["DATA_VALUE"] = othersCumulativeTotal;
					wedge.Percent = this.ChartCore.Environment["PERCENT_VALUE"] = cPerc;
					string labelStr = Util.LabelFormatter.replaceKeywords(this.Core.Environment, pieChartAppearance.Labels.FormatString);
					// When the format string yields an empty label, a resource string takes its
					// place.
					if (labelStr.Length < 1)
					{
							labelStr = Resources.SR.GetString("SR_1019");
					}
					if (useMinMax)
					{
						if (minimum <= othersCumulativeTotal && maximum >= othersCumulativeTotal)
							this.AddTextLabelsToScene(scene, labelStr, pieChartAppearance,
								sliceCenter, cRadius, currentAngle + endAngle);
					}
					else
					{
						this.AddTextLabelsToScene(scene, labelStr, pieChartAppearance,
							sliceCenter, cRadius, currentAngle + endAngle);
					}
				}

				currentAngle = endAngle;
			}

			// Epoch for ObjectWise BB
			Epoch eChart = Epoch.CalculateBB();

			// The bounding-box epoch is added after all wedges and labels, so it closes this
			// layer's objects in the scene.
			eChart.Path = this.Path;
			scene.Add(eChart);
				
		}

		/// <summary>
		/// Converts the specified angle in radians to the equivalent angle in degrees.
		/// </summary>
		/// <param name="theta">angle in radians</param>
		/// <returns>angle in degrees</returns>
		public double RadianToDegree(double theta)
		{
			// The result is folded into 0 to 360 degrees. For example, 3π gives 540, which becomes
			// 180, and -π/2 gives -90, which becomes 270. Exactly 360 is left as 360.
			double deg = (theta * 180.0) / Math.PI;

			while(deg > 360)
				deg -= 360;

			while(deg < 0)
				deg += 360;

			return deg;
		}

		/// <summary>
		/// Converts the specified angle in degrees to the equivalent angle in radians.
		/// </summary>
		/// <param name="degree">Angle in degrees</param>
		/// <returns>Angle in radians</returns>
		public double DegreeToRadian(double degree)
		{
			// For example, 90 degrees gives π/2.
			return (degree / 180.0) * Math.PI;
		}

		/// <summary>
		/// Add the specified label to the scene.
		/// </summary>
		/// <param name="scene">Scene Graph</param>
		/// <param name="labelStr">Labels</param>
		/// <param name="pieApp">Pie Chart appearance object</param>
		/// <param name="center">Slice center point</param>
		/// <param name="radius">Radius of the slice</param>
		/// <param name="theta">Offset angle</param>
		protected void AddTextLabelsToScene(SceneGraph scene, string labelStr, 
			PieChartAppearance pieApp, Point center, int radius, double theta)
		{
			// Two pixels are added to each side of the measured text as a margin around the label.
			SizeF textBounds = Util.Platform.GetStringSizePixels(labelStr, pieApp.Labels.Font);

			textBounds.Width += 2;
			textBounds.Height += 2;

			// Half the diagonal of the padded text box lets the label clear the pie at any angle.
			// A 40x10 string padded to 42x12 gives (int)√(21² + 6²) = (int)√477 = 21.
			int off = (int) Math.Sqrt( (textBounds.Width / 2.0) * (textBounds.Width / 2.0) 
				+ (textBounds.Height / 2f) * (textBounds.Height / 2f));

			int padR = 10;

			// The label sits 10 + off + 30 pixels past the slice edge. Theta is the sum of the
			// start and end angles in degrees, and multiplying by π/360 turns it into the
			// mid-angle in radians.
			Point tPoint = Axis.angularToCartesianReverse(center, radius + padR + off + 30,
				theta * Math.PI / 360);


			Rectangle boundBox = new Rectangle(new Point((int)(tPoint.X - textBounds.Width),
				(int)(tPoint.Y - textBounds.Height)), textBounds.ToSize());
			

			LabelStyle ls = new LabelStyle();
			ls.Font			= pieApp.Labels.Font;
			ls.FontColor	= pieApp.Labels.FontColor;
			ls.HorizontalAlign = StringAlignment.Center;
			ls.VerticalAlign = StringAlignment.Center;
			
			Vector3D v3d = new Vector3D(tPoint.X, tPoint.Y, 0f);
			Text3D t3d = new Text3D(v3d, labelStr, ls);
			
			// now draw leader
			if (pieApp.Labels.LeaderLinesVisible)
			{
				// The leader runs from halfway out along the slice radius to the point just short
				// of the label's extra 30-pixel gap, at z = 1.
				Point pt1 = Axis.angularToCartesianReverse(center,
				radius / 2, theta * Math.PI / 360);
			
				Point pt2 = Axis.angularToCartesianReverse(center,
					radius + padR + off, theta * Math.PI / 360);
			
				LineStyle ls2 = new LineStyle();
				ls2.DrawStyle = pieApp.Labels.LeaderDrawStyle;
				ls2.EndStyle = pieApp.Labels.LeaderEndStyle;
			
				Vector3D pCoordinate1 = new Vector3D(pt1.X, pt1.Y, 1f);
				Vector3D pCoordinate2 = new Vector3D(pt2.X, pt2.Y, 1f);

				Line3D line = new Line3D(pCoordinate1, pCoordinate2, ls2);

				line.PE.StrokeWidth = pieApp.Labels.LeaderLineThickness;

				line.Path = this.Path;

				scene.Add(line);
			}
			
			// The envelope uses an empty rectangle and only supplies the label's fill and border
			// styling.
			Primitives.Box pBox = new Primitives.Box(new Rectangle(0,0,0,0), 
				new LineStyle(LineCapStyle.NoAnchor, 
				LineCapStyle.NoAnchor, pieApp.Labels.BorderDrawStyle));
			
			pBox.PE.StrokeWidth = pieApp.Labels.BorderThickness;
			pBox.PE.Fill = pieApp.Labels.FillColor;
			pBox.PE.FillOpacity = pieApp.Labels.FillColor.A;
			// With no border thickness, the stroke is painted in the fill color, so no separate
			// outline shows.
			if (pieApp.Labels.BorderThickness==0)
			{
				pBox.PE.Stroke = pieApp.Labels.FillColor;
				pBox.PE.StrokeOpacity = pieApp.Labels.FillColor.A;	
			}
			else
			{
				pBox.PE.Stroke = pieApp.Labels.BorderColor;
				pBox.PE.StrokeOpacity = pieApp.Labels.BorderColor.A;
			}

			
			t3d.Envelope = pBox;

			t3d.Path = this.Path;

			scene.Add(t3d);
		}

		/// <summary>
		/// Returns the number of slices.
		/// </summary>
		/// <returns></returns>
		public int GetSliceCount()
		{
			// Returns -1 after SetData until the next fill. After a fill it returns the number of
			// wedges built, including the Others wedge and any wedge left out by UseMinMax.
			return this.sliceCount;
		}

		/// <summary>
		/// Returns the total value of the others.
		/// </summary>
		/// <returns></returns>
		public double GetOthersValue()
		{
			// Returns the sum of absolute values pooled by the last fill, or 0 before any fill.
			return this.othersCumulativeTotal;
		}

		/// <summary>
		/// Gets the datainvaldmessage
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			return Resources.SR.GetString("SR_1006");
		}

		/// <summary>
		/// Gets the list of data points included in others.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetOthersListValue()
		{
			return this.othersArrayList;
		}
	}
}
