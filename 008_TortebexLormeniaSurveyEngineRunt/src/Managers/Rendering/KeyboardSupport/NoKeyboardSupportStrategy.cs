/*
 * Keyboard support strategy that appends nothing, so no hidden __type input is rendered.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.KeyboardSupport
{
    public class NoKeyboardSupportStrategy : IKeyboardSupportStrategy
    {
        public void Apply(StringBuffer questionAreaBuffer, VisualElement question, string selfClosingTag)
        {
        }
    }
}
