namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class DropdownHierarchySingleQuestionContentTemplate : QuestionContentTemplate<HierarchyViewModel>
    {
        public DropdownHierarchySingleQuestionContentTemplate(HierarchyViewModel question) : base(question) { }

        private string NodeId(HierarchyNodeViewModel hierarchyNode)
        {
            return this.Question.QuestionId + "_" + (hierarchyNode.Answer != null ? hierarchyNode.Answer.Code : "root");
        }

        private string CaptionId(HierarchyNodeViewModel hierarchyNode)
        {
            return NodeInputId(hierarchyNode) + "_caption";
        }

        private string NodeInputId(HierarchyNodeViewModel hierarchyNode)
        {
            return NodeId(hierarchyNode) + "_input";
        }

        private string AriaLabel(HierarchyNodeViewModel hierarchyNode)
        {
            if (hierarchyNode.Caption != null)
            {
                return string.Empty;
            }

            if (hierarchyNode.Answer == null)
            {
                return AriaLabelledByQuestionAttr();
            }

            return $"aria-label=\"{GetDefaultOptionText(hierarchyNode).Encode()}\"";
        }

        private static HierarchyNodeViewModel GetSelectedChildNode(HierarchyNodeViewModel hierarchyNode)
        {
            return hierarchyNode.Children.FirstOrDefault(node => node.Children.Any());
        }

        private bool IsRequire(HierarchyNodeViewModel hierarchyNode)
        {
            if (hierarchyNode.Answer != null)
            {
                return Question.ForceLowestLevel;
            }

            return this.Question.Required;
        }

        private string GetDefaultOptionText(HierarchyNodeViewModel hierarchyNode)
        {
            return IsRequire(hierarchyNode) ? Question.MandatoryLevelText : Question.OptionalLevelText;
        }

        private string AriaRequiredAttr(HierarchyNodeViewModel hierarchyNode) => $"aria-required=\"{(IsRequire(hierarchyNode) ? "true" : "false")}\"";

        public override string TransformText()
        {
            Write("\r\n<div class=\"cf-dropdown-hierarchy cf-list ");
            Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-list")));
            Write("\">\r\n");
            var node = Question.Hierarchy;
            Write("    ");
            while (node != null)
            {
                Write("    ");
                var selectedChild = GetSelectedChildNode(node);
                Write("\r\n    <div class=\"cf-dropdown-hierarchy__node cf-list__item\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(NodeId(node)));
                Write("\">\r\n\r\n        ");
                if (node.Caption != null)
                {
                    Write(" \r\n        <label class=\"cf-dropdown-hierarchy__node-caption\" id=\"");
                    Write(ToStringHelper.ToStringWithCulture(CaptionId(node)));
                    Write("\" for=\"");
                    Write(ToStringHelper.ToStringWithCulture(NodeInputId(node)));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(node.Caption));
                    Write("</label>\r\n        ");
                }
                Write("\r\n        <select class=\"cf-dropdown ");
                Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-dropdown")));
                Write("\" id=\"");
                Write(ToStringHelper.ToStringWithCulture(NodeInputId(node)));
                Write("\" ");
                Write(ToStringHelper.ToStringWithCulture(AriaLabel(node)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr(node)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
                Write(" ");
                Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
                Write(" >\r\n            <option class=\"cf-dropdown__item\" value=\"");
                Write(ToStringHelper.ToStringWithCulture(node.Answer?.Code));
                Write("\">");
                Write(ToStringHelper.ToStringWithCulture(GetDefaultOptionText(node)));
                Write("</option>\r\n\r\n            ");
                foreach (var child in node.Children)
                {
                    Write("            ");
                    var isSelected = child.Answer.Code == selectedChild?.Answer.Code || child.Answer.Code == Question.Value;
                    Write("            ");
                    var selectedClass = isSelected ? "cf-dropdown__item--selected" : "";
                    Write("            ");
                    var selectedAttr = isSelected ? "selected" : "";
                    Write("            <option class=\"cf-dropdown__item ");
                    Write(ToStringHelper.ToStringWithCulture(selectedClass));
                    Write("\" ");
                    Write(ToStringHelper.ToStringWithCulture(selectedAttr));
                    Write(" value=\"");
                    Write(ToStringHelper.ToStringWithCulture(child.Answer.Code));
                    Write("\">");
                    Write(ToStringHelper.ToStringWithCulture(child.Answer.Text));
                    Write("</option>\r\n            ");
                }
                Write("        </select>\r\n    </div>\r\n\r\n    ");
                node = selectedChild;
                Write("    ");
            }
            Write(" </div> ");
            return GenerationEnvironment.ToString();
        }
    }
}
