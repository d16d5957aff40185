/*
 * Filters interview history entries: all or unique only, each optionally excluding the last page.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public enum InterviewHistoryEntryType
	{
		All,
		ExcludeLastPage,
		UniqueOnly,
		UniqueOnlyExcludeLastPage,
	};
}
