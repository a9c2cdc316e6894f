/*
 * Defines a page-parser control builder whose child-type lookup passes straight to the base
 * ControlBuilder, so nested markup tags resolve exactly as they would under the default builder.
 */
namespace Infragistics.WebUI.UltraWebChart.WebChartHelper
{
	using System;
	using System.Collections;
	using System.Resources;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Drawing.Design;

	using Infragistics.WebUI.UltraWebChart;

	public class UltraWebChartBuilder : System.Web.UI.ControlBuilder
	{
		public UltraWebChartBuilder()
		{
		}

		public override Type GetChildControlType(string tagName, System.Collections.IDictionary attributes)
		{
			return base.GetChildControlType(tagName, attributes);
		}
	}
}
