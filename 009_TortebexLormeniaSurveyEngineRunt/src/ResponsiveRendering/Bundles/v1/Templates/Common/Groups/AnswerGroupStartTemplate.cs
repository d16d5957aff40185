/*
 * Opens a non-collapsible answer group. It writes a heading container with the group title and an
 * optional RTL modifier, then leaves the heading and content divs open for the group's answers.
 * The answer group end template closes them.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common.Groups
{
	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class AnswerGroupStartTemplate  : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
	{
        /// <summary>
        /// Written into the title div as given.
        /// </summary>
        private string _groupTitle;
        private bool _isRtl;
        
        /// <summary>
        /// groupId is accepted but never stored, so this markup has no id, unlike the collapsible
        /// variant.
        /// </summary>
        public AnswerGroupStartTemplate(string groupId, string groupTitle, bool isRtl)
        {
            _groupTitle = groupTitle;
            _isRtl = isRtl;
        }

	    public string Render()
	    {
	        return TransformText();
	    }
	    
	    public override string TransformText()
        {
   
            this.Write("\r\n");
 
    // The RTL modifier is added only when isRtl is true; otherwise an empty string leaves just the
    // base class.
    var isRtl = _isRtl ? "cf-group-heading--rtl" : "";

            this.Write("\r\n<div class=\"cf-group-heading ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isRtl));
            this.Write("\">\r\n    <div class=\"cf-group-heading__title\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_groupTitle));
            // Ends with the content div still open. The outer heading div is also still open, so
            // the matching end template must follow the answers.
            this.Write("</div>\r\n    <div class=\"cf-group-heading__content\">\r\n");
 
            return this.GenerationEnvironment.ToString();
        }
    }
}
