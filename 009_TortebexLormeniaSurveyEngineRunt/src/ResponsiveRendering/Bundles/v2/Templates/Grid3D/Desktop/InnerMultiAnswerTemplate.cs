using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop
{
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class InnerMultiAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<MultiViewModel>, IHtmlTemplate
	{
		public InnerMultiAnswerTemplate(MultiViewModel question, AnswerViewModel answer)
			: base(question, answer)
		{
		}

		private bool IsSelected()
		{
			return Question.Values.Contains(Answer.Code);
		}


		private string RenderImageControl(AnswerViewModel answer)
		{
			var control = new ImageControlTemplate(
				ID.AnswerControlId(answer),
				answer.ImagesSettings,
				answer.Text,
				IsSelected(),
				answer.IsExclusive,
				"checkbox",
				"0",
				Question.AriaReadOnly(),
				answer.Text);

			return control.Render();
		}

		private string GetAnswerColorStyle()
		{
			if (!IsSelected() || string.IsNullOrEmpty(Answer.BackgroundColor))
			{
				return "";
			}

			return "style=\"background-color:" + Answer.BackgroundColor + "; border-color:" + Answer.BackgroundColor + "\"";
		}

		private string GetAnswerButtonText(AnswerViewModel answer)
		{
			var otherValue = Question.OtherValues.ContainsKey(answer.Code) ? Question.OtherValues[answer.Code] : null;
			if (!string.IsNullOrEmpty(otherValue))
			{
				return Encode(otherValue);
			}

			return answer.Text;
		}
		#region Transformation Text
		public override string TransformText()
		{
			this.Write("\r\n");
			 var layoutStretch = Question.AnswerButtons ? "cf-table-layout-cell--stretch" : ""; 
			this.Write("<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell ");
			this.Write(this.ToStringHelper.ToStringWithCulture(layoutStretch));
			this.Write("\">\r\n        <div class=\"cf-table-layout-cell__content\">\r\n            ");
			 if (Question.AnswerButtons){ 
			this.Write("\r\n            ");
			 string answerButtonAnswerSelected =  IsSelected() ? "cf-button-answer--selected" : ""; 
			this.Write("            ");
			 string answerButtonSelected =  IsSelected() ? "cf-button--selected" : ""; 
			this.Write("            ");
			 string ariaAnswerButtonChecked =  IsSelected() ? "true" : "false"; 
			this.Write("\r\n            <div class=\"cf-button-answer cf-button-answer--in-table ");
			this.Write(this.ToStringHelper.ToStringWithCulture(answerButtonAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-button-answer")));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
			this.Write("\">\r\n                <div id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerControlId(Answer)));
			this.Write("\" class=\"cf-button ");
			this.Write(this.ToStringHelper.ToStringWithCulture(answerButtonSelected));
			this.Write(" cf-button-answer__button\"  ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle()));
			this.Write(" role=\"checkbox\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaAnswerButtonChecked));
			this.Write("\" tabindex=\"0\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(Answer)));
			this.Write(">\r\n                    <div class=\"cf-button-answer__text\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerTextId(Answer)));
			this.Write("\">");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerButtonText(Answer)));
			this.Write("</div>\r\n                </div>\r\n            </div>\r\n\r\n            ");
			 } else if (Answer.ImagesSettings != null){ 
			this.Write("\r\n            ");
			 string imageAnswerSelected = IsSelected() ? "cf-image-answer--selected" : ""; 
			this.Write("            <div class=\"cf-image-answer ");
			this.Write(this.ToStringHelper.ToStringWithCulture(imageAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-image-answer")));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
			this.Write("\">\r\n                <div class=\"cf-image-answer__control\">");
			this.Write(this.ToStringHelper.ToStringWithCulture(RenderImageControl(Answer)));
			this.Write("</div>\r\n            </div>\r\n\r\n            ");
			 } else{ 
			this.Write("\r\n            ");
			 if (Answer.IsExclusive){ 
			this.Write("\r\n            ");
			 string answerRadioAnswerSelected = IsSelected() ? "cf-radio-answer--selected" : ""; 
			this.Write("            ");
			 string answerRadioSelected = IsSelected() ? "cf-radio--selected" : ""; 
			this.Write("            ");
			 string ariaAnswerRadioChecked = IsSelected() ? "true" : "false"; 
			this.Write("            <div class=\"cf-radio-answer ");
			this.Write(this.ToStringHelper.ToStringWithCulture(answerRadioAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-radio-answer")));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
			this.Write("\">\r\n                <div class=\"cf-radio-answer__control\">\r\n                    <d" +
					"iv id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerControlId(Answer)));
			this.Write("\" class=\"cf-radio ");
			this.Write(this.ToStringHelper.ToStringWithCulture(answerRadioSelected));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle()));
			this.Write(" role=\"checkbox\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaAnswerRadioChecked));
			this.Write("\" tabindex=\"0\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(Answer)));
			this.Write("></div>\r\n                </div>\r\n            </div>\r\n        \r\n            ");
			 } else{ 
			this.Write("        \r\n            ");
			 string answerCheckboxAnswerSelected = IsSelected() ? "cf-checkbox-answer--selected" : ""; 
			this.Write("            ");
			 string answerCheckboxSelected = IsSelected() ? "cf-checkbox--selected" : ""; 
			this.Write("            ");
			 string ariaAnswerChecked = IsSelected() ? "true" : "false"; 
			this.Write("            <div class=\"cf-checkbox-answer ");
			this.Write(this.ToStringHelper.ToStringWithCulture(answerCheckboxAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-checkbox-answer")));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Answer.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerId(Answer)));
			this.Write("\">\r\n                <div class=\"cf-checkbox-answer__control\">\r\n                   " +
					" <div id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.AnswerControlId(Answer)));
			this.Write("\" class=\"cf-checkbox ");
			this.Write(this.ToStringHelper.ToStringWithCulture(answerCheckboxSelected));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerColorStyle()));
			this.Write(" role=\"checkbox\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaAnswerChecked));
			this.Write("\" tabindex=\"0\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.AriaReadOnly()));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswer(Answer)));
			this.Write("></div>\r\n                </div>\r\n            </div>\r\n        \r\n            ");
	} 
			this.Write("\r\n            ");
	} 
			this.Write(" \r\n        </div>\r\n    </div>\r\n</td>");
			return this.GenerationEnvironment.ToString();
		}
		#endregion
	}
}
