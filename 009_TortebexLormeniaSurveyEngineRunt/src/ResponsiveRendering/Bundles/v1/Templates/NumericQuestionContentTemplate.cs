/*
 * Renders a numeric question's content as one number input inside a wrapper div, appending each
 * piece of markup to the template's output through successive Write calls and returning the
 * accumulated text. The input's attributes come from the NumericViewModel (direction class,
 * encoded value, read-only, min and max) and from accessibility helpers on the base template. The
 * constructor only adjusts the container classes before any rendering.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    /// <summary>
    /// Class NumericQuestionContentTemplate.
    /// Implements the <see cref="QuestionContentTemplate{T}" />
    /// </summary>
    /// <seealso cref="QuestionContentTemplate{T}" />
    internal class NumericQuestionContentTemplate : QuestionContentTemplate<NumericViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericQuestionContentTemplate"/> class.
        /// </summary>
        /// <param name="question">The question.</param>
        public NumericQuestionContentTemplate(NumericViewModel question) : base(question)
        {
            // Runs when the template is built, adding the no-padding modifier to the container
            // class list kept by the base template.
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        /// <summary>
        /// Renders the numeric input.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-numeric-answer\">\r\n    <input type=\"number\" class=\"cf-numeric-answer__input cf-text-box cf-text-box--number ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
            Write("\" id=\"");
            Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
            Write("\" value=\"");
            Write(ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
            Write("\" ");
            // Each optional attribute fragment is written between single spaces, so a helper that
            // yields an empty string only leaves extra whitespace inside the tag.
            Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.Min()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(Question.Max()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            Write(" ");
            Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            Write("/>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
