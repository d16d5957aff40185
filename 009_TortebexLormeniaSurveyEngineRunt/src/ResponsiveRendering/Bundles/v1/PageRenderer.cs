/*
 * Builds the final page HTML from a page view model. It writes rendered fragments into the
 * placeholders of a page master, then renders the master's body through a page template. Render
 * calls BindLayout first, so the placeholder texts are already set on the PageMaster before its
 * body is converted to a string. The PageMaster passed in is changed in place.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v1
{
	public class PageRenderer : IPageRenderer
	{
		public string Render(PageViewModel viewModel, PageMaster pageMaster)
		{
			BindLayout(viewModel, pageMaster);

			// The body is read here, after BindLayout, so any placeholder text set above is
			// already on the master when it is converted.
			return (new PageTemplate(pageMaster.PageMasterBody.ToString(), viewModel)).Render();
		}
		/// <summary>
		/// Sections fed by optional view-model data are skipped when that data is missing, and
		/// their placeholders are left untouched. The page area, navigation and survey name are
		/// always written, even when the survey title is empty.
		/// </summary>
		protected virtual void BindLayout(PageViewModel viewModel, PageMaster pageMaster)
		{
			if (!string.IsNullOrEmpty(viewModel.PageTitle))
			{
				pageMaster.PageTitle.Text = (new DivTemplate(viewModel.PageTitle, "cf-page__title")).Render();
			}

			pageMaster.PageArea.Text = (new PageAreaTemplate(viewModel.PageAreaViewModel)).Render();

			GetNavigationInstance(pageMaster).Text = (new NavigationTemplate(viewModel.NavigationViewModel)).Render();

			pageMaster.SurveyName.Text = (new DivTemplate(viewModel.SurveyTitle, "cf-page__survey-name")).Render();

			if (viewModel.HelpLink != null)
			{
				pageMaster.Help.Text = (new LinkTemplate()
				{
					ContainerClass = "cf-page__help cf-help",
					LinkClass = "cf-help__link",
					Href = viewModel.HelpLink.Address,
					Target = "_blank",
					Content = viewModel.HelpLink.Text
				}).Render();
			}

			// Both conditions must hold, so a non-null PoweredBy link is not rendered unless the
			// page master has the override flag set.
			if (pageMaster.HasPoweredByOverride && viewModel.PoweredBy != null)
			{
				pageMaster.PoweredBy.Text = (new LinkTemplate()
				{
					ContainerClass = "cf-page__powered-by-lormenia cf-powered-by-lormenia",
					LinkClass = "cf-powered-by-lormenia__link",
					Href = viewModel.PoweredBy.Address,
					Target = "_blank",
					Content = viewModel.PoweredBy.Text
				}).Render();
			}

			if (viewModel.Progress != null)
			{
				pageMaster.Progressbar.Text = (new ProgressBarTemplate(viewModel.Progress)).Render();
			}
		}

		/// <summary>
		/// Returns Navigation instance.
		/// When placeholder Navigation is defined it will return it. Otherwise correct instance of NavigationBack or NavigationNext
		/// </summary>
		/// <param name="pageMaster">defines layout for container with buttons in branding</param>
		private static SurveyLayoutPlaceholderDefinition GetNavigationInstance(INavigationContainer pageMaster)
		{
			if (pageMaster.Navigation.InstanceCount > 0)
			{
				return pageMaster.Navigation;
			}
			if (pageMaster.NavigationNext.InstanceCount > 0)
			{
				return pageMaster.NavigationNext;
			}

			// NavigationBack is the fallback whatever its own InstanceCount is. For example,
			// Navigation 0 and NavigationNext 2 selects NavigationNext, while both at 0 selects
			// NavigationBack.
			return pageMaster.NavigationBack;
		}
	}
}
