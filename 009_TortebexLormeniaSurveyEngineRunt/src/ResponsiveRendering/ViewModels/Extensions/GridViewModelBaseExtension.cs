/*
 * Helpers that grid templates call for each answer row and scale column. Values maps an answer
 * code to its selected scale code, and OtherValues maps an answer code to its typed "other" text.
 * The helpers find a scale, test whether it is selected, and derive the tab index, inline style
 * and encoded other text from those two maps.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions
{
  public static class GridViewModelBaseExtension
  {
    public static AnswerViewModel GetScale(this GridViewModelBase question, string scaleCode)
    {
      // Returns null when no scale has the given code.
      return question.Scales.FirstOrDefault(scale => scale.Code == scaleCode);
    }

    public static bool IsScaleSelected(this GridViewModelBase question, AnswerViewModel answer, AnswerViewModel scale)
    {
      // A row counts as selected for a scale only when its stored value equals that scale's code
      // exactly; an absent row is never selected.
      return question.Values.ContainsKey(answer.Code) && question.Values[answer.Code] == scale.Code;
    }

    public static string GetScaleTabIndex(this GridViewModelBase question, AnswerViewModel answer, AnswerViewModel scale)
    {
      bool isTabbable;

      // Each row gets one tab stop. In an unanswered row the first scale gets "0"; in an answered
      // row only the selected scale does. For example, with scales A, B and C and nothing chosen,
      // A gets "0" while B and C get "-1". First() requires at least one scale.
      if (!question.Values.ContainsKey(answer.Code))
      {
        isTabbable = question.Scales.First().Code == scale.Code; // isFirst
      }
      else
      {
        isTabbable = question.IsScaleSelected(answer, scale);
      }
      
      return isTabbable ? "0" : "-1";
    }

    public static string GetScaleStyleAttr(this GridViewModelBase question, AnswerViewModel answer, AnswerViewModel scale)
    {
      // The inline colour is emitted only for the selected cell and only when the scale has a
      // background colour; otherwise the result is an empty string.
      return (question.IsScaleSelected(answer, scale) && !string.IsNullOrEmpty(scale.BackgroundColor)) ? $"style=\"background-color:{scale.BackgroundColor}; border-color:{scale.BackgroundColor}\"" : "";
    }

    public static string GetOtherValue(this GridViewModelBase question, AnswerViewModel answer)
    {
      // A missing entry yields an empty string; a present one is passed through
      // ViewModelExtensions.Encode before it reaches the template.
      return !question.OtherValues.ContainsKey(answer.Code) ? string.Empty : ViewModelExtensions.Encode(question.OtherValues[answer.Code]);
    }
  }
}
