/*
 * Header elements share a Name through an abstract base, and a page header holds a sequence of
 * them, such as logo and text elements.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader
{
  public abstract class PageHeaderElementViewModel
  {
    public string Name { get; set; }
  }

  public class PageHeaderViewModel
  {
    public IEnumerable<PageHeaderElementViewModel> Elements { get; set; }
  }
}
