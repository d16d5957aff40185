/*
 * Renders the clickable image block for one answer option. It emits a div carrying selection
 * state, role, tab index and aria attributes, and around it the CSS modifiers derived from the
 * answer's image settings. Full appearance outputs three stacked images (default, hovered and
 * selected); any other appearance outputs a single image. The private helpers compute class
 * modifiers, size attributes and the ARIA role, and TransformText writes them out in that order.
 */
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common
{
	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class AnswerImagesTemplate  : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
	{
	    /// <summary>
	    /// Supplies the text used for alt and title on every image, plus the IsExclusive and
	    /// StyleName values used by the CSS modifiers.
	    /// </summary>
	    private readonly AnswerViewModel _answer;
        /// <summary>
        /// Taken from the answer in the constructor. It drives appearance, size attributes and
        /// image URLs.
        /// </summary>
        private readonly AnswerImagesSettingsViewModel _imagesSettings;
        private readonly string _containerId;
        /// <summary>
        /// Decides only the ARIA role. GetCSSModifiers reads the answer's own IsExclusive instead.
        /// </summary>
        private readonly bool _isExclusive;
        /// <summary>
        /// Drives both the selected CSS class and the aria-checked value.
        /// </summary>
        private readonly bool _isSelected;
        private readonly string _tabIndex;
        private readonly string _ariaLabel;

        public AnswerImagesTemplate(string containerId, AnswerViewModel answer, bool isExclusive, bool isSelected, string tabIndex, string ariaLabel)
        {
            _containerId = containerId;
            _answer = answer;
            // The answer must be non-null and carry image settings, because every helper
            // dereferences _imagesSettings.
            _imagesSettings = answer.ImagesSettings;
            _isExclusive = isExclusive;
            _isSelected = isSelected;
            _tabIndex = tabIndex;
            _ariaLabel = ariaLabel;
        }

        public string Render()
	    {
	        return TransformText();
	    }

	    /// <summary>
	    /// Full appearance is the only case that emits the hover and selected images. Every other
	    /// value takes the single-image path.
	    /// </summary>
	    private bool IsFullAppearance()
	    {
	        return _imagesSettings.Appearance == AnswerImageAppearance.Full;
	    }

	    /// <summary>
	    /// Builds a space-terminated class list. For a partial, exclusive answer with no height and
	    /// StyleName "x", the result is "cf-answer-image--partial-exclusive
	    /// cf-answer-image--flexible x ".
	    /// </summary>
	    private string GetCSSModifiers()
	    {
	        var cssModifiers = new StringBuilder();

	        if (!IsFullAppearance())
	        {
	            // Only non-full appearances get a partial modifier, with a separate variant for
	            // exclusive answers.
	            cssModifiers.Append(_answer.IsExclusive ? "cf-answer-image--partial-exclusive " : "cf-answer-image--partial ");
	        }

            //flexible images have no height specified
	        if (string.IsNullOrEmpty(_imagesSettings.Height))
	        {
	            cssModifiers.Append("cf-answer-image--flexible ");
	        }

	        // A custom style name is appended verbatim after the built-in modifiers.
	        if (!string.IsNullOrEmpty(_answer.StyleName))
	        {
	            cssModifiers.Append(_answer.StyleName + " ");
	        }

	        return cssModifiers.ToString();
	    }

	    /// <summary>
	    /// Returns the attribute text placed inside each img tag. For example, Width "120" with an
	    /// empty Height gives width="120". With both empty it returns an empty string, and the
	    /// images carry no size attributes.
	    /// </summary>
	    private string GetImageSize()
	    {
	        var localString = new StringBuilder();

            if (!string.IsNullOrEmpty(_imagesSettings.Width))
	        {
                localString.AppendFormat("width=\"{0}\"", _imagesSettings.Width.Encode());
	        }

	        if (!string.IsNullOrEmpty(_imagesSettings.Height))
	        {
                localString.AppendFormat("height=\"{0}\"", _imagesSettings.Height.Encode());
	        }

	        return localString.ToString();
	    }

        /// <summary>
        /// Exclusive answers behave as radio buttons for assistive technology; the others behave as
        /// checkboxes.
        /// </summary>
        private string GetRole()
        {
            return _isExclusive ? "radio" : "checkbox";
        }
	    
	    public override string TransformText()
        {
   
            this.Write("\r\n");
 
    // aria-checked needs the literal strings "true" and "false", so the flag is converted here
    // instead of relying on the bool's default text.
    var isSelectedText = _isSelected ? "true" : "false";
    var selectedClass = _isSelected ? "cf-answer-image--selected" : ""; 

            this.Write("\r\n<div class=\"cf-answer-image ");
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            this.Write(" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetCSSModifiers()));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_containerId));
            this.Write("\" tabindex=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_tabIndex));
            this.Write("\" role=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetRole()));
            this.Write("\" aria-checked=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(isSelectedText));
            this.Write("\" aria-label=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_ariaLabel.Encode()));
            this.Write("\">\r\n    ");
 
    // The full branch writes three images with distinct element modifiers. Each uses the same alt,
    // title and size, so only the src differs.
    if (IsFullAppearance())
    {

            this.Write("\r\n    <img class=\"cf-answer-image__element cf-answer-image__element--default\" src=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_imagesSettings.DefaultImageUrl?.Encode()));
            this.Write("\" alt=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\"  title=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetImageSize()));
            this.Write(" />\r\n    <img class=\"cf-answer-image__element cf-answer-image__element--hovered\" src=\"");
            // When no hover URL is set, the default image URL is reused, so hovering still shows
            // an image.
            this.Write(this.ToStringHelper.ToStringWithCulture((!string.IsNullOrEmpty(_imagesSettings.HoverImageUrl) ? _imagesSettings.HoverImageUrl : _imagesSettings.DefaultImageUrl)?.Encode()));
            this.Write("\" alt=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\"  title=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetImageSize()));
            this.Write("/>\r\n    <img class=\"cf-answer-image__element cf-answer-image__element--selected\" src=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_imagesSettings.SelectImageUrl?.Encode()));
            this.Write("\" alt=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\" title=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetImageSize()));
            this.Write(" />\r\n\r\n    ");
 
    }
    else
    {

            // The non-full branch shows only the default image, with no hover or selected
            // variants.
            this.Write("    \r\n    <img class=\"cf-answer-image__element\" src=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_imagesSettings.DefaultImageUrl?.Encode()));
            this.Write("\" alt=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\" title=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_answer.Text.Encode()));
            this.Write("\" ");
            this.Write(this.ToStringHelper.ToStringWithCulture(GetImageSize()));
            this.Write(" />\r\n\r\n    ");
 
    }

            this.Write(" \r\n</div>   \r\n\r\n\r\n");
 
            return this.GenerationEnvironment.ToString();
        }
    }
}
