/*
 * Builds the answer list of a single-choice question from an external lookup table instead of from
 * the question's own answers. The answers come through the current runtime context by mask and
 * table ID. They are reordered by the question's display order, and each becomes a simple view
 * model that shares the question's field name. No groups are produced.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers
{
    using System.Collections.Generic;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

    public class TableLookupAnswersAndGroupsBuilder : IAnswersAndGroupsBuilder<SingleQuestionModel>
    {
        private readonly TableLookupAnswerViewModelBuilder _answerBuilder;
        private readonly int _languageId;

        public TableLookupAnswersAndGroupsBuilder(IResponseReader responseReader, PageContext pageContext)
        {
            // Takes the language and the display-codes setting from the page context once, at
            // construction.
            _answerBuilder = new TableLookupAnswerViewModelBuilder(responseReader, pageContext.DisplayAnswerCodes);
            _languageId = pageContext.LanguageId;
        }

        public AnswersAndGroups Build(SingleQuestionModel model)
        {
            var answersMaskId = model.AnswersMaskId;
            var lookupTableId = model.LookupTableId;
            // Reads from the ambient `RuntimeContextProvider.CurrentContext`, so a current context
            // must exist when `Build` is called.
            var answers = RuntimeContextProvider.CurrentContext.RetrieveAnswersFromExternalList(answersMaskId, lookupTableId);
            answers = ApplyAnswerOrder(answers, model.AnswerListDisplayOrder);

            var fieldName = model.FieldName;
            // Every view model gets the question's single field name, and none carries a score or
            // "other" data.
            var vms = answers.Select(answer => _answerBuilder.Build(answer.Code, answer.Text, fieldName)).ToList();

            return new AnswersAndGroups(vms, new List<AnswerGroupViewModel>());
        }

        private IEnumerable<ExternalListAnswer> ApplyAnswerOrder(IEnumerable<ExternalListAnswer> answers, TraverseOrderType answerListDisplayOrder)
        {
            // Uses a `Dir` only to work out the order for the requested display order type. Each
            // answer's code and text, in the current language, is loaded into it.
            var dir = new Dir { Order = answerListDisplayOrder };
            foreach (var answer in answers)
            {
                var langText = new LangObj();
                langText[_languageId] = answer.Text;
                dir.Add(answer.Code, false, langText);
            }

            // Joins the computed order back to the answers by lower-cased code, so the output
            // follows the `Dir` order and codes match regardless of case. Answers whose code is
            // missing from the computed order are dropped. If two answers' codes differ only in
            // case, both match each such position.
            return dir.CalculatedOrder.MaskIds()
                .Join(
                    answers,
                    answerCode => answerCode.ToLowerInvariant(),
                    answer => answer.Code.ToLowerInvariant(),
                    (answerCode, answer) => answer);
        }
    }

    public class TableLookupAnswerViewModelBuilder : AnswerViewModelBuilderBase
    {
        public TableLookupAnswerViewModelBuilder(IResponseReader responseReader, bool displayAnswerCodes)
            : base(responseReader, displayAnswerCodes)
        {
        }

        /// <summary>
        /// The code prefix is added when codes are displayed, for example "7: Paris".
        /// </summary>
        public AnswerViewModel Build(string code, string text, string fieldName)
        {
            return new AnswerViewModel
            {
                Code = code,
                Text = BuildAnswerText(code, text),
                FieldName = fieldName
            };
        }
    }
}
