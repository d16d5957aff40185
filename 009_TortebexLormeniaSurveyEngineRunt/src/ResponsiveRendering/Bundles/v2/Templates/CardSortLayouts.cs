/*
 * Four card sort layouts, each naming a pair of opposite sides, such as bottom and top.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2.Templates
{
	public enum CardSortLayouts
	{
		BottomTop,
		TopBottom,
		LeftRight,
		RightLeft
	}
}
