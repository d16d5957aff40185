/*
 * Builds a searchable answer list for one question model in a given language id.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface ISearchableAnswerListProvider
    {
        SearchableAnswerList GetSearchableAnswerList(QuestionWithAnswersModel question, int languageId);
    }
}
