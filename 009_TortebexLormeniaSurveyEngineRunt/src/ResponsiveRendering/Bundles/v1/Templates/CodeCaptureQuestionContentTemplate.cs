namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    /// <summary>
    /// Represents the template for a code capture question body
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class CodeCaptureQuestionContentTemplate : QuestionContentTemplate<CodeCaptureViewModel>
    {
        public CodeCaptureQuestionContentTemplate(CodeCaptureViewModel question) : base(question)
        {
            this.QuestionContentContainerCSSClasses.Add("cf-question__content--no-padding");
        }

        private bool IsSingleRow() => Question.Rows == 1;

        private string NoLimit()
        {
            if (Question.Columns <= 0)
            {
                return "";
            }

            return "cf-code-capture__input--no-limit";
        }
        
        private string CameraOnly()
        {
            if (!Question.CameraOnly)
            {
                return "";
            }

            return "cf-code-capture__input--camera-only";
        }

        private string Rows()
        {
            if (Question.Rows <= 0)
            {
                return string.Empty;
            }

            return $"rows=\"{Question.Rows}\"";
        }

        private string Cols()
        {
            if (Question.Columns <= 0)
            {
                return string.Empty;
            }

            return $"cols=\"{Question.Columns}\"";
        }

        private string Size()
        {
            if (Question.Columns <= 0)
            {
                return string.Empty;
            }

            return $"size=\"{Question.Columns}\"";
        }

        private string AriaAttributes() => AriaLabelledByQuestionAttr() + " " + AriaRequiredAttr() + " " + AriaInvalidAttr() + " " + AriaErrorMessageAttr();

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-code-capture ");
            Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-code-capture")));
            Write("\">\r\n    ");

            if (IsSingleRow())
            {
                Write("\t<input type=\"text\" class=\"cf-code-capture__input cf-text-box ");
                Write(ToStringHelper.ToStringWithCulture(NoLimit()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(CameraOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-box")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(Size()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaAttributes()));
                Write(" value=\"");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(Question.Value)));
                Write("\" />\r\n    ");
            }
            else
            {
                Write("    \r\n    <textarea class=\"cf-code-capture__input cf-text-area ");
                Write(ToStringHelper.ToStringWithCulture(NoLimit()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(CameraOnly()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.RTL(Question, "cf-text-area")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(QuestionInputId()));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(Rows()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Cols()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.ReadOnly(Question)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaAttributes()));
                Write(">");
                Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(Question.Value)));
                Write("</textarea>\r\n\t");
            }

            Write("    <div class=\"cf-code-capture__capture-button\"></div>\r\n</div>");
            return GenerationEnvironment.ToString();
        }
    }
}
