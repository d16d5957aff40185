/*
 * Closes the two div elements left open by the answer group start template: the content wrapper
 * and the group heading container. It must be rendered after the group's answers.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common.Groups
{
	/// <summary>
	/// Class to produce the template output
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class AnswerGroupEndTemplate  : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.TemplateBase, Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.IHtmlTemplate
	{
    
	    public AnswerGroupEndTemplate()
	    {
	    }

	    public string Render()
	    {
	        return TransformText();
	    }
	    
	    public override string TransformText()
        {
   
            // Exactly two closing tags, matching the two divs the start template leaves open.
            this.Write(" \r\n    </div>\r\n</div>\r\n");
 
            return this.GenerationEnvironment.ToString();
        }
    }
}
