/*
 * Checks whether a page renderer is the Rdg kind and creates a data entry renderer.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IRdgService
  {
    bool IsRdgRenderer(ISurveyPageRenderer renderer);
    ISurveyPageRenderer CreateDataEntryRenderer();
  }
}
