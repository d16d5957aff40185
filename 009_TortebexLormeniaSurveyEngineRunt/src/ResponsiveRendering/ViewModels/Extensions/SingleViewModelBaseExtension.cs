/*
 * Helpers for single-choice templates. They test whether an answer is the chosen one, give each
 * answer a roving tab index so that one option in the group is reachable by Tab, and return the
 * encoded "other" text for an answer.
 */
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Extensions
{
  public static class SingleViewModelBaseExtension
  {
    public static bool IsAnswerSelected(this SingleViewModel question, AnswerViewModel answer)
    {
      return !string.IsNullOrWhiteSpace(question.Value) && question.Value == answer.Code;
    }

    public static string GetAnswerTabIndex(this SingleViewModel question, AnswerViewModel answer)
    {
      // With no value chosen, only the first answer gets "0"; otherwise only the selected answer
      // does. A whitespace-only Value counts as unchosen. First() requires at least one answer.
      var isTabbable = string.IsNullOrWhiteSpace(question.Value) 
        ? question.Answers.First().Code == answer.Code 
        : question.IsAnswerSelected(answer);
      return isTabbable ? "0" : "-1";
    }


    public static string GetOtherValue(this SingleViewModel question, AnswerViewModel answer)
    {
      return !question.OtherValues.ContainsKey(answer.Code) ? string.Empty : ViewModelExtensions.Encode(question.OtherValues[answer.Code]);
    }
  }
}
