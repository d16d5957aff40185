/*
 * Carries respondent values in a Hashtable together with a nullable respondent ID.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IRespondentData
    {
        Hashtable Values { get; }
        int? RespondentId { get; set; }
    }
}
