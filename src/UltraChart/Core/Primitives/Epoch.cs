using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// The render state changes an epoch can mark in the scene.
	/// </summary>
	public enum EpochType
	{
		DeviceInit,
		FaceWiseDrawing,
		CalculateBB,
		FaceCullingOff,
		FaceCullingOn,
		ObjectWise,
		FaceWise
	}

	/// <summary>
	/// A marker in the scene that changes how the primitives after it are rendered.
	/// </summary>
	public class Epoch : Primitive
	{
		public EpochType Type;

		/// <summary>
		/// The device bounds, kept by a DeviceInit epoch.
		/// </summary>
		public Rectangle Bounds;

		private Epoch(EpochType type)
		{
			this.Type = type;
		}

		/// <summary>
		/// Starts drawing on a device of the given bounds.
		/// </summary>
		public static Epoch DeviceInit(Rectangle bounds)
		{
			Epoch epoch = new Epoch(EpochType.DeviceInit);
			epoch.Bounds = bounds;
			return epoch;
		}

		/// <summary>
		/// Sorts the faces that follow one by one.
		/// </summary>
		public static Epoch FaceWiseDrawing()
		{
			return new Epoch(EpochType.FaceWiseDrawing);
		}

		/// <summary>
		/// Computes the bounding boxes of the objects before it.
		/// </summary>
		public static Epoch CalculateBB()
		{
			return new Epoch(EpochType.CalculateBB);
		}

		/// <summary>
		/// An epoch of the given type.
		/// </summary>
		public static Epoch GetTypeOf(EpochType type)
		{
			return new Epoch(type);
		}
	}

	/// <summary>
	/// Sets the smoothing mode for the primitives that follow it.
	/// </summary>
	public class GraphicsContext : Primitive
	{
		public SmoothingMode RenderingMode = SmoothingMode.Default;

		public void SetRenderingMode(SmoothingMode mode)
		{
			this.RenderingMode = mode;
		}
	}
}
