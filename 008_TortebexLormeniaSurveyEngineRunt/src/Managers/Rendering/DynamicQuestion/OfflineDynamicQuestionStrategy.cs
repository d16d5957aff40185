/*
 * Emits the hidden submit input and the empty hidden fields used to post dynamic question updates.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DynamicQuestion
{
    public class OfflineDynamicQuestionStrategy : IDynamicQuestionStrategy
    {
        private readonly StringBuffer _pageAreaBuffer;

        public OfflineDynamicQuestionStrategy(StringBuffer pageAreaBuffer)
        {
            _pageAreaBuffer = pageAreaBuffer;
        }

        public void Apply(Action<StringBuffer, String, String, Boolean> addHiddenInput, String selfClosingTag)
        {
            // selfClosingTag is appended as-is to end the input element, so the caller decides the
            // markup style.
            _pageAreaBuffer.append(String.Format("<input name=\"__dynamicUpdate\" class=\"lormenia-hidden\" id=\"__dynamicUpdate\" type=\"submit\" {0}", selfClosingTag));
            // The delegate performs the rendering, and this strategy only names the fields and
            // passes empty values.
            addHiddenInput(_pageAreaBuffer, "__dqtrigger", "", true);
            addHiddenInput(_pageAreaBuffer, "__triggerhasupdated", "", true);
            addHiddenInput(_pageAreaBuffer, "__islistsearch", "", true);
        }
    }
}
