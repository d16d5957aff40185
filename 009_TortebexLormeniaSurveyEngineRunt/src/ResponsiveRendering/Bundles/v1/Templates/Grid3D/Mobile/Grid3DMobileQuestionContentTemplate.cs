using System;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates.Grid3D.Mobile
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    internal class Grid3DMobileQuestionContentTemplate : TemplateBase, IHtmlTemplate
    {
        private Grid3DViewModel Question;

public Grid3DMobileQuestionContentTemplate(Grid3DViewModel question)
        {
            Question = question;
        }

        public string Render()
        {
            return TransformText();
        }

        private string RenderInnerQuestionAnswer(QuestionWithAnswersViewModel question)
        {
            switch (question.NodeType)
            {
                case "Single":
                    return RenderInnerSingleQuestionTemplate(question as SingleViewModel);
                case "Multi":
                    return RenderInnerMultiQuestionTemplate(question as MultiViewModel);
                case "OpenTextList":
                    return new InnerOpenTextListTemplate(question as OpenTextListViewModel).Render();
                case "NumericList":
                    return new InnerNumericListTemplate(question as NumericListViewModel).Render();
                case "Grid":
                    return RenderInnerMultiQuestionTemplate(question as GridViewModel);
                case "Ranking":
                    return RenderInnerRankingAnswerTemplate(question as RankingViewModel);
            }

            return question.NodeType;
        }

        private string RenderInnerSingleQuestionTemplate(SingleViewModel question)
        {
            if (question.AnswerButtons)
            {
                return new InnerAnswerButtonsSingleQuestionTemplate(question).Render();
            }

            return new InnerSingleQuestionTemplate(question).Render();
        }

        private string RenderInnerMultiQuestionTemplate(MultiViewModel question)
        {
            if (question.AnswerButtons)
            {
                return new InnerAnswerButtonsMultiQuestionTemplate(question).Render();
            }
            return new InnerMultiQuestionTemplate(question).Render();
        }

        private string RenderInnerMultiQuestionTemplate(GridViewModel question)
        {
            if (question.Dropdown)
            {
                return new InnerGridDropdownQuestionTemplate(question).Render();
            }

            if (question.AnswerButtons)
            {
                return new InnerAnswerButtonsGridQuestionTemplate(question).Render();
            }

            return new InnerGridQuestionTemplate(question).Render();
        }

        private string RenderInnerRankingAnswerTemplate(RankingViewModel question)
        {
            if (question.RankByNumber)
            {
                return new InnerRankByNumberTemplate(question).Render();
            }
            return "";
        }

        public override string TransformText()
        {
            Write("\r\n");
            foreach (QuestionWithAnswersViewModel innerQuestion in Question.Questions)
            {
                Write(" \r\n\t");
                Write(ToStringHelper.ToStringWithCulture(RenderInnerQuestionAnswer(innerQuestion)));
                Write("\r\n");
            }
            return GenerationEnvironment.ToString();
        }
    }
}
