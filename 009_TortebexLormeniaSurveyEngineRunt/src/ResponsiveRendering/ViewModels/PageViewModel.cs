/*
 * Aggregates what rendering one whole page needs: title strings, head content such as meta tags,
 * scripts and style sheets, and body settings. It also holds child view models for navigation, the
 * page area, the header, the progress bar, the smart banner and links.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class PageViewModel
    {
        public string Title { get; set; }
        public string PageTitle { get; set; }
        public Dictionary<string, string> FormAttributes { get; set; }
        public string[] HtmlTagAttributes { get; set; }
        public Dictionary<string, string> HiddenInputs { get; set; }
        public string[] MetaTags { get; set; }
        public string HeadScript { get; set; }
        public Dictionary<string, string> StyleSheetReferences { get; set; }
        public Dictionary<string, string> InlineStyleSheets { get; set; }
        public string[] HeadScriptFiles { get; set; }
        public string BodyStyleClass { get; set; }
        public string BodyAttributes { get; set; }
        public string[] PageEndScriptFiles { get; set; }
        public string StartupScript { get; set; }
        public NavigationViewModel NavigationViewModel { get; set; }
        public PageAreaViewModel PageAreaViewModel { get; set; }
        /// <summary>
        /// Page-level errors, separate from the per-question ErrorMessages on
        /// QuestionViewModelBase.
        /// </summary>
        public string[] PageErrors { get; set; }
        public string SurveyTitle { get; set; }
        public HyperLinkViewModel HelpLink { get; set; }
        public HyperLinkViewModel PoweredBy { get; set; }
        public ProgressBarViewModel Progress { get; set; }
        public SmartBannerViewModel SmartBannerViewModel { get; set; }

        public bool AddIosIframeFix { get; set; }
        /// <summary>
        /// IsRtl is a separate property here and on child view models such as ProgressBarViewModel
        /// and SmartBannerViewModel, so each one has to be set on its own when a page is built.
        /// </summary>
        public bool IsRtl { get; set; }
        public PageHeaderViewModel Header { get; set; }
    }
}
