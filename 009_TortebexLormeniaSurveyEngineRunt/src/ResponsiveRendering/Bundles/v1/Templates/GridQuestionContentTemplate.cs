namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;

using System.Linq;
using global::Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using global::Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using global::Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Common;
using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
internal class GridQuestionContentTemplate : QuestionContentTemplate<GridViewModel>
{
    private readonly bool _useAnswerImages;
    private readonly IEnumerable<GroupInfo> _scaleGroupsNormalized;

    public GridQuestionContentTemplate(GridViewModel question) : base(question)
    {
        _scaleGroupsNormalized = NormalizeGroups(Question.ScaleGroups, Question.Scales);
        _useAnswerImages = Question.Scales.Any(scale => scale.ImagesSettings != null);
    }

    private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
    {
        return Question.Values.ContainsKey(answer.Code) && Question.Values[answer.Code] == scale.Code;
    }

    private bool IsFirst(AnswerViewModel answer)
    {
        return answer.Code == Question.Answers.First().Code;
    }

    private string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
    {
        var scaleSelected = false;
        if (!Question.Values.ContainsKey(answer.Code))
        {
            scaleSelected = Question.Scales.First().Code == scale.Code;
        }
        else
        {
            scaleSelected = IsSelected(answer, scale);
        }

        return scaleSelected ? "0" : "-1";
    }

    private IEnumerable<GroupInfo> NormalizeGroups(IEnumerable<AnswerGroupViewModel> groups, IEnumerable<AnswerViewModel> items)
    {
        groups = groups.ToList();
        AnswerGroupViewModel currentGroup = null;
        var currentGroupItems = new List<AnswerViewModel>();

        foreach(var item in items)
        {
            if (item.GroupCode == currentGroup?.Code)
            {
                currentGroupItems.Add(item);
                continue;
            }

            if (currentGroupItems.Count > 0)
            {
                yield return new GroupInfo(currentGroup, currentGroupItems);
            }

            currentGroup = groups.SingleOrDefault(group => group.Code == item.GroupCode);
            currentGroupItems = new List<AnswerViewModel> { item };
        }

        if (currentGroupItems.Count > 0)
        {
            yield return new GroupInfo(currentGroup, currentGroupItems);
        }
    }

    private string RenderAnswerImages(AnswerViewModel answer, AnswerViewModel scale)
    {
        return new AnswerImagesTemplate(ScaleId(answer, scale), scale, true, IsSelected(answer, scale),
            TabIndex(answer, scale), answer.Text + " " + scale.Text).Render();        
    }

