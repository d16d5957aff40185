/*
 * Appends one hidden __type input for a question. For a Question it uses the question's number as
 * the id, the input layout's question type as the value, and adds a questionId attribute. Any
 * other visual element gets id "0", value "Info" and no questionId.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.KeyboardSupport
{
    public class HandleKeyboardSupportStrategy : IKeyboardSupportStrategy
    {
        public void Apply(StringBuffer questionAreaBuffer, VisualElement question, string selfClosingTag)
        {
            var questionIdValue = string.Empty;
            var questionNumberValue = "0";
            var questionType = "Info";

            var trt = question as Question;
            if (trt != null)
            {
                var q = trt;
                questionIdValue = string.Format("questionId=\"{0}\"", question.Id);
                questionNumberValue = q.number;
                questionType = q.InputLayout.questionType;
            }

            // The format string has no closing '>', so selfClosingTag must end the tag. For
            // example, number "5", Id "Q1", type "Grid" and tag " />" give <input type="hidden"
            // name="__type" id="5" questionId="Q1" value="Grid" />.
            questionAreaBuffer.append(string.Format("<input type=\"hidden\" name=\"__type\" id=\"{0}\" {3} value=\"{1}\"{2}",
                questionNumberValue,
                questionType,
                selfClosingTag,
                questionIdValue
                ));
        }
    }
}
