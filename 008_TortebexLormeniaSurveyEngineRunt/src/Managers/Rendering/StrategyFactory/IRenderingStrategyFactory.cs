/*
 * Creates a rendering facade for each page style. The desktop facade needs a survey channel, page
 * buffer and stylesheet URL builder, the responsive one needs the buffer and builder, and the
 * touch one needs no arguments.
 */
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StyleSheetUrlBuilder;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Facade;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory
{
	public interface IRenderingStrategyFactory
	{
		IRenderingFacade CreateDesktop(SurveyChannels surveyChannel, StringBuffer pageAreaBuffer, IStyleSheetUrlBuilder styleSheetUrlBuilder);
		ITouchRenderingFacade CreateTouch();
		IResponsiveRenderingFacade CreateResponsive(StringBuffer pageAreaBuffer, IStyleSheetUrlBuilder styleSheetUrlBuilder);
	}
}
