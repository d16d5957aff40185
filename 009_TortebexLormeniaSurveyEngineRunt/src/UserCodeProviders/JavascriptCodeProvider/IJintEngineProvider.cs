/*
 * Contract for handing out a Jint JavaScript engine, set up from standard code, a list of included
 * files and form information.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Jint;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public interface IJintEngineProvider
	{
		Engine GetEngine();
		void Initialize(JavascriptStandardCode standardCode, IEnumerable<string> includedFiles, IFormInfo formInfo);
	}
}
