/*
 * Serializable header element carrying a logo image's URL and description.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader
{
  [Serializable]
  public class PageHeaderLogoViewModel : PageHeaderElementViewModel
  {
    public string Url { get; set; }

    public string Description { get; set; }
  }
}
