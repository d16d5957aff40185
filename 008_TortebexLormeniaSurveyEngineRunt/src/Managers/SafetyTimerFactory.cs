/*
 * Picks a CPU-time guard for one survey page: the XML channel gets a no-op disposable, C# scripts
 * get the C# page CPU limit, and every other engine gets the JavaScript limit.
 */
using System;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.EnterpriseInstrumentation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public static class SafetyTimerFactory
	{
		public static IDisposable Create(SurveyScriptCodeType scriptingEngine, SurveyChannels currentSurveyChannel)
		{
			if (currentSurveyChannel == SurveyChannels.XML)
			{
				return new NullDisposable();
			}

			return new SafetyTimer(scriptingEngine == SurveyScriptCodeType.CSharp
				? LormeniaCfgSettings.SurveyPageCPULimit
				: LormeniaCfgSettings.SurveyPageJavaScriptCPULimit);
		}
	}
}
