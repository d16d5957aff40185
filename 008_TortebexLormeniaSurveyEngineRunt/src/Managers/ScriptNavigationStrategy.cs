using System;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	/// <summary>
	/// Strategy to use JS or C# script containing navigation functionality
	/// </summary>
	public class ScriptNavigationStrategy
	{
		private readonly string _projectId;

		public ScriptNavigationStrategy(string projectId)
		{
			_projectId = projectId;
		}
		/// <summary>
		/// Script to branch forward in WIX navigation
		/// </summary>
		/// <returns></returns>
		public string GetNextScript()
		{
			return GetNavigationScript(true);
		}

		/// <summary>
		/// Script to branch backward in WIX navigation
		/// </summary>
		public string GetBackScript()
		{
			return GetNavigationScript(false);
		}

		/// <summary>
		/// Script to notify callers of the end of the survey - whether in an iframe or not
		/// </summary>
		public string GetOKScript()
		{
			// Posts to any origin ('*'), so the end-of-survey message reaches the parent whatever
			// its domain; the guard makes it a no-op outside a frame that supports postMessage.
			return "if (window.parent && typeof(window.parent.postMessage) === 'function')" +
				" { window.parent.postMessage({type:'cf-survey-end'},'*'); }";
		}

		/// <summary>
		/// Override this to get navigation script
		/// </summary>
		/// <param name="forward">Navigation direction</param>
		// ReSharper disable once MemberCanBePrivate.Global
		protected virtual string GetNavigationScript(bool forward)
		{
			// Doubled braces are literal in String.Format; the call runs only when a global wix
			// object exists, and the project ID is inserted unescaped in single quotes.
			return String.Format(" if(typeof wix=='object') {{wix.{0}(event, '{1}');}} ", forward ? "nav" : "back", _projectId); //For WIX
		}
	}
}
