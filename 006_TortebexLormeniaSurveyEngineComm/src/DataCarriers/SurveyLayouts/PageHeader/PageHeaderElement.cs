/*
 * Abstract base for page header entries, each carrying a settable name.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader
{
	[Serializable]
	public abstract class PageHeaderElement
	{
		public string Name
		{
			get;
			set;
		}
	}
}
