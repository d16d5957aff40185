using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Lists paths that can be used to include runtime assets for a custom question in a HTML page.
	/// </summary>
	public class CustomQuestionRuntimeLinks
	{
		/// <summary>
		/// A path to the JavaScript entrypoint (setup) function to be added to the HTML page.
		/// </summary>
		public string EntryPoint { get; set; }

		/// <summary>
		/// Paths to the JavaScript files to be added to the HTML page.
		/// </summary>
		public IEnumerable<string> Scripts { get; set; } 

		/// <summary>
		/// Paths to the CSS files to be added to the HTML page.
		/// </summary>
		public IEnumerable<string> Styles { get; set; } 
	}
}
