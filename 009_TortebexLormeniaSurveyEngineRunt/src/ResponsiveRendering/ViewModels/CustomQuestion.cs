/*
 * Custom question data. Only Id and SettingsJson are written by Newtonsoft.Json; [JsonIgnore]
 * keeps the rendering flag and the script and style links out of the JSON.
 */
using Newtonsoft.Json;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
	public class CustomQuestion
	{
		public string Id { get; set; }

		public string SettingsJson { get; set; }

		[JsonIgnore]
		public bool DisableDefaultRendering { get; set; } = false;

		[JsonIgnore]
		public string RuntimeScriptLink { get; set; }

		[JsonIgnore]
		public string[] DependencyScriptLinks { get; set; }

		[JsonIgnore]
		public string[] DependencyStyleLinks { get; set; }
	}
}
