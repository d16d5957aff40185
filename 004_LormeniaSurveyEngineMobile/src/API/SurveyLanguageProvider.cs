using System.Collections;
using System.Collections.Generic;

using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Core.Common.Language;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.API
{
	/// <summary>
	/// Surveys can have different set of languages. This class can be used 
	/// if a survey needs to be desinged based on survey's possible language sets.
	/// Example: Upon loading a survey, we can build up a dynamic menu based on surveys
	/// language options.
	/// </summary>
	public class SurveyLanguageProvider
	{
		public IEnumerable<LanguageInfo> GetLanguagesForSurvey(string projectId, SurveyExecutionMode surveyExecutionMode)
		{
			var surveyPackageCacheEntry = SurveyPackageCache.GetSurveyPackageCacheEntry(projectId, surveyExecutionMode);
			var surveyInfo = surveyPackageCacheEntry.SurveyPackage.SurveyInfo;
			int defaultSurveyLanguageId = surveyInfo.DefaultLang;

			List<LanguageInfo> languages = new List<LanguageInfo>();
			// LanguageTexts is enumerated as a non-generic dictionary, so the languages come out
			// in its enumeration order, not sorted by id.
			foreach (DictionaryEntry langKeyValuePair in surveyInfo.LanguageTexts)
			{
				//Each item is language id and a list of captions.
				var surveyLanguageId = System.Convert.ToInt32(langKeyValuePair.Key);

				languages.Add(
					new LanguageInfo()
					{
						LanguageId = surveyLanguageId,
						LanguageCaption = System.Convert.ToString(langKeyValuePair.Value),
						IsDefault = defaultSurveyLanguageId == surveyLanguageId
					}
				);
			}

			return languages;
		}

		public IEnumerable<Lang> GetLanguages()
		{
			// Unlike GetLanguagesForSurvey, this returns every language the service knows, not the
			// languages of one survey.
			return ServiceLocator.Locator.GetService<ILanguageService>("").GetLanguages();
		}
	}
}
