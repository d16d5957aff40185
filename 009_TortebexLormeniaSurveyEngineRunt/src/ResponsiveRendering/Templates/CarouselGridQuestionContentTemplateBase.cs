/*
 * Works out which grid row a carousel shows first and gives the row and scale checks that carousel
 * templates use when rendering. The constructor picks the current row once from the question's
 * answers and stored values. The IDs, position checks and selection checks are then worked out
 * from the same `Question` each time they are called. Only `IsCurrent` reads the cached
 * `_currentAnswerCode`.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    using System.Linq;
    using ViewModels;
    using ViewModels.Builders.Answers;

    abstract class CarouselGridQuestionContentTemplateBase<T> : QuestionContentTemplate<T> where T : GridViewModelBase
    {
        /// <summary>
        /// Fixed at construction, so values that change on `Question` afterwards do not move the
        /// current row.
        /// </summary>
        protected readonly string _currentAnswerCode;

        protected CarouselGridQuestionContentTemplateBase(T question) : base(question)
        {
            // Runs inside the constructor, so it relies on the base constructor having already set
            // `Question`.
            _currentAnswerCode = FindCurrentAnswerCode();
        }

        protected string FindCurrentAnswerCode()
        {
            // Is the first not answered an answer?
            var firstUnaswer = Question.Answers.FirstOrDefault(answer => !Question.Values.ContainsKey(answer.Code))?.Code;
            // Falls back to the last row when every row has a key in `Values`, and returns null
            // when there are no answers. For example, with rows A, B and C and values {A:"1",
            // B:""}, the result is C: B counts as answered here because its key exists.
            return firstUnaswer ?? Question.Answers.LastOrDefault()?.Code;
        }

        protected string CarouselTextItemId(AnswerViewModel answer)
        {
            // For question "Q1" and answer code "5" this gives "Q1_5_carousel_text". The paging
            // and content IDs differ only in their suffix.
            return Question.QuestionId + "_" + answer.Code + "_carousel_text";
        }

        protected string CarouselPagingItemId(AnswerViewModel answer)
        {
            return Question.QuestionId + "_" + answer.Code + "_carousel_paging";
        }

        protected string CarouselContentItemId(AnswerViewModel answer)
        {
            return Question.QuestionId + "_" + answer.Code + "_carousel_content";
        }

        protected bool IsCurrent(string answerCode)
        {
            return answerCode == _currentAnswerCode;
        }

        /// <summary>
        /// Stricter than the test in `FindCurrentAnswerCode`: a key with a null or empty value is
        /// not complete. In the A, B, C example, B is not complete, yet it is skipped as the
        /// current row.
        /// </summary>
        protected bool IsComplete(string answerCode)
        {
            return Question.Values.ContainsKey(answerCode) && !string.IsNullOrEmpty(Question.Values[answerCode]);
        }

        protected bool IsFirst(string answerCode)
        {
            // When there are no answers, this compares against null.
            return answerCode == Question.Answers.FirstOrDefault()?.Code;
        }

        protected bool IsLast(string answerCode)
        {
            return answerCode == Question.Answers.LastOrDefault()?.Code;
        }

        protected bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
        {
            return IsSelected(answer, scale.Code);
        }

        protected bool IsSelected(AnswerViewModel answer, string scaleCode)
        {
            // A row is selected for a scale when its stored value equals the scale code exactly,
            // using ordinal, case-sensitive string comparison.
            return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scaleCode;
        }
    }
}
