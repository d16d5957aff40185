/*
 * Renders a capture-order multi-choice question by supplying a ranking view model's data to the
 * shared multi-question base template. The selected codes, the "other" texts and the
 * answer-buttons flag all come from that ranking model.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.Helpers;

    // ReSharper disable once InheritdocConsiderUsage
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    #line 1 "v2\Templates\CaptureOrderMultiQuestionContentTemplate.t4"
    internal class CaptureOrderMultiQuestionContentTemplate : MultiQuestionContentTemplateBase
    {
#line hidden
        protected override IEnumerable<string> SelectedAnswerCodes
        {
            // The selected answers are the keys of the ranking model's Values map, so an answer
            // counts as selected exactly when it has an entry there.
            get { return _rankingQuestion.Values.Keys; }
        }

        protected override IDictionary<string, string> OtherValues
        {
            get { return _rankingQuestion.OtherValues; }
        }

        protected override bool isAnswerButtons
        {
            get { return _rankingQuestion.AnswerButtons; }
        }

        private readonly RankingViewModel _rankingQuestion;

        /// <summary>
        /// The same RankingViewModel is passed to the base constructor in three parameter
        /// positions, and it is also kept here for the overrides above.
        /// </summary>
        public CaptureOrderMultiQuestionContentTemplate(RankingViewModel question, INodeIdProvider nodeIdProvider)
            : base(question, question, question, nodeIdProvider)
        {
            _rankingQuestion = question;
        }
    }
    #line default
    #line hidden
}
