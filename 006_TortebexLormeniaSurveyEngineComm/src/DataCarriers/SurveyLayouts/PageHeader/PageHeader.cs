/*
 * A serializable page header holding an array of header elements, which is null until assigned.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader
{
	[Serializable]
	public class PageHeader
	{
		public PageHeaderElement[] Elements;
	}
}
