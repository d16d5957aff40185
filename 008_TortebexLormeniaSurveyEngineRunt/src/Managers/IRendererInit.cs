/*
 * Contract for handing a renderer the Kernel and Executor it works with.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public interface IRendererInit
	{
		void Init(Kernel k, Executor e);
	}
}
