/*
 * Writes touch page script output to a TextWriter.
 */
using System.IO;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ScriptRenderer
{
	public interface ITouchScriptRenderer
	{
		void Render(TextWriter w);
	}
}
