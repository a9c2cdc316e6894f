using System;
using System.Resources;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The library's messages, read from the SR resources that ship with it.
	/// </summary>
	public class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.UltraChart.Resources.SR", typeof(SR).Assembly);

		public static string GetString(string name)
		{
			return resources.GetString(name);
		}
	}
}
