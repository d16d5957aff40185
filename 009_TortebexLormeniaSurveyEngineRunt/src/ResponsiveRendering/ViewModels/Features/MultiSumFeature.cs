/*
 * Nullable sum limits, formatted with affixes into sum validation messages.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
  public class MultiSumFeature
  {
    public double? Equal { get; set; }

    public double? Min { get; set; }

    public double? Max { get; set; }
  }
}
