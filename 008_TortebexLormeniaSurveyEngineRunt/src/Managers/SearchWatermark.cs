/*
 * Returns the search hint text from the WI_HIERARCHY_SEARCH resource in the current respondent's
 * language, with angle brackets removed and double quotes turned into single quotes.
 */
using System;

using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public class SearchWatermark
	{
		public static string Get()
		{
			return ((IResourceMessageReader)RuntimeContextProvider.CurrentContext).GetResource("WI_HIERARCHY_SEARCH")
				.get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId)
				.Replace("<", String.Empty)
				.Replace(">", String.Empty)
				.Replace("\"", "'");
		}
	}
}
