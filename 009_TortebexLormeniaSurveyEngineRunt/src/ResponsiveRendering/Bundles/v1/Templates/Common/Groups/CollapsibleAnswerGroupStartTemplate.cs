/*
 * Opens a collapsible answer group. It writes an outer panel div with the group id and an optional
 * RTL modifier, a title div, and two nested body divs. It leaves three divs open for the group's
 * answers; the collapsible end template closes them and adds the short info.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common.Groups
{
	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class CollapsibleAnswerGroupStartTemplate  : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
	{
        /// <summary>
        /// Becomes the outer div's id attribute, the only element here that carries an id.
        /// </summary>
        private string _groupId;
        private string _groupTitle;
        private bool _isRtl;
        
        /// <summary>
        /// Unlike the non-collapsible start template, this one keeps groupId and uses it.
        /// </summary>
        public CollapsibleAnswerGroupStartTemplate(string groupId, string groupTitle, bool isRtl)
        {
            _groupId = groupId;
            _groupTitle = groupTitle;
            _isRtl = isRtl;
        }

	    public string Render()
	    {
	        return TransformText();
	    }
	    
	    public override string TransformText()
        {
   
            this.Write(" \r\n\r\n");
 
    // RTL adds a panel-level modifier class; otherwise an empty string leaves only the base
    // classes.
    var isRtl = _isRtl ? "cf-collapsing-panel--rtl" : "";

            this.Write("\r\n<div class=\"cf-collapsible-group cf-collapsing-panel ");
            this.Write(this.ToStringHelper.ToStringWithCulture(isRtl));
            this.Write("\" id=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(_groupId));
            this.Write("\">\r\n\t<div class=\"cf-collapsing-panel__title cf-collapsible-group__title\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_groupTitle));
            // The output ends with the outer, panel body and group body divs still open. The end
            // template closes the two bodies and then the outer div.
            this.Write("</div>\r\n    <div class=\"cf-collapsing-panel__body\">\r\n        <div class=\"cf-collapsible-group__body\">\r\n\r\n");
 
            return this.GenerationEnvironment.ToString();
        }
    }
}
