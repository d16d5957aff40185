/*
 * Base for desktop 3D-grid templates that render one answer of a question: it keeps the question
 * and answer and builds HTML ids from them, and Render returns TransformText's output.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Desktop
{
	internal abstract class Grid3DDesktopInnerAnswerTemplate<T> : TemplateBase where T : QuestionWithAnswersViewModel
	{
	    protected readonly T Question;
        protected readonly AnswerViewModel Answer;

        protected string GetAnswerId()
        {
            // For question "q1" and answer "a2" this gives "desktop_q1_a2".
            return "desktop_" + Question.QuestionId + "_" + Answer.Code;
        }

        protected string GetScaleId(AnswerViewModel scale)
        {
            // Adds the scale code to the answer id, so scale "s3" gives "desktop_q1_a2_s3".
            return "desktop_" + Question.QuestionId + "_" + Answer.Code + "_" + scale.Code;
        }

        public Grid3DDesktopInnerAnswerTemplate(T question, AnswerViewModel answer)
        {
            Question = question;
            Answer = answer;
        }

        public string Render()
		{
			return TransformText();
		}
	}
}
