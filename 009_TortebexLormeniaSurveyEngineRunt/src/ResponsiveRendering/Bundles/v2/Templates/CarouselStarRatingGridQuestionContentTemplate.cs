/*
 * Renders a star-rating grid question as an HTML carousel that shows one answer row at a time.
 * TransformText writes four regions in order. First come back and next buttons, whose state
 * depends on IsFirst and IsLast for _currentAnswerCode. Then come a text strip and a paging strip,
 * each with one entry per answer. Last is one content panel per answer, holding a radiogroup of
 * star items and, when the question has non-scale items, a list of small radio buttons. Per-item
 * state comes from the helper methods at the end of the class, which read Question.Values keyed by
 * answer code and rely on the order of Question.ScaleItems.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using System.Linq;
using System.Collections.Generic;
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Collections.Generic;
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class CarouselStarRatingGridQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.CarouselGridQuestionContentTemplateBase<GridRatingViewModel>
    {
#line hidden
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            // Opens the outer carousel element. Its class attribute is completed by the RTL output
            // written next and closed by the literal after it, so these three writes belong
            // together.
            this.Write("\r\n<div class=\"cf-carousel ");
            
            #line 7 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// ViewModelExtensions.RTL is given the question and the block name, and whatever it returns lands
// in this block's class list. The same pattern is repeated below for each block that takes a
// direction modifier.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-carousel")));
            
            #line default
            #line hidden
            this.Write("\">\r\n    <div class=\"cf-carousel__control\">\r\n        <div class=\"cf-carousel__control-row\">\r\n            ");
            
            #line 10 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // All three back-button values test IsFirst on the same _currentAnswerCode. On the first row the
  // button gets the disabled modifier, tabindex -1 and aria-hidden true, which removes it from
  // keyboard order and from the accessibility tree. Otherwise it gets no modifier, tabindex 0 and
  // aria-hidden false.
  string backActive = IsFirst(this._currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 11 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string backTabIndex = IsFirst(this._currentAnswerCode) ? "-1" : "0"; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 12 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string backAria = IsFirst(this._currentAnswerCode) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 13 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // Mirrors the back-button values using IsLast, so on the last row the next button is disabled,
  // skipped by Tab and hidden from assistive technology.
  string nextActive = IsLast(this._currentAnswerCode) ? "cf-carousel__navigation-button--disabled" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 14 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string nextTabIndex = IsLast(this._currentAnswerCode) ? "-1" : "0"; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 15 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string nextAria = IsLast(this._currentAnswerCode) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-button-" +
                    "-back ");
            
            #line 17 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// backActive is empty when going back is allowed, which leaves only a trailing space inside the
// class attribute.
this.Write(this.ToStringHelper.ToStringWithCulture(backActive));
            
            #line default
            #line hidden
            this.Write("\" role=\"button\" aria-label=\"");
            
            #line 17 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// The label is the backButtonMessage passed to the constructor, written as given.
this.Write(this.ToStringHelper.ToStringWithCulture(this._backButtonMessage));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"");
            
            #line 17 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(backTabIndex));
            
            #line default
            #line hidden
            this.Write("\" aria-hidden=\"");
            
            #line 17 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(backAria));
            
            #line default
            #line hidden
            this.Write("\"></div>\r\n            <div class=\"cf-carousel__text-list\">\r\n            ");
            
            #line 19 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // This is the first of three passes over Question.Answers. The text strip, the paging strip and
 // the content panels each emit one element per answer in this same order, so the entries at the
 // same position in each region belong to the same row.
 foreach (var answer in this.Question.Answers)
                {
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 20 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // Every non-current text item gets aria-hidden true, so only the current row's label is exposed
  // to screen readers. The current item also gets the --current class.
  string isNotCurrent = IsCurrent(answer.Code) ? "false" : "true"; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 21 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string isCurrentCSS = IsCurrent(answer.Code) ? "cf-carousel__text--current" : ""; 
            
            #line default
            #line hidden
            this.Write("                <div class=\"cf-carousel__text ");
            
            #line 22 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isCurrentCSS));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 22 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(CarouselTextItemId(answer)));
            
            #line default
            #line hidden
            this.Write("\" aria-hidden=\"");
            
            #line 22 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// isNotCurrent holds the strings "true" or "false" and is written directly as the aria-hidden
// value.
this.Write(this.ToStringHelper.ToStringWithCulture(isNotCurrent));
            
            #line default
            #line hidden
            this.Write("\">\r\n                ");
            
            #line 23 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // A row without an Other object shows its label in a span whose id comes from AnswerTextId. A row
 // with one shows a text box in the same slot instead, holding the typed Other.Value with the
 // answer text as its placeholder.
 if (answer.Other == null) { 
            
            #line default
            #line hidden
            this.Write("                    <span id=\"");
            
            #line 24 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 24 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// The span holds the answer text as it is stored on the view model.
this.Write(this.ToStringHelper.ToStringWithCulture(answer.Text));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                ");
            
            #line 25 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
} else { 
            
            #line default
            #line hidden
            this.Write("                    <input type=\"text\" class=\"cf-text-box cf-carousel__text-other ");
            
            #line 26 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-text-box")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 26 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
            
            #line default
            #line hidden
            this.Write("\" value=\"");
            
            #line 26 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// Both the typed value and the placeholder go through Encode because they are written inside
// quoted attributes.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
            
            #line default
            #line hidden
            this.Write("\" placeholder=\"");
            
            #line 26 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 26 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// ReadOnly(Question) is written bare between attributes, so what it returns has to be complete
// attribute text or nothing.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(this.Question)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 26 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
            
            #line default
            #line hidden
            this.Write(" />\r\n                ");
            
            #line 27 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
}
            
            #line default
            #line hidden
            // Closes the text item for this answer; the loop then moves to the next answer.
            this.Write(" \r\n                </div>\r\n            ");
            
            #line 29 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 }
            
            #line default
            #line hidden
            this.Write("            </div>\r\n            <div class=\"cf-carousel__navigation-button cf-carousel__navigation-bu" +
                    "tton--next ");
            
            #line 31 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(nextActive));
            
            #line default
            #line hidden
            this.Write("\" role=\"button\" aria-label=\"");
            
            #line 31 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this._nextButtonMessage));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"");
            
            #line 31 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(nextTabIndex));
            
            #line default
            #line hidden
            this.Write("\" aria-hidden=\"");
            
            #line 31 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(nextAria));
            
            #line default
            #line hidden
            // Closes the navigation row and opens the paging strip, which is marked with role
            // navigation.
            this.Write("\"></div>\r\n        </div>\r\n        <div class=\"cf-carousel__paging\" role=\"navigation\">\r\n        " +
                    "");
            
            #line 34 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // This is the second pass. It writes one paging item per answer, in the same order as the text
 // strip.
 foreach (var answer in this.Question.Answers)
                {
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 35 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string isCurrent = IsCurrent(answer.Code) ? "cf-carousel__paging-item--current" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 36 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // A paging item can carry both modifiers, written complete first and then current, and each is
  // empty when its test fails. For example, a row for which both IsComplete and IsCurrent hold
  // gets "cf-carousel__paging-item--complete cf-carousel__paging-item--current".
  string isComplete = IsComplete(answer.Code) ? "cf-carousel__paging-item--complete" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 37 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // aria-pressed follows IsCurrent, so the paging item of the row on screen reports pressed and
  // the others report not pressed.
  string isCurrentAria = IsCurrent(answer.Code) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("            <div class=\"cf-carousel__paging-item ");
            
            #line 38 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isComplete));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 38 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isCurrent));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 38 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(CarouselPagingItemId(answer)));
            
            #line default
            #line hidden
            this.Write("\" role=\"button\" aria-label=\"");
            
            #line 38 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// The paging div is written empty, so its only accessible name is this aria-label holding the
// encoded answer text.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
            
            #line default
            #line hidden
            this.Write("\" aria-pressed=\"");
            
            #line 38 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isCurrentAria));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"0\"></div>\r\n        ");
            
            #line 39 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 }
            
            #line default
            #line hidden
            // The content region is marked aria-live polite, so assistive technology announces
            // changes inside it without interrupting the user.
            this.Write("        </div>\r\n    </div>\r\n    <div class=\"cf-carousel__content\" aria-live=\"polite" +
                    "\">\r\n    ");
            
            #line 43 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // This is the third pass. Every answer gets a full content panel in the markup, and only the
 // --current modifier distinguishes the panel for the shown row.
 foreach (var answer in this.Question.Answers)
                {
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 44 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string isCurrent = IsCurrent(answer.Code) ? "cf-carousel__content-item--current" : ""; 
            
            #line default
            #line hidden
            this.Write("        <div class=\"cf-carousel__content-item ");
            
            #line 45 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(isCurrent));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 45 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(CarouselContentItemId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n            <div class=\"cf-carousel-rating-grid-answer\" id=\"");
            
            #line 46 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// AnswerId(answer) identifies the rating block of this row, separate from the content item id
// written just above.
this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answer)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                <div class=\"cf-sr-single  ");
            
            #line 47 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-sr-single")));
            
            #line default
            #line hidden
            this.Write("\" role=\"radiogroup\" ");
            
            #line 47 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// The radiogroup takes its read-only, required and labelled-by attributes from helpers. Each
// helper is written bare with a space between, so each one must return whole attribute text or an
// empty string.
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.AriaReadOnly(this.Question)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 47 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 47 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionTextAndInstructionAttr()));
            
            #line default
            #line hidden
            this.Write(">\r\n                    <div class=\"cf-sr-single__scale-container\">\t\r\n    " +
                    "                    ");
            
            #line 49 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // The min and max labels are rendered only when HasLabelPanel is set. They are marked
 // aria-hidden, so they serve only as visual cues.
 if (this.Question.HasLabelPanel) {
            
            #line default
            #line hidden
            this.Write("                        <div class=\"cf-sr-single__scale-label-panel cf-label-" +
                    "panel ");
            
            #line 50 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-label-panel")));
            
            #line default
            #line hidden
            this.Write("\" aria-hidden=\"true\">\r\n                            <span class=\"cf-label-" +
                    "panel__label cf-label-panel__label--min\">");
            
            #line 51 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.MinLabel));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                            <span class=\"cf-label-panel__label cf-lab" +
                    "el-panel__label--max\">");
            
            #line 52 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(this.Question.MaxLabel));
            
            #line default
            #line hidden
            this.Write("</span>\r\n                        </div>\r\n                        ");
            
            #line 54 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
}
            
            #line default
            #line hidden
            this.Write("\r\n                        <div class=\"cf-sr-single__scale cf-star-rating-scale" +
                    "\">\r\n                            ");
            
            #line 56 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // Star items follow the order of ScaleItems, which is the same order that IsVisualSelected and
 // TabIndex rely on.
 foreach (var scaleCode in this.Question.ScaleItems ) {
            
            #line default
            #line hidden
            this.Write(" \r\n                            ");
            
            #line 57 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // GetScale turns the code into the scale view model. The code is still kept, because GetStyleName
 // takes the code while the id and style helpers here take the scale object.
 var scale = this.Question.GetScale(scaleCode); 
            
            #line default
            #line hidden
            this.Write("                            ");
            
            #line 58 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // The selected class comes from IsVisualSelected, which fills stars cumulatively: with
  // ScaleItems "1" to "5" and a stored value "3", the first three stars get
  // cf-star-rating-item--selected. aria-checked on the next line comes from IsSelected instead.
  string visualCSS = IsVisualSelected(answer, scale) ? "cf-star-rating-item--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("                            ");
            
            #line 59 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 var checkedAria = IsSelected(answer, scaleCode) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("                            <div class=\"cf-star-rating-scale__item\" id=\"");
            
            #line 60 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                                <div class=\"cf-star-rating-item ");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(visualCSS));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// GetStyleName finds the matching entry in Question.Scales and adds its StyleName to the class
// list.
this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ScaleControlId(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// Passing inScale true means that, when the star is visually selected and its scale has a
// BackgroundColor, the inline style also sets the text color, not only the background and border.
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer, scale, true)));
            
            #line default
            #line hidden
            this.Write(" tabindex=\"");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// TabIndex gives "0" only to the chosen item, or to the first scale item when the row has no
// stored value, and "-1" to all others. This keeps a single Tab stop per row.
this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\" role=\"radio\" aria-checked=\"");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(checkedAria));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 61 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                            </div>\r\n                            ");
            
            #line 63 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
}
            
            #line default
            #line hidden
            this.Write("                        </div>\t\r\n                    </div>\r\n\r\n        " +
                    "            ");
            
            #line 67 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // The non-scored list appears only when NonScaleItems has any entry. Its items are small radio
 // buttons with visible text instead of stars.
 if (this.ExcludeNonScored) { 
            
            #line default
            #line hidden
            this.Write("                    <div class=\"cf-sr-single__non-scored-list\">\r\n           " +
                    "             <div class=\"cf-list cf-list--compact\">\r\n                  " +
                    "          ");
            
            #line 69 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 // This uses the same two-step lookup as the star loop: take the code from NonScaleItems, then
 // call GetScale for the helpers that take the scale object.
 foreach (var scaleCode in this.Question.NonScaleItems) {
            
            #line default
            #line hidden
            this.Write(" \r\n                            ");
            
            #line 70 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 var scale = this.Question.GetScale(scaleCode); 
            
            #line default
            #line hidden
            this.Write("                            ");
            
            #line 71 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  // The wrapper's selected modifier, the inner radio's checked class and its aria-checked value
  // all come from IsSelected. The first call passes the scale object and the other two pass the
  // code.
  string selectedCSS = IsSelected(answer, scale) ? "cf-radio-answer--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("                            <div class=\"cf-list__item\">\r\n                     " +
                    "           <div class=\"cf-radio-answer cf-radio-answer--small ");
            
            #line 73 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(this.Question, "cf-radio-answer")));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 73 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(scaleCode)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 73 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(selectedCSS));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 73 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// ScaleId and ScaleControlId are called with the code here, but with the scale object in the star
// loop.
this.Write(this.ToStringHelper.ToStringWithCulture(ScaleId(answer, scaleCode)));
            
            #line default
            #line hidden
            this.Write("\">\r\n                                    <div class=\"cf-radio-answer__control" +
                    "\">\r\n                                        ");
            
            #line 75 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  string checkedClass = IsSelected(answer, scaleCode) ? "cf-radio--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("                                        ");
            
            #line 76 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 var checkedAria = IsSelected(answer, scaleCode) ? "true" : "false"; 
            
            #line default
            #line hidden
            this.Write("                                        <div class=\"cf-radio cf-radio--small ");
            
            #line 77 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(checkedClass));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 77 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ScaleControlId(answer, scaleCode)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 77 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// Passing inScale false means a selected non-scored item takes the scale colour only for its
// background and border, and its text colour is left unchanged.
this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerStyleAttr(answer, scale, false)));
            
            #line default
            #line hidden
            this.Write(" role=\"radio\" aria-checked=\"");
            
            #line 77 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(checkedAria));
            
            #line default
            #line hidden
            this.Write("\" tabindex=\"");
            
            #line 77 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 77 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
            
            #line default
            #line hidden
            this.Write("></div>\r\n                                    </div>\r\n                        " +
                    "            <div class=\"cf-radio-answer__content\">\r\n                            " +
                    "            <div class=\"cf-radio-answer__text\" id=\"");
            
            #line 79 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
this.Write(this.ToStringHelper.ToStringWithCulture(ScaleTextId(answer, scale)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 79 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
// Non-scored items show their scale text next to the radio, whereas star items show no text.
this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
            
            #line default
            #line hidden
            this.Write("</div>\r\n                                    </div>\r\n                            " +
                    "    </div>\r\n                            </div>\r\n                          " +
                    "  ");
            
            #line 83 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("                        </div>\r\n                    </div>\r\n        " +
                    "            ");
            
            #line 86 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            // Closes the radiogroup, the rating-grid answer and this answer's content item before
            // the loop continues.
            this.Write("                </div>\r\n            </div>\r\n        </div>\r\n    ");
            
            #line 89 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            // Closes the content region and the outer carousel element opened at the start.
            this.Write("    </div>\r\n</div>");
            // Returns all the text written through Write during this call.
            return this.GenerationEnvironment.ToString();
        }
        
        /// <summary>
        /// These two fields hold the labels for the back and next buttons. They are set only in the
        /// constructor and are written into the buttons' aria-label attributes.
        /// </summary>
        private string _backButtonMessage;
        private string _nextButtonMessage;

        /// <summary>
        /// The view model goes to the base constructor and is read afterwards through
        /// this.Question. The two messages are needed only for the navigation buttons.
        /// </summary>
        public CarouselStarRatingGridQuestionContentTemplate(GridRatingViewModel question, string backButtonMessage, string nextButtonMessage)
            : base(question) {
            this._backButtonMessage = backButtonMessage;
            this._nextButtonMessage = nextButtonMessage;
        }
        
        #line 94 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
 /// <summary>
 /// True when the question has at least one non-scale item. TransformText uses it only to decide
 /// whether to render the non-scored radio list under the stars. Any() enumerates NonScaleItems on
 /// each read, and the property is read once per answer.
 /// </summary>
 private bool ExcludeNonScored {
            get { return this.Question.NonScaleItems.Any(); }
        }
        
        #line default
        #line hidden
        
        #line 97 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
  /// <summary>
  /// Decides whether an item should look selected for a row. A row with no entry in Question.Values
  /// shows nothing. When both the item and the stored value are scale codes, selection is
  /// cumulative by position. With ScaleItems ["1","2","3","4","5"] and value "3", the positions 0,
  /// 1 and 2 are each &lt;= 2, so the first three stars light up, while "4" (3 &lt;= 2) does not.
  /// Otherwise only an exact code match counts, so a stored non-scored value such as "99" fills no
  /// stars and marks only its own radio.
  /// </summary>
  private bool IsVisualSelected(AnswerViewModel answer, AnswerViewModel scale) {
            // The ContainsKey check comes first so that the indexer on the next line is read only
            // for rows that have a stored value.
            if (this.Question.Values.ContainsKey(answer.Code)==false) { return false; }
            string currentAnswerValue = this.Question.Values[answer.Code];
            if (this.Question.ScaleItems.Contains(scale.Code) && this.Question.ScaleItems.Contains(currentAnswerValue)) {
                // IndexOf returns the first position of a code, so the comparison reflects list
                // order, not the numeric meaning of the codes.
                return this.Question.ScaleItems.IndexOf(scale.Code) <= this.Question.ScaleItems.IndexOf(currentAnswerValue);
            } else {
                return currentAnswerValue == scale.Code;
            }
        }
        
        #line default
        #line hidden
        
        #line 105 "d:\AS-Survey-Engine\root\LormeniaRuntime\Bundles\v2\Templates\CarouselStarRatingGridQuestionContentTemplate.tt"
        /// <summary>
        /// Looks up a scale by code in Question.Scales. Single throws when no scale, or more than
        /// one scale, has that code.
        /// </summary>
        private AnswerViewModel Scale(string scaleCode) {
            return this.Question.Scales.Single(x => x.Code == scaleCode);
        }

        /// <summary>
        /// Returns the Text of the scale found by Scale, so it throws in the same cases of a
        /// missing or duplicated code.
        /// </summary>
        private string ScaleText(string scaleCode) {
            return this.Scale(scaleCode).Text;
        }

        /// <summary>
        /// Builds a roving tab index within one row. When the row has no stored value, only the
        /// first entry of ScaleItems gets "0", so Tab lands on the first star. Once a value exists,
        /// the item that IsSelected reports gets "0" instead, and every other item gets "-1".
        /// First() throws if ScaleItems is empty and the row has no value.
        /// </summary>
        private string TabIndex(AnswerViewModel answer, AnswerViewModel scale) {
            bool firstScale;
            if (this.Question.Values.ContainsKey(answer.Code)== false) {
                firstScale = this.Question.ScaleItems.First() == scale.Code;
            } else {
                firstScale = IsSelected(answer, scale);
            }
            return firstScale ? "0" : "-1";
        }

        /// <summary>
        /// Returns the StyleName of the first scale whose code matches, or null when none matches,
        /// whereas Scale throws in that case.
        /// </summary>
        private string GetStyleName(string scaleCode) {
            var scaleItem = this.Question.Scales.FirstOrDefault(scale => scale.Code == scaleCode);
            return scaleItem?.StyleName;
        }

        /// <summary>
        /// Builds the inline style attribute for a star or a non-scored radio. Colours are added
        /// only when IsVisualSelected holds and the scale has a non-empty BackgroundColor;
        /// otherwise the result is style="". The same colour is used for background and border, and
        /// also for the text colour when inScale is true.
        /// </summary>
        protected string GetAnswerStyleAttr(AnswerViewModel answer, AnswerViewModel scale, bool inScale) {
            var attributes = new Dictionary<string, string>();
            if (IsVisualSelected(answer, scale)) {
                if(string.IsNullOrEmpty(scale.BackgroundColor)==false) {
                    attributes.Add("background-color", scale.BackgroundColor);
                    attributes.Add("border-color", scale.BackgroundColor);
                    if (inScale) {
                        attributes.Add("color", scale.BackgroundColor);
                    }
                }
            }
            // Each entry becomes "key: value" and the entries are joined with semicolons. For
            // example, BackgroundColor "#c00" with inScale true yields the pairs background-color:
            // #c00, border-color: #c00 and color: #c00 inside one style attribute.
            return $"style=\"{string.Join(";", attributes.Select(x => x.Key + ": " + x.Value).ToArray())}\"";
        }
        
        #line default
        #line hidden
    }
    #line default
    #line hidden
}
