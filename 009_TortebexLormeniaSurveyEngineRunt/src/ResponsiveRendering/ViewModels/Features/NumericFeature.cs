/*
 * Numeric constraints; a null Min or Max turns the slider off.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
  public class NumericFeature
  {
    public int Precision { get; set; }

    public int Scale { get; set; }

    public double? Min { get; set; }

    public double? Max { get; set; }
  }
}
