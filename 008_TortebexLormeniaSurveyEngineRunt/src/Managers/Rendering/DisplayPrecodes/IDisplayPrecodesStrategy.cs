/*
 * Strategy applied to a StringBuffer, with the survey info and a precode, to handle how precodes
 * are displayed.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DisplayPrecodes
{
	public interface IDisplayPrecodesStrategy
	{
		void Apply(StringBuffer stringBuffer, SurveyInfo surveyInfo, string precode);
	}
}
