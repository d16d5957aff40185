#pragma warning disable 1591

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "DropdownHierarchySingleQuestionContentTemplate.tt"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class DropdownHierarchySingleQuestionContentTemplate : Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates.QuestionContentTemplate<Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.HierarchyViewModel>
    {
        public DropdownHierarchySingleQuestionContentTemplate(HierarchyViewModel question) : base(question)
        {
        }
        
        string NodeId(HierarchyNodeViewModel hierarchyNode)
        {
            return Question.QuestionId + "_" + (hierarchyNode.Answer != null ? hierarchyNode.Answer.Code : "root");
        }
        
        string CaptionId(HierarchyNodeViewModel hierarchyNode)
        {
            return NodeInputId(hierarchyNode) + "_caption";
        }
        
        string NodeInputId(HierarchyNodeViewModel hierarchyNode)
        {
            return NodeId(hierarchyNode) + "_input";
        }
        
        string AriaLabel(HierarchyNodeViewModel hierarchyNode)
        {
            if (hierarchyNode.Caption != null)
            {
                return string.Empty;
            }
            if (hierarchyNode.Answer == null)
            {
                return AriaLabelledByQuestionAttr();
            }
            return "aria-label=\"" + GetDefaultOptionText(hierarchyNode).Encode() + "\"";
        }
        
        static HierarchyNodeViewModel GetSelectedChildNode(HierarchyNodeViewModel hierarchyNode)
        {
            return hierarchyNode.Children.FirstOrDefault(node => node.Children.Any());
        }
        
        bool IsRequire(HierarchyNodeViewModel hierarchyNode)
        {
            if (hierarchyNode.Answer != null)
            {
                return Question.ForceLowestLevel;
            }
            return Question.Required;
        }
        
        string GetDefaultOptionText(HierarchyNodeViewModel hierarchyNode)
        {
            return IsRequire(hierarchyNode)
                ? Question.MandatoryLevelText
                : Question.OptionalLevelText;
        }
        
        string AriaRequiredAttr(HierarchyNodeViewModel hierarchyNode)
        {
            return "aria-required=\"" + (IsRequire(hierarchyNode) ? "true" : "false") + "\"";
        }
        
        /// <summary>
        /// Create the template output
        /// </summary>
        public override string TransformText()
        {
            this.Write("\r\n<div class=\"cf-dropdown-hierarchy cf-list ");
            
            #line 60 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            
            #line default
            #line hidden
            this.Write("\">\r\n");
            
            #line 61 "DropdownHierarchySingleQuestionContentTemplate.tt"
    HierarchyNodeViewModel node = Question.Hierarchy; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 62 "DropdownHierarchySingleQuestionContentTemplate.tt"
 while (node != null) { 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 63 "DropdownHierarchySingleQuestionContentTemplate.tt"
     var nextNode = GetSelectedChildNode(node); 
            
            #line default
            #line hidden
            this.Write("\r\n    <div class=\"cf-dropdown-hierarchy__node cf-list__item\" id=\"");
            
            #line 64 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(NodeId(node)));
            
            #line default
            #line hidden
            this.Write("\">\r\n\r\n        ");
            
            #line 66 "DropdownHierarchySingleQuestionContentTemplate.tt"
 if (node.Caption != null) { 
            
            #line default
            #line hidden
            this.Write(" \r\n        <label class=\"cf-dropdown-hierarchy__node-caption\" id=\"");
            
            #line 67 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(CaptionId(node)));
            
            #line default
            #line hidden
            this.Write("\" for=\"");
            
            #line 67 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(NodeInputId(node)));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 67 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(node.Caption));
            
            #line default
            #line hidden
            this.Write("</label>\r\n        ");
            
            #line 68 "DropdownHierarchySingleQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("\r\n        <select class=\"cf-dropdown ");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dropdown")));
            
            #line default
            #line hidden
            this.Write("\" id=\"");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(NodeInputId(node)));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabel(node)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr(node)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
            
            #line default
            #line hidden
            this.Write(" ");
            
            #line 69 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
            
            #line default
            #line hidden
            this.Write(" >\r\n            <option class=\"cf-dropdown__item\" value=\"");
            
            #line 70 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(node.Answer?.Code));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 70 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(GetDefaultOptionText(node)));
            
            #line default
            #line hidden
            this.Write("</option>\r\n\r\n            ");
            
            #line 72 "DropdownHierarchySingleQuestionContentTemplate.tt"
 foreach (var answer in node.Children) { 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 73 "DropdownHierarchySingleQuestionContentTemplate.tt"
            bool isSelected = answer.Answer.Code == nextNode?.Answer.Code || answer.Answer.Code == Question.Value; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 74 "DropdownHierarchySingleQuestionContentTemplate.tt"
            string selectedClass = isSelected ? "cf-dropdown__item--selected" : ""; 
            
            #line default
            #line hidden
            this.Write("            ");
            
            #line 75 "DropdownHierarchySingleQuestionContentTemplate.tt"
            string selected =  isSelected ? "selected" : "" ; 
            
            #line default
            #line hidden
            this.Write("            <option class=\"cf-dropdown__item ");
            
            #line 76 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
            
            #line default
            #line hidden
            this.Write("\" ");
            
            #line 76 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(selected));
            
            #line default
            #line hidden
            this.Write(" value=\"");
            
            #line 76 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Answer.Code));
            
            #line default
            #line hidden
            this.Write("\">");
            
            #line 76 "DropdownHierarchySingleQuestionContentTemplate.tt"
            this.Write(this.ToStringHelper.ToStringWithCulture(answer.Answer.Text));
            
            #line default
            #line hidden
            this.Write("</option>\r\n            ");
            
            #line 77 "DropdownHierarchySingleQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write("        </select>\r\n    </div>\r\n\r\n    ");
            
            #line 80 "DropdownHierarchySingleQuestionContentTemplate.tt"
 node = nextNode; 
            
            #line default
            #line hidden
            this.Write("    ");
            
            #line 81 "DropdownHierarchySingleQuestionContentTemplate.tt"
 } 
            
            #line default
            #line hidden
            this.Write(" </div> ");
            return this.GenerationEnvironment.ToString();
        }
    }
    
    #line default
    #line hidden
}
#pragma warning restore 1591