    public override string TransformText()
{
    Write("\r\n<div class=\"cf-grid-wrapper\">\r\n\r\n");
    
    var gridLayoutAnswersAlignedClass = Question.AnswersHaveRightText ? "cf-grid-layout--right-text" : "";

    Write("    <div class=\"cf-grid cf-grid-layout ");
    
    Write(ToStringHelper.ToStringWithCulture(gridLayoutAnswersAlignedClass));
    
    Write(" ");
    
    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid")));
    
    Write(" ");
    
    Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-layout")));
    
    Write("\" ");
    
    Write(ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
    
    Write(">\r\n        ");
    
    var answerButtonsClass = Question.AnswerButtons ? "cf-grid-answer--answer-buttons" : "";
    
    Write("        ");
    
            if (!_useAnswerImages)
            {
        Write("        <div class=\"cf-grid-answer ");
        
        Write(ToStringHelper.ToStringWithCulture(answerButtonsClass));
        
        Write(" cf-grid-answer--fake-for-panel cf-grid-layout__row ");
        
        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-answer")));
        
        Write("\" aria-hidden=\"true\">\r\n            <div class=\"cf-grid-answer__text cf-grid-layout__row-text\"></div>\r\n            <div class=\"cf-grid-answer__control cf-grid-layout__row-control\">\r\n                ");
        
                if (Question.ScaleGroups.Any())
                {
        Write("                <div class=\"cf-grid-scale-group-panel ");
        
        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-scale-group-panel")));
        
        Write("\">\r\n                     <div class=\"cf-grid-scale-group-panel__labels\">\r\n                        ");
        
                        foreach(var groupItem in _scaleGroupsNormalized) { 
        Write("                        ");
        
                        var labelEmptyClass = groupItem.Group != null ? "" : "cf-grid-scale-group-panel__label--empty";
        
        Write("                        <div class=\"cf-grid-scale-group-panel__label ");
        
        Write(ToStringHelper.ToStringWithCulture(labelEmptyClass));
        
        Write("\">\r\n                            <div class=\"cf-grid-scale-group-panel__label-text-wrapper\">\r\n                                <div class=\"cf-grid-scale-group-panel__label-text\">");
        Write(ToStringHelper.ToStringWithCulture(groupItem.Group?.Title));
        
                        Write("</div>\r\n                            </div>\r\n                            <div class=\"cf-grid-scale-group-panel__scales\">\r\n                                ");
        
                                    foreach(var scale in groupItem.Items) 
                                    {
        Write("                                <div class=\"cf-grid-scale-group-panel__scale\" id=\"ScaleTextId(groupItem)\">");
        
        Write(ToStringHelper.ToStringWithCulture(scale.Text));
        
        Write("</div>\r\n                                ");
        
                                    }
                                
        Write("                            </div>\r\n                        </div>\r\n                        ");
        }
        Write("                    </div>\r\n                    <div class=\"cf-grid-scale-group-panel__borders\">\r\n                    ");
        
                        foreach(var groupItem in _scaleGroupsNormalized) 
                        { 
        Write("                        ");
        
                        var borderClass = groupItem.Group != null ? "cf-grid-scale-group-panel__border" : "cf-grid-scale-group-panel__spacer";
        Write("                        ");
                        var firstScale = groupItem.Items.FirstOrDefault();
        Write("                        ");
                        var lastScale = groupItem.Items.LastOrDefault();
        Write("                        ");
        
                            foreach(var scale in groupItem.Items)
                            {
        Write("                            ");
        
                                var leftEdgeClass = groupItem.Group != null && scale == firstScale
                                    ? "cf-grid-scale-group-panel__border--left-edge"
                                    : "";
        
        Write("                            ");
        
                                var rightEdgeClass = groupItem.Group != null && scale == lastScale
                                    ? "cf-grid-scale-group-panel__border--right-edge"
                                    : "";
        
        Write("                            <div class=\"");
        Write(ToStringHelper.ToStringWithCulture(borderClass));
        Write(" ");
        Write(ToStringHelper.ToStringWithCulture(leftEdgeClass));
        Write(" ");
        Write(ToStringHelper.ToStringWithCulture(rightEdgeClass));
        Write("\">\r\n                                <div class=\"cf-grid-scale-group-panel__scale-text\">");
        Write(ToStringHelper.ToStringWithCulture(scale.Text));
        Write("</div>\r\n                            </div>\r\n                        ");
        
                            }
                        
        Write("                    ");
        }
        Write("                    </div>\r\n                </div>\r\n                ");
        }
        Write("                <div class=\"cf-grid-answer__labels\">\r\n                    ");
        
                    foreach (var scale in Question.Scales)
                    {
        Write("                    <div class=\"cf-grid-answer__label\" id=\"");
        Write(ToStringHelper.ToStringWithCulture(ScaleTextId(scale)));
        Write("\">");
        Write(ToStringHelper.ToStringWithCulture(scale.Text));
        Write("</div>\r\n                    ");
        }
        Write("                </div>\r\n            </div>\r\n\r\n            ");
        
                if (Question.AnswersHaveRightText)
                {
        Write("                <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\"></div>\r\n            ");
        
                }
        Write("\r\n        </div>\r\n        ");
        
        }

        Write("\r\n        ");
        
            foreach (var answer in Question.Answers)
            {
        Write("        ");
        
        var firstAnswerClass = IsFirst(answer) ? "cf-grid-answer--first": "";
        
        Write("        ");
        
        var group = answer.GetGroup(Question.AnswerGroups);
        
        Write("        ");
        
            if (answer.IsFirstInGroup(Question.AnswerGroups))
            {
        Write("            ");
        Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderStart(Question, group)));
        Write("\r\n        ");
        
            }
        
        Write("\r\n        <div class=\"cf-grid-answer ");
        Write(ToStringHelper.ToStringWithCulture(firstAnswerClass));
        Write(" ");
        Write(ToStringHelper.ToStringWithCulture(answerButtonsClass));
        Write(" cf-grid-layout__row ");
        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-answer")));
        Write("\" id=\"");
        Write(ToStringHelper.ToStringWithCulture(AnswerId(answer)));
        Write("\">\r\n            <div class=\"cf-grid-layout__row-text\">\r\n                ");
        
                    if (answer.Other != null)
                    {
        Write("                <input class=\"cf-grid-answer__other cf-text-box cf-grid-layout__row-text-other ");
        Write(ToStringHelper.ToStringWithCulture(Question.RTL("cf-text-box")));
        Write("\" ");
        Write(ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
        Write(" type=\"text\" id=\"");
        Write(ToStringHelper.ToStringWithCulture(AnswerOtherId(answer)));
        Write("\" value=\"");
        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Other.Value)));
        Write("\" placeholder=\"");
        Write(ToStringHelper.ToStringWithCulture(ViewModelExtensions.Encode(answer.Text)));
        Write("\" ");
        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerTextAttr(answer)));
        Write(" />\r\n                ");
        
                    }
                    else
                    {
        Write("                <div class=\"cf-grid-answer__text\" id=\"");
        Write(ToStringHelper.ToStringWithCulture(AnswerTextId(answer)));
        Write("\">");
        Write(ToStringHelper.ToStringWithCulture(answer.Text));
        Write("</div>\r\n                ");
        
                    }
                
        Write("            </div>\r\n            <div class=\"cf-grid-answer__control cf-grid-layout__row-control\">\r\n                <div class=\"cf-grid-answer__scale\" role=\"radiogroup\" ");
        
                    Write(ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
        Write(" ");
        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswer(answer)));
        Write(" ");
        Write(ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
        Write(">\r\n                    ");
        
                        foreach (var scale in Question.Scales)
                        {
        Write("                    ");
        
                            var selectedClass = IsSelected(answer, scale) ? "cf-grid-answer__scale-item--selected" : "";
        
        Write("                    ");
        
                            var checkedValue = IsSelected(answer, scale) ? "true" : "false";
        
        Write("\r\n                    ");
        
                            if(scale.IsFirstInGroup(Question.ScaleGroups))
                            {
        Write("                    <div class=\"cf-grid-answer__scale-group-heading\">\r\n                        <div class=\"cf-grid-answer__scale-group-title\">");
        Write(ToStringHelper.ToStringWithCulture(scale.GetGroup(Question.ScaleGroups).Title));
        Write("</div>\r\n                    </div>\r\n                    ");
        
                            }
                        
        Write("\r\n                    ");
        
                        if (scale.ImagesSettings != null)
                        {
        Write("                    <div class=\"cf-grid-answer__scale-image-item\">\r\n                        ");
        Write(ToStringHelper.ToStringWithCulture(RenderAnswerImages(answer, scale)));
        Write("\r\n                    </div>\r\n                    ");
        
                        }
                        else 
                        {
        Write("                    <div class=\"cf-grid-answer__scale-item ");
        Write(ToStringHelper.ToStringWithCulture(selectedClass));
        Write(" ");
        Write(ToStringHelper.ToStringWithCulture(scale.StyleName));
        Write("\" id=\"");
        Write(ToStringHelper.ToStringWithCulture(ScaleId(answer, scale)));
        Write("\" tabindex=\"");
        Write(ToStringHelper.ToStringWithCulture(TabIndex(answer, scale)));
        Write("\" role=\"radio\" aria-checked=\"");
        Write(ToStringHelper.ToStringWithCulture(checkedValue));
        Write("\" ");
        Write(ToStringHelper.ToStringWithCulture(AriaLabelByAnswerAndScaleTextsAttr(answer, scale)));
        Write("><label class=\"cf-grid-answer__scale-item-text\">");
        Write(ToStringHelper.ToStringWithCulture(scale.Text));
        Write("</label></div>\r\n                    ");
        
                        }
                    
        Write("\r\n                    ");
        
                        if (scale.IsLastInGroup(Question.ScaleGroups))
                        {
        Write("                    <div class=\"cf-grid-answer__scale-group-end\"></div>\r\n                    ");
        
                        }
                        
        Write("\r\n                    ");
        
                        }
                    
        Write("                </div>\r\n            </div>\r\n            \r\n            ");
        
                if (Question.AnswersHaveRightText)
                {
        Write("                <div class=\"cf-grid-layout__row-text cf-grid-layout__row-text--right\">\r\n                    <div class=\"cf-grid-answer__text\" id=\"");
        Write(ToStringHelper.ToStringWithCulture(AnswerRightTextId(answer)));
        Write("\">");
        Write(ToStringHelper.ToStringWithCulture(answer.RightText));
        Write("</div>\r\n                </div>\r\n            ");
        
                }
        Write("        </div>\r\n\r\n        ");
        
            if (answer.IsLastInGroup(Question.AnswerGroups))
            {
        Write("            ");
        Write(ToStringHelper.ToStringWithCulture(GroupHelper.RenderEnd(group)));
        Write("\r\n        ");
        
            }
        
        Write("\r\n        ");
        
            }
        
        Write("    </div>\r\n</div>");
        return this.GenerationEnvironment.ToString();
}

    private class GroupInfo
    {
        public GroupInfo(AnswerGroupViewModel group, IReadOnlyCollection<AnswerViewModel> items)
        {
            Group = group;
            Items = items;
        }

        public AnswerGroupViewModel Group { get; }
        public IReadOnlyCollection<AnswerViewModel> Items { get; }
    }
}
