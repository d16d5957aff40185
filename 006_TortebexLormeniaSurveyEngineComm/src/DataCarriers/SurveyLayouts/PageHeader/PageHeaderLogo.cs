/*
 * A header element that adds a URL string to the inherited name.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader
{
    [Serializable]
    public class PageHeaderLogo : PageHeaderElement
	{
	    public string Url
	    {
	        get;
	        set;
	    }
	}
}
