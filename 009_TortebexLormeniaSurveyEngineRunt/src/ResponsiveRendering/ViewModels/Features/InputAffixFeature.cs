/*
 * Prefix and suffix text around list inputs, set by MapInputAffix.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
  public class InputAffixFeature
  {
    public string Prefix { get; set; }

    public string Suffix { get; set; }
  }
}
