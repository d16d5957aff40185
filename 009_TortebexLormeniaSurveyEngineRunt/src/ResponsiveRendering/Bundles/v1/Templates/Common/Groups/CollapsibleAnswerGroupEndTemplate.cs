/*
 * Closes a collapsible answer group opened by the collapsible start template. It ends the two
 * inner body divs, adds a short-info line built from the given strings, then closes the outer
 * group div.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common.Groups
{
	using System.Collections.Generic;
    
	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class CollapsibleAnswerGroupEndTemplate  : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
	{
	    /// <summary>
	    /// Pre-joined markup, built once in the constructor and written out as is.
	    /// </summary>
	    private readonly string _shortInfo;

        public CollapsibleAnswerGroupEndTemplate(IEnumerable<string> shortInfo)
        {
            // The items are joined with a separator element between them. ["A", "B"] becomes "A<i
            // class=\"cf-collapsible-group__short-info-separator\"></i>B", a single item gets no
            // separator, and an empty sequence gives an empty string.
            _shortInfo = string.Join("<i class=\"cf-collapsible-group__short-info-separator\"></i>", shortInfo);
        }

        public string Render()
	    {
	        return TransformText();
	    }
	    
	    public override string TransformText()
        {
   
            // Closes the group body and panel body divs first, so the short info sits directly
            // inside the outer group div, below the body.
            this.Write(" \r\n     </div>\r\n     </div>\r\n    <div class=\"cf-collapsible-group__short-info\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(_shortInfo));
            this.Write("</div> \r\n</div>\r\n\r\n");
 
            return this.GenerationEnvironment.ToString();
        }
    }
}
