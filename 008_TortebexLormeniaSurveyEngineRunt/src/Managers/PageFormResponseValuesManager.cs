/*
 * Fills the questions of a page form with response values read from the current runtime context.
 * The public Fill walks the form's questions and picks a typed overload by each question's runtime
 * type. Single and open questions take one question-level value, while multi and grid questions
 * take a value and an "_other" text per answer. A 3D grid recurses into its sub-questions through
 * the same dispatcher, then fills "other" text on its own answers. Every read goes through
 * RuntimeContextProvider.CurrentContext, so a context must be current before Fill is called.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Helper to fill page form question with response values
    /// </summary>
    public sealed class PageFormResponseValuesManager
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so it is used only
        /// through its static Fill.
        /// </summary>
        private PageFormResponseValuesManager()
        {
        }

        /// <summary>
        /// Fills a specified pageform retrieving the response values from the current context
        /// </summary>
        /// <param name="pageForm">The page form.</param>
        public static void Fill(PageForm pageForm)
        {
            foreach (QuestionBase q in pageForm.Questions)
            {
                Fill(q);
            }
        }

        private static void Fill(QuestionBase q)
        {
            // The checks run in order, and each match returns. A question matching none of the
            // five types is left unchanged.
            if (q is SingleQuestion)
            {
                Fill((SingleQuestion)q);
                return;
            }

            if (q is MultiQuestion)
            {
                Fill((MultiQuestion)q);
                return;
            }

            if (q is OpenQuestion)
            {
                Fill((OpenQuestion)q);
                return;
            }

            if (q is GridQuestion)
            {
                Fill((GridQuestion)q);
                return;
            }

            if (q is Grid3dQuestion)
            {
                Fill((Grid3dQuestion)q);
            }
        }

        private static void Fill(SingleQuestion q)
        {
            q.Value = RuntimeContextProvider.CurrentContext.GetResponse(q.QuestionId);
            // "Other" text is looked up only when a value exists and its precode maps to an
            // answer. The key is the answer's declarator id plus "_other", so an id "Q1_3" reads
            // "Q1_3_other".
            if (q.Value != null)
            {
                var selectedAnswer = q.GetAnswerFromPrecode(q.Value);
                if (selectedAnswer != null)
                {
                    selectedAnswer.OtherValue = RuntimeContextProvider.CurrentContext.GetResponse(selectedAnswer.DeclaratorId + "_other");
                }
            }
        }

        private static void Fill(MultiQuestion q)
        {
            FillAnswers(q);
        }

        private static void Fill(OpenQuestion q)
        {
            q.Value = RuntimeContextProvider.CurrentContext.GetResponse(q.QuestionId);
        }

        private static void Fill(GridQuestion q)
        {
            FillAnswers(q);
        }

        private static void Fill(Grid3dQuestion q)
        {
            foreach (var subQ in q.Questions)
            {
                // The cast to QuestionBase makes the call bind to the dispatching overload, so
                // each sub-question is routed by its runtime type.
                Fill((QuestionBase)subQ);
            }

            foreach (var answer in q.Answers)
            {
                // Here only answers flagged IsOther get "other" text, unlike FillAnswers, which
                // reads it for every answer.
                if (answer.IsOther)
                {
                    answer.OtherValue = RuntimeContextProvider.CurrentContext.GetResponse(answer.DeclaratorId + "_other");
                }
            }
        }

        private static void FillAnswers(QuestionWithAnswers q)
        {
            foreach (var answer in q.Answers)
            {
                answer.Value = RuntimeContextProvider.CurrentContext.GetResponse(answer.DeclaratorId);
                answer.OtherValue = RuntimeContextProvider.CurrentContext.GetResponse(answer.DeclaratorId + "_other");
            }
        }
    }
}
