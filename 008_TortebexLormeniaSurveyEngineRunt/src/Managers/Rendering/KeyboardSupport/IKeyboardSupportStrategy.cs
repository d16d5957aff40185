/*
 * Strategy that adds keyboard support for one question to the question area buffer, using the
 * given self-closing tag.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.KeyboardSupport
{
	public interface IKeyboardSupportStrategy
	{
		void Apply(StringBuffer questionAreaBuffer, VisualElement question, string selfClosingTag);
	}
}
