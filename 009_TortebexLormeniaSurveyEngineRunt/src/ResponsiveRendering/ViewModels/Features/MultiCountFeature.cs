/*
 * Nullable selection-count limits, read by count and ranking validation rules.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
  public class MultiCountFeature
  {
    public int? Equal { get; set; }

    public int? Min { get; set; }

    public int? Max { get; set; }
  }
}
