using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Fills label formats such as "&lt;ITEM_LABEL&gt;: &lt;PERCENT_VALUE:#0.00&gt;%" from the chart's
	/// keyword environment.
	/// </summary>
	public class LabelFormatter
	{
		private static readonly Regex keyword = new Regex("<([A-Z_0-9]+)(?::([^>]*))?>");

		/// <summary>
		/// Replaces each &lt;KEY&gt; or &lt;KEY:format&gt; with the environment's value for KEY, formatted
		/// with the format when one is given. A key the environment lacks is left as it stands.
		/// </summary>
		public static string replaceKeywords(Hashtable environment, string format)
		{
			if (format == null)
				return String.Empty;

			return keyword.Replace(format, delegate(Match match)
			{
				string key = match.Groups[1].Value;
				if (!environment.ContainsKey(key))
					return match.Value;

				object value = environment[key];
				IFormattable formattable = value as IFormattable;
				if (match.Groups[2].Success && formattable != null)
					return formattable.ToString(match.Groups[2].Value, null);

				return Convert.ToString(value);
			});
		}
	}
}
