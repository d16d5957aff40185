/*
 * Renders an open-ended question's answer field, choosing between a single-line input and a
 * multi-line textarea from the OpenViewModel's Password and Rows settings. Small private helpers
 * turn Rows and Columns into optional rows, cols and size attributes and bundle the four
 * accessibility attributes. TransformText writes the markup piece by piece before returning the
 * accumulated text. The constructor only adds a container modifier class.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    /// <summary>
    /// Class OpenQuestionContentTemplate.
    /// Implements the <see cref="QuestionContentTemplate{T}" />
    /// </summary>
    /// <seealso cref="QuestionContentTemplate{T}" />
    internal class OpenQuestionContentTemplate : QuestionContentTemplate<OpenViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenQuestionContentTemplate"/> class.
        /// </summary>
        /// <param name="question">The question.</param>
        public OpenQuestionContentTemplate(OpenViewModel question) : base(question)
        {
            // Runs when the template is built, adding the no-padding modifier to the container
            // classes kept by the base template.
            QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        /// <summary>
        /// Rowses this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Rows()
        {
            // Yields an attribute only for a positive count, so zero or a negative value leaves it
            // out entirely; for example, Rows 4 gives rows="4".
            return Question.Rows > 0 ? $"rows=\"{Question.Rows}\"" : string.Empty;
        }

        /// <summary>
        /// Colses this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Cols()
        {
            return Question.Columns > 0 ? $"cols=\"{Question.Columns}\"" : string.Empty;
        }

        /// <summary>
        /// Sizes this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        private string Size()
        {
            // Reuses Columns as the input width: Columns 30 gives size="30" on the single-line
            // input, while Cols() gives cols="30" on the textarea.
            return Question.Columns > 0 ? $"size=\"{Question.Columns}\"" : string.Empty;
        }

        /// <summary>
        /// Ariaes the attributes.
        /// </summary>
        /// <returns></returns>
        private string AriaAttributes()
        {
            // Joins the label, required, invalid and error-message attributes with spaces, so both
            // branches write the same accessibility set through one call.
            return $"{AriaLabelledByQuestionAttr()} {AriaRequiredAttr()} {AriaInvalidAttr(false)} {AriaErrorMessageAttr()}";
        }

        /// <summary>
        /// Renders the open answer as a password box, a text box or a text area.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-open-answer\">\r\n    ");
            // Password takes precedence over Rows, so a password question gets a single-line input
            // even when Rows is 5. Rows 1 gives a text input, and any other Rows value, including
            // 0, renders a textarea.
            if (Question.Password || Question.Rows == 1)
            {
                var inputType = Question.Password ? "password" : "text";
                // A positive Columns adds the no-limit modifier alongside the size attribute, so
                // Columns 30 yields both; with Columns 0 the class is empty and no size is
                // written.
                var textBoxWidthCssClass = Question.Columns > 0 ? "cf-text-box--no-limit" : "";
                Write("        <input type=\"" + inputType + "\" class=\"cf-open-answer__input cf-text-box ");
                Write(ToStringHelper.ToStringWithCulture(textBoxWidthCssClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
                Write("\" value=\"");
                Write(ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(Size()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaAttributes()));
                Write("/>\r\n    ");
            }
            else
            {
                var textAreaWidthCssClass = Question.Columns > 0 ? "cf-text-area--no-limit" : "";
                Write("        <textarea class=\"cf-open-answer__input cf-text-area ");
                Write(ToStringHelper.ToStringWithCulture(textAreaWidthCssClass));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-area")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(Rows()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Cols()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaAttributes()));
                Write(">");
                // The textarea carries its value as element content rather than as a value
                // attribute, so the encoded value is written between the tags.
                Write(ToStringHelper.ToStringWithCulture(Question.Value.Encode()));
                Write("</textarea>\r\n    ");
            }
            Write("</div>\r\n");
            return GenerationEnvironment.ToString();
        }
    }
}
