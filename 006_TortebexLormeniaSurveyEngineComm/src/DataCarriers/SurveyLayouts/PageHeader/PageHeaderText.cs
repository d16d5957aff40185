/*
 * A header element whose content is a layout element made of parts, not a plain string.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader
{
    [Serializable]
    public class PageHeaderText : PageHeaderElement
	{
        public SurveyLayoutElement Content
        {
            get;
            set;
        }
	}
}
