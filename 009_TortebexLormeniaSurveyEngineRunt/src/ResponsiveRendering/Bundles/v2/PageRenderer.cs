/*
 * Fills a page master's placeholder slots with HTML rendered from a page view model, then renders
 * the master body through a page template. Render calls BindLayout first, and only afterwards
 * reads the master body into the template, so the slot texts are assigned before the body is
 * taken.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2
{
  public class PageRenderer : IPageRenderer
  {
    public string Render(ViewModels.PageViewModel viewModel,
        Common.DataCarriers.SurveyLayouts.PageMaster pageMaster)
    {
      // BindLayout is virtual, so subclasses can change which slots are filled before the body is
      // read.
      BindLayout(viewModel, pageMaster);

      var pageTemplate = new Templates.PageTemplate(pageMaster.PageMasterBody.ToString(), viewModel);

      return pageTemplate.Render();
    }

    protected virtual void BindLayout(ViewModels.PageViewModel viewModel,
              Common.DataCarriers.SurveyLayouts.PageMaster pageMaster)
    {
      // The title slot is left unchanged when the title is null or empty.
      if (!string.IsNullOrEmpty(viewModel.PageTitle))
      {
        pageMaster.PageTitle.Text = new ResponsiveRendering.Templates.DivTemplate(viewModel.PageTitle, new[] {"cf-page__title"}).Render();
      }
      pageMaster.PageArea.Text = new Templates.PageAreaTemplate(viewModel.PageAreaViewModel).Render();

      GetNavigationInstance(pageMaster).Text = new Templates.NavigationTemplate(viewModel.NavigationViewModel).Render();

      // Unlike the title, the survey name slot is always assigned, even when SurveyTitle is empty.
      pageMaster.SurveyName.Text = new ResponsiveRendering.Templates.DivTemplate(viewModel.SurveyTitle, new[] {"cf-page__survey-name"}).Render();

      if (viewModel.HelpLink != null)
      {
        pageMaster.Help.Text = new Templates.LinkTemplate
        {
            ContainerClass = "cf-page__help cf-help",
            LinkClass = "cf-help__link",
            Href = viewModel.HelpLink.Address,
            Target = "_blank",
            Content = viewModel.HelpLink.Text
        }.Render();
      }

      // Both conditions must hold: the master must allow a powered-by override and the view model
      // must supply a link.
      if (pageMaster.HasPoweredByOverride && viewModel.PoweredBy != null)
      {
        pageMaster.PoweredBy.Text = new Templates.LinkTemplate
        {
            ContainerClass = "cf-page__powered-by-lormenia cf-powered-by-lormenia",
            LinkClass = "cf-powered-by-lormenia__link",
            Href = viewModel.PoweredBy.Address,
            Target = "_blank",
            Content = viewModel.PoweredBy.Text
        }.Render();
      }

      if (viewModel.Progress != null)
      {
        pageMaster.Progressbar.Text = new Templates.ProgressBarTemplate(viewModel.Progress).Render();
      }
    }

    /// <summary>
    /// Picks the first navigation placeholder that has instances, checking Navigation, then
    /// NavigationNext. If neither has instances, NavigationBack is returned even when its count is
    /// zero.
    /// </summary>
    private static Common.DataCarriers.SurveyLayouts.SurveyLayoutPlaceholderDefinition GetNavigationInstance(Common.DataCarriers.SurveyLayouts.INavigationContainer pageMaster)
    {
      if (pageMaster.Navigation.InstanceCount > 0)
      {
        return pageMaster.Navigation;
      }

      if (pageMaster.NavigationNext.InstanceCount > 0)
      {
        return pageMaster.NavigationNext;
      }

      return pageMaster.NavigationBack;
    }
  }
}
