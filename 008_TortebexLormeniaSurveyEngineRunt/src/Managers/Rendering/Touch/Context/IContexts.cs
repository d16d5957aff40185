/*
 * Two read-write rendering contexts: one holds the current 3D grid id, the other holds mobile
 * layout settings.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context
{
	public interface IGrid3DRenderingContext
	{
		string CurrentGrid3DId { get; set; }
	}

	public interface ILayoutSettingsContainer
	{
		MobileLayoutSettings LayoutSettings { get; set; }
	}
}
