using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Shapes;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Graphics;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// NumericAxis is used to hold a numericaldata series. It assumes that all data is passed straight to it. (percentage or whatnot.)
	/// </summary>
	public class NumericAxis3D : Axis3D
	{
		#region Attributes

		// Added support for Min and Max
		private double m_WindowInterval;
		private double m_WindowMinimum;
		private double m_WindowMaximum;
		private LinearAxisType axisType;

		#endregion

		#region Properties
		public override object Minimum
		{
			set
			{
				// The value is parsed from its string form, so any object whose ToString gives a
				// number is accepted; parsing follows the current culture.
				dataMin = double.Parse( value.ToString());
				// Changing the data range moves the window while keeping the current scroll and
				// scale.
				CorrectWindowMinMax();
			}
			get{ return dataMin;}
		}

		public override object Maximum
		{
			set
			{
				dataMax = double.Parse( value.ToString());
				CorrectWindowMinMax();
			}
			get{ return dataMax;}
		}

		public override object WindowMinimum
		{
			set
			{
				m_WindowMinimum = double.Parse( value.ToString());
				// Setting a window edge recomputes scroll and scale from the new window instead of
				// moving the window.
				CorrectScrollScale();
			}
			get{ return m_WindowMinimum;}
		}

		public override object WindowMaximum
		{
			set
			{
				m_WindowMaximum = double.Parse( value.ToString());
				CorrectScrollScale();
			}
			get{ return m_WindowMaximum;}
		}

		public override object WindowInterval
		{
			set
			{
				m_WindowInterval = double.Parse( value.ToString());
				// The interval is clamped so one step never spans more than the visible window.
				if ( m_WindowInterval > (double)WindowRange )
					m_WindowInterval = (double)WindowRange;
			}
			get{ return m_WindowInterval; }
		}

		public override object WindowRange
		{
			get{ return m_WindowMaximum - m_WindowMinimum; }
		}

		public override object TotalRange
		{
			get{ return dataMax - dataMin; }
		}
		public override double IntervalPercentageWindow
		{
			set
			{
				m_WindowInterval = ( value * (double)WindowRange / 100.0 );
			}
			get{ return (m_WindowInterval * 100.0 / (double)WindowRange);}
		}
		public override double IntervalPercentageTotal
		{
			set
			{
				m_WindowInterval = ( value * (double)TotalRange / 100.0 );
			}
			get{ return ( (m_WindowInterval * 100.0) / (double)TotalRange );}
		}
		public override void IntervalCountWindow(int n)
		{
			// n of zero yields an infinite interval; callers must pass a positive count.
			m_WindowInterval = (double)WindowRange / n;
		}
		public override void IntervalCountTotal(int n)
		{
			m_WindowInterval = (double)TotalRange / n;
		}
		public override void IntervalFit(double totalWidth, double itemWidth)
		{
			// Uses the property setter, not the field, so the result is also clamped to the window
			// range.
			WindowInterval = (double)TotalRange * itemWidth / totalWidth;
		}
		private void CorrectScrollScale()
		{
			// Scale is the visible fraction of the data range, e.g. window 40..60 over data 0..100
			// gives 0.2.
			m_Scale = (double) WindowRange/ (double)TotalRange;
			// Scroll is the window's offset as a fraction of the slack (total range minus window
			// range). When the window covers the whole range, Scale is 1, there is no slack and
			// Scroll is 0.
			m_Scroll = m_Scale == 1 ? 0 : ((m_WindowMinimum - dataMin)/((1.0-m_Scale) * (double)TotalRange));
		}

		protected override void CorrectWindowMinMax()
		{
			// Inverse of CorrectScrollScale: it rebuilds the window from Scroll and Scale, so the
			// window keeps its relative position when Minimum or Maximum change. Example: data
			// 0..100, Scale 0.2, Scroll 0.5 gives window 40..60.
			m_WindowMinimum = dataMin + m_Scroll*(1.0 - m_Scale)* (double)TotalRange;
			m_WindowMaximum = m_WindowMinimum + m_Scale*(double)TotalRange;
		}
		#endregion

		#region Map
		/// <summary>
		/// Maps a value from the actual axis range onto the map range. Enables the labels to be drawn, among other things.
		/// </summary>
		/// <param name="d_i">Location along axis in in data coordinates.</param>
		/// <returns>The parallel location along the map. (<1 behind 1->0, >0 inside.)</returns>
		public override double Map(object d_i)
		{
			double d1 = double.Parse( d_i.ToString());
			if(RulerType == NumericAxisType.Logarithmic)
				return logmap(d1);
			return linear(d1);
		}
		/// <summary>
		/// Maps (in proportion) a value from the actual axis range onto the map range. Used to find out where to draw an item.
		/// </summary>
		/// <param name="d_i">Location along axis in in data coordinates.</param>
		/// <returns>The parallel location along the map. (<1 behind 1->0, >0 inside.)</returns>
		private double linear(double d_i)
		{
			// Linear window mapping: window 40..60 onto map 0..1 puts 50 at 0.5; values outside
			// the window land below MapMinimum or beyond MapMinimum + MapRange.
			return MapMinimum + MapRange*((d_i - m_WindowMinimum)/((double)WindowRange));
		}
		/// <summary>
		/// Maps (in proportion) a value from the actual axis range onto the map range. Used to find out where to draw an item.
		/// </summary>
		/// <param name="d_i">Location along axis in in data coordinates.</param>
		/// <returns>The parallel location along the map. (<1 behind 1->0, >0 inside.)</returns>
		private double logmap( double d_i)
		{
			// A zero value maps as exponent 1 because the log of zero is undefined; the sign of a
			// negative value is dropped, so -100 and 100 map to the same position.
			double exponentOfD_i = (d_i == 0) ? 1 :  Math.Log(Math.Abs(d_i),LogBase);
			return MapMinimum + MapRange*((exponentOfD_i - Exponent_min)/Exponent_Range);
		}
		/// <summary>
		/// This maps a MAP proportional point to the actual location along the axis. (inverse for numeronical axes)
		/// </summary>
		/// <param name="d_i">Value along the MAP should actually not move if it is not inside the bounds.</param>
		/// <returns>value along the axis in axis coords.</returns>
		public override object MapInverse( double d_i)
		{
			if(RulerType == NumericAxisType.Logarithmic)
				return logmapInverse(d_i);
			return linearInverse(d_i);
		}
		private double linearInverse( double m_i)
		{
			// Inverse of linear: map position MapMinimum returns the window minimum, and
			// MapMinimum + MapRange returns the window maximum.
			return m_WindowMinimum + (m_i - MapMinimum)*(double)WindowRange/MapRange;
		}
		private double logmapInverse( double d_i)
		{
			// Inverse of logmap: the map position gives back the exponent, and LogBase raised to
			// it the (positive) data value.
			double exponentOfD_i = Exponent_min + Exponent_Range*((d_i - MapMinimum)/MapRange);
			return Math.Pow(LogBase, exponentOfD_i);
		}
		#endregion


		/// <summary>
		/// Returns whether the item is currently within the bounds of the axis.
		/// </summary>
		/// <param name="d_i">object value of item.</param>
		/// <returns>True if within, false otherwise.</returns>
		public override bool ItemVisible( object d_i)
		{
			double value = double.Parse( d_i.ToString());
			return value >= m_WindowMinimum && value <= m_WindowMaximum;
        }

        #region Constructor

        private double data_increment=1;

		/// <summary>
		/// Constructor for a value based axis.
		/// </summary>
		/// <param name="component">IChartComponent proxy.</param>
		/// <param name="core">ChartCore of the chart.</param>
		public NumericAxis3D(IChartComponent component, ChartCore core, AxisNumber axisNumber) : base(component, core, axisNumber)
		{
            this.axisType = LinearAxisType.NumericData;

            if (this.axisNumber == AxisNumber.X_Axis)
            {
                this.labelStyle = DefaultConstants.D_AxisXLabelStyle;
            }
            else
            {
                this.labelStyle = DefaultConstants.D_AxisYLabelStyle;
            }
            if (this.axisType == LinearAxisType.ItemRowLabeling ||
                    this.axisType == LinearAxisType.ItemColumnLabeling)
            {
                this.itemLabelFormat = "<ITEM_LABEL>";
            }
            else
            {
                this.itemLabelFormat = "<DATA_VALUE:00.##>";
            }
		}

		#endregion

        #region FillSceneGraph Non Stacked

        /// <summary>
        /// Adds prims describing the axis to the scene graph provided. 
        /// </summary>
        /// <param name="scene"> SceneGraph into which to pass prims.</param>
        public void FillSceneGraphNonStacked(SceneGraph scene)
        {
            base.FillSceneGraph( scene );		// interior

            #region Label increment and start

            // An empty range (min equal to max) falls back to the data's own extent.
            if (dataMin == dataMax)
            {
                dataMin = data.GetDataMin();
                dataMax = data.GetDataMax();
            }


            bool useCustomMinMax = false;
            double min = dataMin, max = dataMax;
            if (RangeType == AxisRangeType.Custom)
            {
                useCustomMinMax = true;
                // A custom range can only widen the data range, never narrow it.
                min = Math.Min(dataMin, RangeMin);
                max = Math.Max(dataMax, RangeMax);
            }

            if ((drawingStyle & 2) > 0)
            {
                if (this.axisType == LinearAxisType.ItemRowLabeling)
                {
                    // Item labelling puts one step between adjacent rows; a single row makes the
                    // divisor zero.
                    data_increment = Math.Abs(max - min) / (data.GetRowCount() - 1);
                }
                else if (this.axisType == LinearAxisType.ItemColumnLabeling)
                {
                    data_increment = Math.Abs(max - min) / (data.GetColumnCount() - 1);
                }
                else if ((drawingStyle & 4) > 0)
                {
                    // Percentage mode: tickPercentage 20 on range 0..50 gives an increment of 10.
                    data_increment = tickPercentage * Math.Abs(max - min) / 100.0;
                }
                else if (tickInterval != 0)
                {
                    data_increment = tickInterval;
                }
                else
                {
                    // Fallback gives about ten label steps across the range.
                    data_increment = Math.Abs(max - min) * 0.1;
                }
            }

            double mod = 0;

            if (this.axisType == LinearAxisType.NumericData)
            {
                // The offset applies only when the range crosses zero (product negative);
                // otherwise labels start exactly at the minimum.
                if (min * max < 0)
                {
                    mod = Math.Abs(min) % data_increment;
                }
            }

            double s_i_real = min + mod;

            // A quarter-step tolerance lets the last label at the maximum survive floating-point
            // drift from repeated addition.
            double smallBuffer = Math.Abs(data_increment / 4);

            #endregion

            #region X_AXIS labeling...

            if ((drawingStyle & 65536) > 0 &&
                (drawingStyle & 1048576) > 0)
            {
                while (s_i_real < max + smallBuffer /*checks if less than with a little fudge room */)
                {

                    Vector3D pos = AxisDataPointLinear3D(this.startPoint, this.endPoint, min, max, (float)s_i_real);

                    if ((drawingStyle & 262144) > 0)
                    {
                        if (this.labelArray != null &&
                            (int)s_i_real >= 0 && this.labelArray.Length > (int)s_i_real )
                            this.ChartCore.Environment["ITEM_LABEL"] = this.labelArray[ (int) s_i_real];
                        else
                            this.ChartCore.Environment["DATA_VALUE"] = s_i_real;

                        this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                        drawLabel(scene, pos, LabelFormatter.replaceKeywords(this.Core.Environment, this.itemLabelFormat));
                    }

                    s_i_real += data_increment;
                }

            }
            #endregion

            #region Y_AXIS Labeling...

            if ((drawingStyle & 32768) > 0 &&
                     (drawingStyle & 1048576) > 0)
            {
                // This loop continues from wherever the X-axis loop stopped, so when both axis
                // flags are set it draws no extra labels.
                while (s_i_real < max + smallBuffer)
                {
                    Vector3D pos = AxisDataPointLinear3D(this.startPoint, this.endPoint, min, max, (float)s_i_real);

                    if ((drawingStyle & 262144) > 0)
                    {

                        if (this.labelArray != null &&
                            (int)s_i_real >= 0 && this.labelArray.Length > (int)s_i_real)
                            this.ChartCore.Environment["ITEM_LABEL"] = this.labelArray[(int)s_i_real];
                        else
                            this.ChartCore.Environment["DATA_VALUE"] = s_i_real;

                        this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                        drawLabel(scene, pos, LabelFormatter.replaceKeywords(this.Core.Environment, this.itemLabelFormat));
                    }

                    s_i_real += data_increment;
                }
            }
            #endregion

            
            double majorincrement;

            if (useCustomMinMax)
            {
                // Tick spheres and grid spans are always at tenths of the range, independent of
                // the label increment.
                majorincrement = (max - min) * 0.1;
                // The half-step margin makes sure the tick at the maximum is still drawn despite
                // accumulated rounding.
                for (double twod_i = min; twod_i < max + majorincrement / 2; twod_i += majorincrement)
                {
                    Vector3D realPosition = AxisDataPointLinear3D(this.startPoint, this.endPoint, min, max, twod_i);
                    // Builds a new Color from the ARGB parts of the grid line colour for each
                    // primitive.
                    Color toDrawColor = Color.FromArgb(majorGridLineColor.A, majorGridLineColor.R, majorGridLineColor.G, majorGridLineColor.B);

                    if ((drawingStyle & 1048576) > 0)
                    {
                        Sphere tickMark = new Sphere(realPosition, 2, toDrawColor, toDrawColor);
                        tickMark.Path = Path;
                        scene.Add(tickMark);  // adds a point where the next tick  will be drawn.
                    }
                    if ((drawingStyle & 256) > 0)
                    {
                        drawSpan(scene, realPosition);
                    }

                }
            }
            else
            {
                majorincrement = (dataMax - dataMin) * 0.1;
                for (double twod_i = dataMin; twod_i < dataMax + majorincrement / 2; twod_i += majorincrement)
                {
                    Vector3D realPosition = AxisDataPointLinear3D(this.startPoint, this.endPoint, dataMin, dataMax, twod_i);
                    Color toDrawColor = Color.FromArgb(majorGridLineColor.A, majorGridLineColor.R, majorGridLineColor.G, majorGridLineColor.B);

                    if ((drawingStyle & 1048576) > 0)
                    {
                        Sphere tickMark = new Sphere(realPosition, 2, toDrawColor, toDrawColor);
                        tickMark.Path = Path;
                        scene.Add(tickMark);  // adds a point where the next tick  will be drawn.
                    }
                    if ((drawingStyle & 256) > 0)
                    {
                        drawSpan(scene, realPosition);
                    }

                }
            }
        }
        #endregion

        #region FillSceneGraph
        /// <summary>
        /// Adds prims describing the axis to the scene graph provided. 
        /// </summary>
        /// <param name="scene"> SceneGraph into which to pass prims.</param>
        public override void FillSceneGraph( SceneGraph scene)
		{
            // Stacked axes use fixed or stacked ranges, so the two drawing paths are kept
            // separate.
            if(this.stackIt)
            {
                this.FillSceneGraphStacked( scene );
                return;
            }

            this.FillSceneGraphNonStacked( scene );
            return;
        }
        #endregion

        #region FillSceneGraph Stacked
        /// <summary>
        /// Adds prims describing the axis to the scene graph provided. 
        /// </summary>
        /// <param name="scene">SceneGraph into which to pass prims.</param>
        public void FillSceneGraphStacked( SceneGraph scene)
        {
            base.FillSceneGraph( scene );		// interior 

            #region calibrating the dataMin and dataMax

            if ( stackStyle == StackStyle.Complete)
            {
                // Percentage stacks use 0..100 when all data is non-negative, otherwise -100..0;
                // mixed-sign data also gets -100..0.
                if ( data.GetDataMax() >= 0 && data.GetDataMin() >= 0 )
                {
                    dataMin = 0;
                    dataMax = 100;
                }
                else
                {
                    dataMin = -100;
                    dataMax = 0;
                }           
            }
            #endregion


            #region Label increment and start


            if ((drawingStyle & 2) > 0)
            {
                if (this.axisType == LinearAxisType.ItemRowLabeling)
                {
                    data_increment = Math.Abs(dataMax - dataMin) / (data.GetRowCount() - 1);
                }
                else if (this.axisType == LinearAxisType.ItemColumnLabeling)
                {
                    data_increment = Math.Abs(dataMax - dataMin) / (data.GetColumnCount() - 1);
                }
                else if ((drawingStyle & 4) > 0)
                {
                    data_increment = tickPercentage * Math.Abs(dataMax - dataMin) / 100.0;
                }
                else if (tickInterval != 0)
                {
                    data_increment = tickInterval;
                }
                else
                {
                    data_increment = Math.Abs(dataMax - dataMin) * 0.1;
                }
            }

            double mod = 0;

            if (this.axisType == LinearAxisType.NumericData)
            {
                if (dataMin * dataMax < 0)
                {
                    mod = Math.Abs(dataMin) % data_increment;
                }
            }

            double s_i_real = dataMin + mod;

            double smallBuffer = Math.Abs(data_increment / 4);   

            #endregion

            #region X_AXIS labeling...

            if ((drawingStyle & 65536) > 0 &&
                (drawingStyle & 1048576) > 0)
            {

                while (s_i_real < dataMax + smallBuffer /*checks if less than with a little fudge room */ )
                {
                    Vector3D pos = AxisDataPointLinear3D(this.startPoint, this.endPoint, dataMin, dataMax, (float)s_i_real);

                    if ((drawingStyle & 262144) > 0)
                    {
                        if (this.labelArray != null &&
                            (int)s_i_real >= 0 && this.labelArray.Length > (int)s_i_real )
                            this.ChartCore.Environment["ITEM_LABEL"] = this.labelArray[ (int) s_i_real] ;
                        else
                            this.ChartCore.Environment["DATA_VALUE"] = s_i_real;
                        
                        this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                        drawLabel( scene, pos, LabelFormatter.replaceKeywords( this.Core.Environment, this.itemLabelFormat ) );
                    }

                    s_i_real += data_increment;
                }
            }
            #endregion

            #region Y_AXIS Labeling...

            if ((drawingStyle & 32768) > 0 &&
                   (drawingStyle & 1048576) > 0)
            {
                while (s_i_real < dataMax + smallBuffer)
                {
                    Vector3D pos = AxisDataPointLinear3D(this.startPoint, this.endPoint, dataMin, dataMax, (float)s_i_real);

                    if ((drawingStyle & 262144) > 0)
                    {
                        if (this.labelArray != null &&
                            (int)s_i_real >= 0 && this.labelArray.Length > (int)s_i_real)
                            this.ChartCore.Environment["ITEM_LABEL"] = this.labelArray[(int)s_i_real];
                        else
                            this.ChartCore.Environment["DATA_VALUE"] = s_i_real;
                        
                        this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                        drawLabel(scene, pos, LabelFormatter.replaceKeywords( this.Core.Environment, this.itemLabelFormat ) );
                    }

                    s_i_real += data_increment;
                }
            }
            #endregion


            // The float literal gives slightly different tenth steps than the double 0.1 used in
            // the non-stacked path.
            double majorincrement = (dataMax - dataMin) * 0.1f;
            for (double twod_i = dataMin; twod_i < dataMax + majorincrement/2; twod_i += majorincrement)
            {
                Vector3D realPosition = AxisDataPointLinear3D(this.startPoint, this.endPoint, dataMin, dataMax, twod_i);
                Color toDrawColor = Color.FromArgb(majorGridLineColor.A, majorGridLineColor.R, majorGridLineColor.G, majorGridLineColor.B);

                if ((drawingStyle & 1048576) > 0)
                {
                    // Stacked tick markers use radius 3, larger than the radius 2 used in the
                    // non-stacked path.
                    Sphere tickMark = new Sphere(realPosition, 3, toDrawColor, toDrawColor);
                    tickMark.Path = Path;
                    scene.Add(tickMark);  // adds a point where the next tick  will be drawn.
                }
                if ((drawingStyle & 256) > 0)
                {
                    drawSpan(scene, realPosition);
                }
            }
        }
		#endregion
	}
}
