/*
 * Builds the ISurveyPageRenderer for a survey package and form info; the RendererType on the
 * result tells which kind was made.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IRendererFactory
	{
		ISurveyPageRenderer CreateRenderer(SurveyPackage package, IFormInfo requestInfo);
	}
}
