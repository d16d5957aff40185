/*
 * Returns the runtime links for a custom question id and the given company folder string.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface ICustomQuestionRuntimeLinksProvider
  {
    CustomQuestionRuntimeLinks GetRuntimeLinks(string customQuestionId, string crypticCompanyFolder);
  }
}
