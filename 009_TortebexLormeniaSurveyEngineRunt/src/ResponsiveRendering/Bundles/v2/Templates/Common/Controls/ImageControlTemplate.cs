namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls
{
    using System.CodeDom.Compiler;
    using System.Text;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class ImageControlTemplate : TemplateBase, IHtmlTemplate
    {
        private readonly string _controlId;
        private readonly AnswerImagesSettingsViewModel _imagesSettings;
        private readonly string _controlAriaAttrs;
        private readonly string _answerText;
        private readonly bool _isSelected;
        private readonly bool _isExclusive;
        private string _ariaReadOnly;
        private string _ariaLabel;
        private string _tabindex;
        private string _role;

        public ImageControlTemplate(string controlId, AnswerImagesSettingsViewModel imagesSettings, string answerText, bool isSelected, bool isExclusive, 
                                    string role, string tabindex, string ariaReadOnly, string ariaLabel)
        {
            _controlId = controlId;
            _imagesSettings = imagesSettings;
            _isSelected = isSelected;
            _isExclusive = isExclusive;
            _answerText = answerText.Encode();
            _role = role;
            _tabindex = tabindex;
            _ariaReadOnly = ariaReadOnly;
            _ariaLabel = ariaLabel;
        }

        private bool IsFullAppearance()
        {
            return _imagesSettings.Appearance == AnswerImageAppearance.Full;
        }

        private string GetCSSModifiers()
        {
            var mod = new StringBuilder();

            if(!IsFullAppearance())
            {
                mod.Append(_isExclusive ? "cf-image--partial-exclusive " : "cf-image--partial ");
            }

            if(string.IsNullOrEmpty(_imagesSettings.Height))
            {
                mod.Append("cf-image--flexible ");
            }

            return mod.ToString();
        }

        private string GetImageSize()
        {
            var imgSize = new StringBuilder();

            if(!string.IsNullOrEmpty(_imagesSettings.Width))
            {   
                imgSize.AppendFormat("width=\"{0}\"", _imagesSettings.Width.Encode());
            }

            if (!string.IsNullOrEmpty(_imagesSettings.Height))
            {   
                imgSize.AppendFormat("height=\"{0}\"", _imagesSettings.Height.Encode());
            }

            return imgSize.ToString();
        }

        public string Render() => TransformText();

        public override string TransformText()
        {
            var ariaChecked = _isSelected ? "true" : "false";
            var selectedClass = _isSelected ? "cf-image--selected" : "";

            Write("\r\n\r\n<div class=\"cf-image ");
            WriteValue(selectedClass);
            Write(" ");
            WriteValue(GetCSSModifiers());
            Write("\" id=\"");
            WriteValue(_controlId);
            Write("\" tabindex=\"");
            WriteValue(_tabindex);
            Write("\" role=\"");
            WriteValue(_role);
            Write("\" aria-checked=\"");
            WriteValue(ariaChecked);
            Write("\" ");
            WriteValue(_ariaReadOnly);
            Write(" aria-label=\"");
            WriteValue(_ariaLabel.Encode());
            Write("\">\r\n    ");

            if (IsFullAppearance())
            {
                var hoverImageUrl = string.IsNullOrEmpty(_imagesSettings.HoverImageUrl)
                    ? _imagesSettings.DefaultImageUrl
                    : _imagesSettings.HoverImageUrl;

                Write("\r\n    ");
                WriteImage("cf-image__element cf-image__element--default", _imagesSettings.DefaultImageUrl, "  ", " />");
                Write("\r\n    ");
                WriteImage("cf-image__element cf-image__element--hovered", hoverImageUrl, "  ", "/>");
                Write("\r\n    ");
                WriteImage("cf-image__element cf-image__element--selected", _imagesSettings.SelectImageUrl, " ", " />");
                Write("\r\n\r\n    ");
            }
            else
            {
                Write("    \r\n    ");
                WriteImage("cf-image__element", _imagesSettings.DefaultImageUrl, " ", " />");
                Write("\r\n\r\n    ");
            }

            Write("   \r\n</div>   \r\n\r\n\r\n");
            return GenerationEnvironment.ToString();
        }

        private void WriteImage(string cssClass, string source, string titleSeparator, string tagEnd)
        {
            Write("<img class=\"" + cssClass + "\" src=\"");
            WriteValue(source?.Encode());
            Write("\" alt=\"");
            WriteValue(_answerText);
            Write("\"" + titleSeparator + "title=\"");
            WriteValue(_answerText);
            Write("\" ");
            WriteValue(GetImageSize());
            Write(tagEnd);
        }

        private void WriteValue(object value)
        {
            Write(ToStringHelper.ToStringWithCulture(value));
        }
    }
}
