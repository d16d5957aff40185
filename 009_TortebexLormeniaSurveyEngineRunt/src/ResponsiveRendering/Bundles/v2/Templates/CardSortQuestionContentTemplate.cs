/*
 * Renders a card sort question as HTML: one drop zone per scale that lists the answers already
 * placed on it, then one zone that holds every answer not yet placed. Placement is read from
 * Question.Values, a map from an answer code to the code of the scale it sits on, so an answer
 * appears in at most one zone. TransformText drives the output. It calls the private helpers for
 * ids, counters, the layout modifier class and the grid row style of each cell, and it writes
 * everything into the inherited GenerationEnvironment, whose text it returns.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates {
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// Template bound to a GridViewModel whose Scales are the target groups and whose Answers are
    /// the cards; the base class supplies Question and the id helpers used in the markup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CardSortQuestionContentTemplate : QuestionContentTemplate<GridViewModel> {
        /// <summary>
        /// Passes the question to the base, which exposes it as Question to every helper below.
        /// </summary>
        public CardSortQuestionContentTemplate(GridViewModel question) : 
                base(question) {
        }
        
        /// <summary>
        /// Builds the drop zone id from the question id and the scale code, e.g. question Q1 and
        /// scale 2 give Q1_scale_2.
        /// </summary>
        private string ScaleId(AnswerViewModel scale) {
            return Question.QuestionId + "_scale_" + scale.Code;
        }

        /// <summary>
        /// An answer counts as placed when its code is a key in Question.Values, whichever scale it
        /// maps to; the unplaced zone uses this to skip placed answers.
        /// </summary>
        private bool IsSelected(AnswerViewModel answer) {
            return Question.Values.ContainsKey(answer.Code);
        }

        /// <summary>
        /// Subtracts the number of placement entries from the number of answers, e.g. 10 answers
        /// with 3 placed gives 7, shown as the remaining count.
        /// </summary>
        private int GetNonSelectedAnswersCount() {
            return Question.Answers.Count() - Question.Values.Count();
        }

        /// <summary>
        /// Counts placement entries whose scale code equals this scale's code, which gives the
        /// number of cards on that scale.
        /// </summary>
        private int GetSelectedAnswersCount(AnswerViewModel scale) {
            return Question.Values.Values.Where(scaleCode => scaleCode == scale.Code).Count();
        }

        /// <summary>
        /// Keeps the order of Question.Answers, not the order in which answers were placed, and
        /// filters to those whose mapped scale code equals scaleCode.
        /// </summary>
        private IEnumerable<AnswerViewModel> GetSelectedAnswers(string scaleCode) {
            IEnumerable<string> selectedAnswerCodes = Question.Values.Where(value => value.Value == scaleCode).Select(value => value.Key);
            return Question.Answers.Where(answer => selectedAnswerCodes.Contains(answer.Code));
        }

        /// <summary>
        /// Casts the stored integer to CardSortLayouts; any value other than the three named
        /// layouts, including an undefined number, falls back to the bottom-top modifier.
        /// </summary>
        private string GetLayoutModifier() {
            switch ((CardSortLayouts)Question.CardSortLayout) {
                case CardSortLayouts.TopBottom: return "cf-card-sort--top-bottom";
                case CardSortLayouts.LeftRight: return "cf-card-sort--left-right";
                case CardSortLayouts.RightLeft: return "cf-card-sort--right-left";
                default: return "cf-card-sort--bottom-top";
            }
        }

        private string GetAnswersContainerStyle() {
            // The unplaced zone takes grid row 1 in the top-bottom layout; every other layout,
            // left-right and right-left included, uses integer division on the scale count, e.g. 7
            // scales give 7 / 3 + 2 = 4.
            var selectedAnswersRowCount = Question.CardSortLayout == (int)CardSortLayouts.TopBottom ? 1 : Question.Scales.Count() / 3 + 2;
            return string.Format(@"style=""-ms-grid-row:{0};""", selectedAnswersRowCount);
        }

        /// <summary>
        /// scaleNumber is one-based and a float, so the division keeps its fraction before rounding
        /// up and three scales share each grid row; top-bottom adds one row so row 1 stays for the
        /// unplaced zone, e.g. scale 4 gives ceil(1.33) = 2, or 3 in top-bottom.
        /// </summary>
        private string GetScaleContainerStyle(float scaleNumber) {
            var scaleRowCount = Question.CardSortLayout == (int)CardSortLayouts.TopBottom ? (System.Math.Ceiling(scaleNumber / 3) + 1) : System.Math.Ceiling(scaleNumber / 3);
            return string.Format(@"style=""-ms-grid-row:{0};""", scaleRowCount);
        }

        /// <summary>
        /// Returns the stored free text for an other answer, passed through Encode because it goes
        /// into a value attribute, or null when the question holds no text for that code.
        /// </summary>
        private string OtherValue(AnswerViewModel answer) {
            if (Question.OtherValues.ContainsKey(answer.Code)) {
                return Question.OtherValues[answer.Code].Encode();
            } else {
                return null;
            }
        }

        /// <summary>
        /// Emits markup in document order: the outer wrapper with layout and direction classes,
        /// then one zone per scale, then the unplaced zone; each zone and card carries an id from
        /// the helpers so it can be told apart in the page.
        /// </summary>
        public override string TransformText() {
            this.Write("\r\n<div class=\"cf-card-sort ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetLayoutModifier()));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort")));
            this.Write("\">\r\n\r\n    ");
            // Scales are walked by index so the one-based position scaleIndex + 1 can feed
            // GetScaleContainerStyle.
            for (int scaleIndex = 0; scaleIndex < Question.Scales.Count(); scaleIndex++) {
                this.Write("\r\n    ");
                var scale = Question.Scales.ElementAt(scaleIndex);
                this.Write("    <div class=\"cf-card-sort__layout-cell\" ");
                this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleContainerStyle(scaleIndex + 1)));
                this.Write(">\r\n        <div class=\"cf-card-sort-drop-zone cf-card-sort-drop-zone--selected ");
                this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort-drop-zone")));
                this.Write("\" id=\"");
                this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(scale)));
                this.Write("\">\r\n            <div class=\"cf-card-sort-drop-zone__content\">\r\n                <div class=\"cf-card-sort-answer-list cf-card-sort-answer-list--selected ");
                this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort-answer-list")));
                this.Write("\">\r\n                    <div class=\"cf-card-sort-answer-list__title\">\r\n                        <div class=\"cf-card-sort-answer-list__text\" id=\"");
                this.Write(this.ToStringHelper.ToStringWithCulture(ScaleTextId(scale)));
                this.Write("\">");
                this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
                this.Write("</div>\r\n                        ");
                // Ranking questions omit the per-scale counter, so only the scale title is shown.
                if (!Question.Ranking) {
                    this.Write("                        <div class=\"cf-card-sort-answer-list__counter\">");
                    this.Write(this.ToStringHelper.ToStringWithCulture(GetSelectedAnswersCount(scale)));
                    this.Write("</div>\r\n                        ");
                }
                this.Write("                    </div>\r\n                    <div class=\"cf-card-sort-answer-list__items\">\r\n                        ");
                // Only answers mapped to this scale's code are written here, and IsSelected keeps
                // the same answers out of the unplaced zone below.
                foreach (var answer in GetSelectedAnswers(scale.Code)) {
                    this.Write("                        <div class=\"cf-card-sort-answer-list__item cf-card-sort-answer cf-card-sort-answer--selected ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort-answer")));
                    this.Write("\" id=\"");
                    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer.Code)));
                    this.Write("\">                     \r\n                            ");
                    // An other answer becomes a text input carrying its entered text as the value
                    // and the encoded answer text as the placeholder; a plain answer writes its
                    // text in a div.
                    if (answer.IsOther) {
                        this.Write("                                <input class=\"cf-text-box cf-text-box--text-aligned cf-card-sort-answer__other ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                        this.Write("\" type=\"text\" ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                        this.Write(" id=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                        this.Write("\" value=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(OtherValue(answer)));
                        this.Write("\" placeholder=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                        this.Write("\" autocomplete=\"off\"/>\r\n                            ");
                    } else {
                        this.Write("                                <div class=\"cf-card-sort-answer__text\">");
                        this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
                        this.Write("</div>\r\n                            ");
                    }
                    this.Write("                            <div class=\"cf-card-sort-answer__handle\"></div>\r\n                        </div>\r\n                        ");
                }
                this.Write("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n    ");
            }
            // The unplaced zone comes after all scale zones in the markup; its grid row is set
            // separately through GetAnswersContainerStyle.
            this.Write("\r\n    <div class=\"cf-card-sort__layout-stretched-cell\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswersContainerStyle()));
            this.Write(">\r\n        <div class=\"cf-card-sort-drop-zone cf-card-sort-drop-zone--non-selected ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort-drop-zone")));
            this.Write("\">\n            <div class=\"cf-card-sort__layout-stretched-cell-inner-container\">\n                <div class=\"cf-card-sort__layout-stretched-cell-inner-container-cell\">\n                    <div class=\"cf-card-sort-drop-zone__content\">\n                        <div class=\"cf-card-sort-answer-list cf-card-sort-answer-list--non-selected ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort-answer-list")));
            // The counter reads remaining over total, e.g. 7 / 10 when three of ten answers are
            // placed.
            this.Write("\">\r\n                            <div class=\"cf-card-sort-answer-list__title\">\r\n                                <div class=\"cf-card-sort-answer-list__counter\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetNonSelectedAnswersCount()));
            this.Write(" / ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.Answers.Count()));
            this.Write("</div>\r\n                            </div>\r\n                            <div class=\"cf-card-sort-answer-list__items\">\r\n                            ");
            // Walks every answer and skips the placed ones, so unplaced cards keep the original
            // answer order.
            foreach (var answer in Question.Answers) {
                this.Write("                                ");
                if (!IsSelected(answer)) {
                    this.Write("                                <div class=\"cf-card-sort-answer-list__item cf-card-sort-answer ");
                    this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-card-sort-answer")));
                    this.Write("\" id=\"");
                    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer.Code)));
                    this.Write("\">                     \r\n                                    ");
                    // Unlike on a placed card, the other input here is written without a value
                    // attribute, so no entered text is shown in the unplaced zone.
                    if (answer.IsOther) {
                        this.Write("                                        <input class=\"cf-text-box cf-text-box--text-aligned cf-card-sort-answer__other ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                        this.Write("\" type=\"text\" ");
                        this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                        this.Write(" id=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
                        this.Write("\" placeholder=\"");
                        this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text.Encode()));
                        this.Write("\" autocomplete=\"off\"/>\r\n                                    ");
                    } else {
                        this.Write("                                        <div class=\"cf-card-sort-answer__text\">");
                        this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
                        this.Write("</div>\r\n                                    ");
                    }
                    this.Write("\r\n                                    <div class=\"cf-card-sort-answer__handle\"></div>\r\n                                </div>\r\n                                ");
                }
                this.Write("                            ");
            }
            this.Write("                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");
            // All markup written above was collected in the inherited GenerationEnvironment and is
            // returned as one string.
            return this.GenerationEnvironment.ToString();
        }
    }
}
