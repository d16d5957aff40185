namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates 
{
    using System;
    using System.Linq;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
    using System.CodeDom.Compiler;
    
    #line 1 "GridBarsSingleQuestionContentTemplate.tt"
    [GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    internal class GridBarsSingleQuestionContentTemplate : QuestionContentTemplate<SingleRatingViewModel>
    {
        public GridBarsSingleQuestionContentTemplate(SingleRatingViewModel question) : 
                base(question)
        {
        }
        
        private bool ExcludeNonScored
        {
            get { return Question.NonScaleItems.Any(); }
        }

        private bool IsSelected(string answerCode)
        {
            if (Question.ScaleItems.Contains(answerCode))
            {
                return Question.ScaleItems.IndexOf(answerCode) <= Question.ScaleItems.IndexOf(Question.Value) ;
            }
            else
            {
                return Question.Value == answerCode;
            }
        }

        private bool IsChecked(string answerCode)
        {
            return Question.Value == answerCode;
        }

        private string Opacity(string answerCode)
        {
            var answers = Question.Answers.ToList();
			var chosen = IsSelected(answerCode);
			
            if (!chosen) { return ""; }

            const double offset = 2.0d;   
            var index = answers.FindIndex(answer => answer.Code == answerCode);

            var opacity = (index + offset) / (answers.Count + 1);
            return $"style=\"opacity:{opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)};\"";
        }

        private string TabIndex(string answerCode)
		{
            bool isTabbable = string.IsNullOrWhiteSpace(Question.Value)
                ? Question.ScaleItems.First() == answerCode
                : IsChecked(answerCode);

            return isTabbable ? "0" : "-1";
		}

        private string AnswerText(string answerCode)
        {
            return Question.Answers.Single(x => x.Code == answerCode).Text;
        }
        
        private string GetStyleName(string answerCode)
        {
            return Question.Answers.FirstOrDefault(answer => answer.Code == answerCode)?.StyleName;
        }
        
#line 118 "GridBarsSingleQuestionContentTemplate.tt"

public override string TransformText()
{
	this.Write("\r\n<div class=\"cf-gb-single ");
	
	#line 119 "GridBarsSingleQuestionContentTemplate.tt"
     this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-gb-single")));
    
	#line default
	#line hidden
	this.Write("\" role=\"radiogroup\" ");
	
	#line 119 "GridBarsSingleQuestionContentTemplate.tt"
                                                  this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
    
	#line default
	#line hidden
	this.Write(" ");
	
	#line 119 "GridBarsSingleQuestionContentTemplate.tt"
                                                                         this.Write(this.ToStringHelper.ToStringWithCulture(AriaLabelledByQuestionAttr()));
    
	#line default
	#line hidden
	this.Write(" ");
	
	#line 119 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                   this.Write(this.ToStringHelper.ToStringWithCulture(AriaRequiredAttr()));
    
	#line default
	#line hidden
	this.Write(" ");
	
	#line 119 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                           this.Write(this.ToStringHelper.ToStringWithCulture(AriaInvalidAttr(false)));
    
	#line default
	#line hidden
	this.Write(" ");
	
	#line 119 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                          this.Write(this.ToStringHelper.ToStringWithCulture(AriaErrorMessageAttr()));
    
	#line default
	#line hidden
	this.Write(">\r\n    <div class=\"cf-gb-single__scale-container\">\t\r\n        ");
	
	#line 121 "GridBarsSingleQuestionContentTemplate.tt"
         if (Question.HasLabelPanel)
        {
	
	#line default
	#line hidden
	this.Write("        <div class=\"cf-gb-single__scale-label-panel cf-label-panel ");
	
	#line 122 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                             this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-label-panel")));
    
	#line default
	#line hidden
	this.Write("\" aria-hidden=\"true\">\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--min\">");
	
	#line 123 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                         this.Write(this.ToStringHelper.ToStringWithCulture(Question.MinLabel));
    
	#line default
	#line hidden
	this.Write("</span>\r\n            <span class=\"cf-label-panel__label cf-label-panel__label--max\">");
	
	#line 124 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                         this.Write(this.ToStringHelper.ToStringWithCulture(Question.MaxLabel));
    
	#line default
	#line hidden
	this.Write("</span>\r\n        </div>\r\n        ");
	
	#line 126 "GridBarsSingleQuestionContentTemplate.tt"
        }
	
	#line default
	#line hidden
	this.Write("\r\n        <div class=\"cf-gb-single__scale-texts\" aria-hidden=\"true\">\r\n            ");
	
	#line 128 "GridBarsSingleQuestionContentTemplate.tt"
             foreach (var answerCode in Question.ScaleItems)
            {
	
	#line default
	#line hidden
	this.Write(" \r\n                ");
	
	#line 130 "GridBarsSingleQuestionContentTemplate.tt"
                string selectedTextClass = IsSelected(answerCode) ? "cf-gb-single__scale-text--selected" : "";
    
	#line default
	#line hidden
	this.Write("                <div class=\"cf-gb-single__scale-text ");
	
	#line 131 "GridBarsSingleQuestionContentTemplate.tt"
                                                     this.Write(this.ToStringHelper.ToStringWithCulture(selectedTextClass));
    
	#line default
	#line hidden
	this.Write("\" id=\"");
	
	#line 131 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                        this.Write(this.ToStringHelper.ToStringWithCulture(AnswerTextId(answerCode)));
    
	#line default
	#line hidden
	this.Write("\">");
	
	#line 131 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                 this.Write(this.ToStringHelper.ToStringWithCulture(AnswerText(answerCode)));
    
	#line default
	#line hidden
	this.Write("</div>\r\n            ");
	
	#line 132 "GridBarsSingleQuestionContentTemplate.tt"
            }
	
	#line default
	#line hidden
	this.Write("        </div>\r\n\r\n        <div class=\"cf-gb-single__scale\">\r\n            ");
	
	#line 136 "GridBarsSingleQuestionContentTemplate.tt"
             foreach (var answerCode in Question.ScaleItems)
            {
	
	#line default
	#line hidden
	this.Write(" \r\n                ");
	
	#line 138 "GridBarsSingleQuestionContentTemplate.tt"
                string selectedClass = IsSelected(answerCode) ? "cf-gb-single__scale-item--selected" : "";
	
	#line default
	#line hidden
	this.Write("                ");
	
	#line 139 "GridBarsSingleQuestionContentTemplate.tt"
                string ariaChecked = IsChecked(answerCode) ? "true" : "false";
	
	#line default
	#line hidden
	this.Write("                ");
	
	#line 140 "GridBarsSingleQuestionContentTemplate.tt"
                string   answerText = AnswerText(answerCode);
    
	#line default
	#line hidden
	this.Write("                <span class=\"cf-gb-single__scale-item ");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                               this.Write(this.ToStringHelper.ToStringWithCulture(selectedClass));
    
	#line default
	#line hidden
	this.Write(" ");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                      this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(answerCode)));
    
	#line default
	#line hidden
	this.Write("\" id=\"");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                  this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answerCode)));
    
	#line default
	#line hidden
	this.Write("\" ");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                        this.Write(this.ToStringHelper.ToStringWithCulture(Opacity(answerCode)));
    
	#line default
	#line hidden
	this.Write(" tabindex=\"");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                                    this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answerCode)));
    
	#line default
	#line hidden
	this.Write("\" role=\"radio\" aria-checked=\"");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                                                                                                                this.Write(this.ToStringHelper.ToStringWithCulture(ariaChecked));
    
	#line default
	#line hidden
	this.Write("\" aria-label=\"");
	
	#line 141 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                                                                                                                                                  this.Write(this.ToStringHelper.ToStringWithCulture(answerText.Encode()));
    
	#line default
	#line hidden
	this.Write("\"></span>\r\n            ");
	
	#line 142 "GridBarsSingleQuestionContentTemplate.tt"
            }
	
	#line default
	#line hidden
	this.Write("        </div>\r\n    </div>\r\n\r\n    ");
	
	#line 146 "GridBarsSingleQuestionContentTemplate.tt"
     if (ExcludeNonScored)
    {
	
	#line default
	#line hidden
	this.Write("    <div class=\"cf-gb-single__na\">\r\n        ");
	
	#line 148 "GridBarsSingleQuestionContentTemplate.tt"
         foreach (var answerCode in Question.NonScaleItems)
        {
	
	#line default
	#line hidden
	this.Write(" \r\n        ");
	
	#line 150 "GridBarsSingleQuestionContentTemplate.tt"
            string selectedNAClass = IsSelected(answerCode) ? "cf-gb-single__na-item--selected" : "";
	
	#line default
	#line hidden
	this.Write("        ");
	
	#line 151 "GridBarsSingleQuestionContentTemplate.tt"
            string     ariaCheckedNA = IsChecked(answerCode) ? "true" : "false";
	
	#line default
	#line hidden
	this.Write("        ");
	
	#line 152 "GridBarsSingleQuestionContentTemplate.tt"
                        string answerText = AnswerText(answerCode);
    
	#line default
	#line hidden
	this.Write("        <div class=\"cf-gb-single__na-item ");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                 this.Write(this.ToStringHelper.ToStringWithCulture(selectedNAClass));
    
	#line default
	#line hidden
	this.Write(" ");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                        this.Write(this.ToStringHelper.ToStringWithCulture(GetStyleName(answerCode)));
    
	#line default
	#line hidden
	this.Write("\" id=\"");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                    this.Write(this.ToStringHelper.ToStringWithCulture(AnswerId(answerCode)));
    
	#line default
	#line hidden
	this.Write("\" tabindex=\"");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                      this.Write(this.ToStringHelper.ToStringWithCulture(TabIndex(answerCode)));
    
	#line default
	#line hidden
	this.Write("\" role=\"radio\" aria-checked=\"");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                                                                                  this.Write(this.ToStringHelper.ToStringWithCulture(ariaCheckedNA));
    
	#line default
	#line hidden
	this.Write("\" aria-label=\"");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                                                                                                                    this.Write(this.ToStringHelper.ToStringWithCulture(answerText.Encode()));
    
	#line default
	#line hidden
	this.Write("\">");
	
	#line 153 "GridBarsSingleQuestionContentTemplate.tt"
                                                                                                                                                                                                                                                                                                        this.Write(this.ToStringHelper.ToStringWithCulture(answerText));
	
	#line default
	#line hidden
	this.Write("</div>\r\n        ");
	
	#line 154 "GridBarsSingleQuestionContentTemplate.tt"
        }
	
	#line default
	#line hidden
	this.Write("    </div>\r\n    ");
	
	#line 156 "GridBarsSingleQuestionContentTemplate.tt"
    }
    
	#line default
	#line hidden
	this.Write("</div>");
	return this.GenerationEnvironment.ToString();
}
}
#line default
#line hidden
}
