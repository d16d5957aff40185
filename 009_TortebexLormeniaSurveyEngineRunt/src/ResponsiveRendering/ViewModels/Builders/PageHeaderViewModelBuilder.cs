/*
 * Turns a survey layout's page header into a view model of header elements. Build maps each
 * element by its runtime type: logos get a localized description, texts get their content as a
 * string, and elements of any other kind are dropped.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.PageHeader;
using System;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
    public class PageHeaderViewModelBuilder
    {
        private readonly IRuntimeContext _runtimeContext;

        /// <summary>
        /// Because this property is expression-bodied, each access creates a new Lazy, so every
        /// logo built does its own resource lookup for the respondent's language id.
        /// </summary>
        private Lazy<string> LogoElementDescription => new Lazy<string>(() => _runtimeContext.GetResource("WI_PAGE_HEADER_LOGO_DESCRIPTION")[_runtimeContext.RespondentLangId]);

        public PageHeaderViewModelBuilder(IRuntimeContext runtimeContext)
        {
            _runtimeContext = runtimeContext;
        }

        public PageHeaderViewModel Build(Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader.PageHeader pageHeader)
        {
            if (pageHeader == null)
            {
                // A missing header gives a null view model rather than an empty one.
                return null;
            }

            // Elements is a deferred query, so the element builders and resource lookups run only
            // when it is enumerated, and again on each enumeration. Nulls returned for unknown
            // element kinds are filtered out.
            return new PageHeaderViewModel()
            {
                Elements = pageHeader.Elements.Select(BuildHeaderElementViewModel).Where(element => element != null)
            };
        }

        private PageHeaderElementViewModel BuildHeaderElementViewModel(PageHeaderElement element)
        {
            switch (element)
            {
                case PageHeaderLogo logo: return BuildHeaderLogoViewModel(logo);
                case PageHeaderText text: return BuildHeaderTextViewModel(text);
            }

            return null;
        }

        private PageHeaderLogoViewModel BuildHeaderLogoViewModel(PageHeaderLogo logo)
        {
            return new PageHeaderLogoViewModel()
            {
                Name = logo.Name,
                Url = logo.Url,
                Description = LogoElementDescription.Value
            };
        }

        private PageHeaderTextViewModel BuildHeaderTextViewModel(PageHeaderText text)
        {
            return new PageHeaderTextViewModel( )
            {
                Name = text.Name,
                Content = text.Content.ToString()
            };
        }
    }
}
