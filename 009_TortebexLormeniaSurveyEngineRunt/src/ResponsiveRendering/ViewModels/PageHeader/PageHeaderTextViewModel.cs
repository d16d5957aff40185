/*
 * Serializable header element carrying a block of text content.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader
{
  [Serializable]
  public class PageHeaderTextViewModel : PageHeaderElementViewModel
  {
    public string Content { get; set; }
  }
}
