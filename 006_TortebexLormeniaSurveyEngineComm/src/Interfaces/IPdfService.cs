/*
 * Starts PDF generation for an Email object within a company.
 */
using Tortebex.Lormenia.Authoring.Capi;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IPdfService
  {
    void StartGeneratePdfTask(int companyId, Email email);
  }
}
