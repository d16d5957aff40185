/*
 * Serializes any object to JSON for responsive rendering, with camelCase names, string enums and
 * HTML-sensitive characters escaped.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
	public static class ResponsiveJsonHelper
	{
		/// <summary>
		/// Dictionary keys keep their case, while names set by attributes are still camel-cased.
		/// Escaping characters such as &lt; and &amp; lets the output sit inside HTML.
		/// </summary>
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			ContractResolver = new CamelCasePropertyNamesContractResolver
			{
				NamingStrategy = new CamelCaseNamingStrategy(processDictionaryKeys: false, overrideSpecifiedNames: true)
			},
			StringEscapeHandling = StringEscapeHandling.EscapeHtml,
			Converters = new List<JsonConverter> { new StringEnumConverter() }
		};

		public static string ToJson(this object model)
		{
			return JsonConvert.SerializeObject(model, Settings);
		}
	}
}
