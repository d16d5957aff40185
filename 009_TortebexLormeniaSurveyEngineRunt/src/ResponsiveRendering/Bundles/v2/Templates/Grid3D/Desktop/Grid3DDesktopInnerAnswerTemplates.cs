using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Grid3D.Desktop
{
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions;
	using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates.Common.Controls;

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class InnerDropdownGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridViewModel>, IHtmlTemplate
	{
		public InnerDropdownGridAnswerTemplate(GridViewModel question, AnswerViewModel answer)
			: base(question, answer)
		{
		}

		private bool IsSelected(AnswerViewModel scale)
		{
			return this.Question.Values.ContainsKey(Answer.Code) && Question.Values[Answer.Code] == scale.Code;
		}

		#region Transformation Text
		public override string TransformText()
		{
			this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n        <div" +
					" class=\"cf-table-layout-cell__content\">\r\n            <select class=\"cf-dropdown ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-dropdown")));
			this.Write(" cf-grid-3d-desktop__dropdown-control ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-3d-desktop__dropdown-control")));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetAnswerId()));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.ReadOnly()));
			this.Write(" >\r\n                <option class=\"cf-dropdown__item\" value=\"\">");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.DropdownTitle));
			this.Write("</option>\r\n\r\n                ");
			 foreach (var scale in Question.Scales) { 
			this.Write("                ");
			 string selected = IsSelected(scale) ? "cf-dropdown__item--selected" : ""; 
			this.Write("                ");
			 string attrSelected = IsSelected(scale) ? "selected" : ""; 
			this.Write("\r\n                <option class=\"cf-dropdown__item ");
			this.Write(this.ToStringHelper.ToStringWithCulture(selected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(attrSelected));
			this.Write(" value=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.Code));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleId(scale)));
			this.Write("\">");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
			this.Write("</option>\r\n\r\n                ");
			 } 
			this.Write("            </select>\r\n        </div>\r\n    </div>\r\n</td>\r\n");
			return this.GenerationEnvironment.ToString();
		}
		#endregion
	}
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class InnerGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridViewModel>, IHtmlTemplate
	{
		public InnerGridAnswerTemplate(GridViewModel question, AnswerViewModel answer)
			: base(question, answer)
		{
		}

		private bool IsSelected(AnswerViewModel scale)
		{
			return Question.IsScaleSelected(Answer, scale);
		}
		protected string TabIndex(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.GetScaleTabIndex(answer, scale);
		}

		protected string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.GetScaleStyleAttr(answer, scale);
		}

		protected string RenderImageControl(AnswerViewModel answer, AnswerViewModel scale)
		{
			var imageControl = new ImageControlTemplate(
				NodeIdProvider.ScaleControlId(answer, scale),
				scale.ImagesSettings,
				answer.Text,
				IsSelected(scale),
				false,
				"radio",
				"0",
				Question.AriaReadOnly(),
				Encode(answer.Text) + " " + Encode(scale.Text));

			return imageControl.Render();
		}
		#region Transformation Text
		public override string TransformText()
		{
			this.Write("\r\n");
			 foreach (var scale in Question.Scales) { 
			this.Write("<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n      " +
					"  <div class=\"cf-table-layout-cell__content\">\r\n            ");
			if (scale.ImagesSettings != null){ 
			this.Write("\r\n            ");
			 string scaleImageAnswerSelected = IsSelected(scale) ? "cf-image-answer--selected" : ""; 
			this.Write("            <div class=\"cf-image-answer ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleImageAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(Answer, scale)));
			this.Write("\">\r\n                <div class=\"cf-image-answer__control\">\r\n                    ");
			this.Write(this.ToStringHelper.ToStringWithCulture(RenderImageControl(Answer, scale)));
			this.Write("\r\n                </div>\r\n            </div>\r\n\r\n            ");
			} else { if (Question.AnswerButtons) { 
			this.Write("\r\n            ");
			 string scaleButtonAnswerSelected =  IsSelected(scale) ? "cf-button-answer--selected" : ""; 
			this.Write("            ");
			 string scaleButtonSelected =  IsSelected(scale) ? "cf-button--selected" : ""; 
			this.Write("            ");
			 string ariaScaleButtonChecked =  IsSelected(scale) ? "true" : "false"; 
			this.Write("            <div class=\"cf-button-answer cf-button-answer--in-table ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleButtonAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(Answer, scale)));
			this.Write("\">\r\n                <div id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleControlId(Answer, scale)));
			this.Write("\" class=\"cf-button ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleButtonSelected));
			this.Write(" cf-button-answer__button\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(Answer, scale)));
			this.Write(" role=\"radio\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaScaleButtonChecked));
			this.Write("\" tabindex=\"0\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(Answer,scale)));
			this.Write(">\r\n                    <div class=\"cf-button-answer__text\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleTextId(Answer, scale)));
			this.Write("\">");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
			this.Write("</div>\r\n                </div>\r\n            </div>\r\n\r\n            ");
			 } else { 
			this.Write("    \r\n            ");
			 string scaleRadioAnswerSelected = IsSelected(scale) ? "cf-radio-answer--selected" : ""; 
			this.Write("            ");
			 string scaleRadioSelected = IsSelected(scale) ? "cf-radio--selected" : ""; 
			this.Write("            ");
			 string ariaScaleChecked = IsSelected(scale) ? "true" : "false"; 
			this.Write("            <div class=\"cf-radio-answer ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleRadioAnswerSelected));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(Answer, scale)));
			this.Write("\">\r\n                <div class=\"cf-radio-answer__control\">\r\n                    <d" +
					"iv id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleControlId(Answer, scale)));
			this.Write("\" class=\"cf-radio ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleRadioSelected));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(Answer, scale)));
			this.Write(" role=\"radio\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaScaleChecked));
			this.Write("\" tabindex=\"0\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(Answer,scale)));
			this.Write("></div>\r\n                </div>\r\n            </div>\r\n\r\n            ");
			}} 
			this.Write("        </div>\r\n    </div>\r\n</td>\r\n");
			 } 
			return this.GenerationEnvironment.ToString();
		}
				#endregion
	}
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class InnerGridBarsGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridRatingViewModel>, IHtmlTemplate
	{
		public InnerGridBarsGridAnswerTemplate(GridRatingViewModel question, AnswerViewModel answer)
			: base(question, answer)
		{
		}

		private bool IsVisuallySelected(AnswerViewModel answer, AnswerViewModel scale)
		{
			if (!Question.Values.ContainsKey(answer.Code))
			{
				return false;
			}

			var selectedCode = Question.Values[answer.Code];
			if (Question.ScaleItems.Contains(scale.Code) && Question.ScaleItems.Contains(selectedCode))
			{
				return (Question.ScaleItems.IndexOf(scale.Code) <= Question.ScaleItems.IndexOf(selectedCode));
			}

			return (selectedCode == scale.Code);
		}

		private bool IsSelected(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.IsScaleSelected(answer, scale);
		}

		private string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale, bool inScale)
		{
			var styles = new Dictionary<string, string>();

			if (IsSelected(answer, scale))
			{
				if (!string.IsNullOrEmpty(scale.BackgroundColor))
				{
					styles.Add("background-color", scale.BackgroundColor);
					styles.Add("border-color", scale.BackgroundColor);
				}
				else if (inScale)
				{
					var opacity = (Question.ScaleItems.FindIndex(scaleCode => scaleCode == scale.Code) + 2) / ((double)Question.ScaleItems.Count + 1);
					styles.Add("opacity", opacity.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
				}
			}


			return "style=\"" + string.Join(";", styles.Select(x => x.Key + ": " + x.Value).ToArray()) + "\"";
		}
		#region Transformation Text
		public override string TransformText()
		{
			this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell\">\r\n      " +
					"  <div class=\"cf-table-layout-cell__content\">\r\n            <div class=\"cf-grid" +
					"-bars-scale ");
			this.Write(this.ToStringHelper.ToStringWithCulture(RTL("cf-grid-bars-scale")));
			this.Write(" cf-grid-3d-desktop__grid-bars-scale\">\r\n            ");

            foreach (var scale in Question.Scales)
            {
    
			this.Write("                ");
			 var scaleGridBarActive = IsVisuallySelected(Answer, scale) ? "cf-grid-bars-item--selected" : ""; 
			this.Write("                ");
			 string ariaChecked = IsSelected(Answer, scale) ? "true" : "false"; 
			this.Write("                <div class=\"cf-grid-bars-scale__item cf-grid-3d-desktop__grid-bars-" +
					"scale-item\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(Answer, scale)));
			this.Write("\">\r\n                    <div class=\"cf-grid-bars-item ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-grid-bars-item")));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleGridBarActive));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
			this.Write("\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleControlId(Answer, scale)));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(Answer, scale, true)));
			this.Write(" tabindex=\"0\" role=\"radio\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaChecked));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(Answer,scale)));
			this.Write("></div>\r\n                </div>\r\n            ");
			
            }
    
			this.Write("            </div>\r\n        </div>\r\n    </div>\r\n</td>");
			return this.GenerationEnvironment.ToString();
		}
		#endregion
	}
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
	internal class InnerHorizontalRatingScaleGridAnswerTemplate : Grid3DDesktopInnerAnswerTemplate<GridRatingViewModel>, IHtmlTemplate
	{
		public InnerHorizontalRatingScaleGridAnswerTemplate(GridRatingViewModel question, AnswerViewModel answer)
			: base(question, answer)
		{
		}

		private string GetScaleStyleAttr(AnswerViewModel answer, AnswerViewModel scale)
		{
			return Question.GetScaleStyleAttr(answer, scale);
		}
		private bool IsSelected(AnswerViewModel scale)
		{
			return this.Question.Values.ContainsKey(Answer.Code) && Question.Values[Answer.Code] == scale.Code;
		}

		#region Transformation Text
		public override string TransformText()
		{
			this.Write("\r\n<td class=\"cf-table-layout__cell\">\r\n    <div class=\"cf-table-layout-cell cf-tab" +
					"le-layout-cell--stretch\">\r\n        <div class=\"cf-table-layout-cell__content\">" +
					"\r\n            <div class=\"cf-horizontal-rating-scale ");
			this.Write(this.ToStringHelper.ToStringWithCulture(RTL("cf-horizontal-rating-scale")));
			this.Write(" cf-grid-3d-desktop__horizontal-rating-scale\">\r\n                ");
	foreach (var scale in Question.Scales)
    {
			this.Write("                ");
				var scaleHorisontalRatingActive = IsSelected(scale) ? "cf-horizontal-rating-item--selected" : "";
			this.Write("                ");
				var ariaChecked = IsSelected(scale) ? "true" : "false";
    
			this.Write("                <div class=\"cf-horizontal-rating-scale__item cf-grid-3d-desktop__" +
					"horizontal-rating-scale-item\" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleId(Answer, scale)));
			this.Write("\">\r\n                    <div class=\"cf-horizontal-rating-item ");
			this.Write(this.ToStringHelper.ToStringWithCulture(Question.RTL("cf-horizontal-rating-item")));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scaleHorisontalRatingActive));
			this.Write(" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.StyleName));
			this.Write(" cf-grid-3d-grid-scale\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(GetScaleStyleAttr(Answer, scale)));
			this.Write(" id=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ID.ScaleControlId(Answer, scale)));
			this.Write("\" tabindex=\"0\" role=\"radio\" aria-checked=\"");
			this.Write(this.ToStringHelper.ToStringWithCulture(ariaChecked));
			this.Write("\" ");
			this.Write(this.ToStringHelper.ToStringWithCulture(ACC.AriaLabelByAnswerAndScaleTextsAttr(Answer,scale)));
			this.Write(">");
			this.Write(this.ToStringHelper.ToStringWithCulture(scale.Text));
			this.Write("</div>\r\n                </div>\r\n                ");
	} 
			this.Write("            </div>\r\n        </div>\r\n    </div>\r\n</td>");
			return this.GenerationEnvironment.ToString();
		}
		#endregion
	}
}
