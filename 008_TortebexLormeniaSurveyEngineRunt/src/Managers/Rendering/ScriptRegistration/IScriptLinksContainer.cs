/*
 * Holds script links and can add, clear, list and render them, and add a version to a resource
 * URL.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptRegistration
{
	public interface IScriptLinksContainer
	{
		IEnumerable<string> ScriptLinks { get; }

		void Clear();

		void Render();

		void Add(string scriptLink);

		IEnumerable<string> GetScripts();

		string AddVersionToResource(string resourceUrl);
	}
}
