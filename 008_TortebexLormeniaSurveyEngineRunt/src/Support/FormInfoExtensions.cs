using System.Collections.Specialized;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// Questions the kernel asks about a request beyond what IFormInfo answers itself.
	/// </summary>
	public static class FormInfoExtensions
	{
		/// <summary>
		/// A search request looks answers up for a question on the current page, so the
		/// interview stays on that page.
		/// </summary>
		public static bool IsSearchRequest(this IFormInfo formInfo)
		{
			return formInfo.IsLegacySearchableMultiRequest || formInfo.IsLegacyDynamicListSearchRequest
				|| formInfo.IsSearchableAnswerListRequest || formInfo.IsHierarchyApiRequest;
		}

		/// <summary>
		/// A request that asks for the page model as XML or JSON rather than as an HTML page.
		/// </summary>
		public static bool IsLegacyModelApiRequest(this IFormInfo formInfo)
		{
			return formInfo.SurveyPageContentType == SurveyPageContentType.Xml || formInfo.SurveyPageContentType == SurveyPageContentType.Json;
		}

		public static NameValueCollection ToNameValueCollection(this IFormInfo formInfo)
		{
			var collection = new NameValueCollection();
			foreach (var key in formInfo.GetKeys())
			{
				collection[key] = formInfo.GetString(key);
			}
			return collection;
		}
	}
}
