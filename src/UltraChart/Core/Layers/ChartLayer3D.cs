using System;
using System.Xml; //XmlReader, XmlTextReader, XmlWriter, XmlTextWriter
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series; 
using Infragistics.UltraChart.Resources; 

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Encapsulates the specifics regarding how a Cartesian3DChart behaves.
	/// </summary>
	public class ChartLayer3D : ChartLayer
	{

		#region Constructors

		/// <summary>
		/// The following is the Cartesian3DChart Constructor.
		/// </summary>
		/// <param name="component">The component that will be drawing the Cartesian3DChart.</param>
		/// <param name="core">The core instance that this instance of the Cartesian3DChart is going to be associated with.</param>
		public ChartLayer3D(IChartComponent component, ChartCore core) : base(component,core)
		{
		}
		
		#endregion // Constructors
        
		#region InitAdvanceAxis
        /// <summary>
        /// Sets the data range and the screen mapping range of the requested axis.
        /// </summary>
        /// <param name="axisNum">The axis to initialize.</param>
        /// <param name="worldMax">The maximum data value.</param>
        /// <param name="worldMin">The minimum data value.</param>
        /// <param name="screenMax">The maximum mapped coordinate.</param>
        /// <param name="screenMin">The minimum mapped coordinate.</param>
        /// <returns>The initialized axis, or null if the axis is not present.</returns>
        protected override IAdvanceAxis InitAdvanceAxis(AxisNumber axisNum, double worldMax, double worldMin, int screenMax, int screenMin)
		{
            // Stays null when the requested axis is missing from Grid or is not an IAdvanceAxis,
            // and it is then returned as null.
            IAdvanceAxis axis=null;

            switch (axisNum)
            {
                case AxisNumber.X_Axis: axis = Grid["X"] as IAdvanceAxis;
                    break;
                case AxisNumber.Y_Axis: axis = Grid["Y"] as IAdvanceAxis;
                    break;
                case AxisNumber.Z_Axis: axis = Grid["Z"] as IAdvanceAxis; 
                    break;
                case AxisNumber.X2_Axis: axis = Grid["X2"] as IAdvanceAxis;
                    break;
                case AxisNumber.Y2_Axis: axis = Grid["Y2"] as IAdvanceAxis;
                    break;
            }

            // Reaching axis members through a null axis throws NullReferenceException, which is
            // caught here, so a missing axis yields null instead of an exception.
            try
            {
                switch ( axis.RangeType )
                {
                    case AxisRangeType.Automatic:
                        axis.Maximum = worldMax;
                        axis.Minimum = worldMin;
                        break;
                    
                    // Custom ranges are used exactly as set only by unstacked bar, column, line
                    // and heatmap layers. Every other layer, and every stacked layer, widens the
                    // user range to take in the data. For example, a range of 0..50 with data
                    // 0..80 becomes 0..80.
                    case AxisRangeType.Custom:
                        if (!Stacked)
                        {
                            if (this is Bar3DLayer || this is Column3DLayer || this is Line3DLayer || this is Heatmap3DLayer)
                            {
                                axis.Maximum = axis.RangeMax;
                                axis.Minimum = axis.RangeMin;
                            }
                            else
                            {
                                axis.Maximum = Math.Max(axis.RangeMax, worldMax);
                                axis.Minimum = Math.Min(axis.RangeMin, worldMin);
                            }
                            
                        }
                        else
                        {
                            axis.Maximum = Math.Max(axis.RangeMax, worldMax);
                            axis.Minimum = Math.Min(axis.RangeMin, worldMin);
                        }
                        break;
                }

                // The screen mapping is set whatever the range type is, so a range type that no
                // case handles keeps its existing data range but still gets the mapping.
                axis.MapMaximum = screenMax;
                axis.MapMinimum = screenMin;
            }
            catch( System.NullReferenceException ){}

			return axis;
		}

        /// <summary>
        /// Calculates the inner bounds and sizes the 3D volume as a cube of the smaller inner dimension.
        /// </summary>
        protected override void CalculateInnerBounds()
        {
            base.CalculateInnerBounds();

            // The volume is a cube whose side is the shorter inner side. For example, inner bounds
            // of 400x300 give a 300x300x300 volume.
            int minDimension = Math.Min((int)innerBounds.Width, (int)innerBounds.Height);

            volume = new Vector3D(minDimension, minDimension, minDimension);
        }
		#endregion //InitAdvanceAxis

        #region FillSceneGraph
		/// <summary>
		/// Adds the Cartesian3DChart geometry to the scene graph.
		/// </summary>
		public override void FillSceneGraph ( SceneGraph scene )
        {
			base.FillSceneGraph( scene );

            // The device epoch is added after the base geometry so that it follows it in the scene
            // and carries this layer's path.
            Epoch dev = Epoch.DeviceInit(innerBounds);
            dev.Path = this.Path;
            scene.Add(dev);
        }
		#endregion // Method FillSceneGraph

    }
}
