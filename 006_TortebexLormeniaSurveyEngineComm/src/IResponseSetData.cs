/*
 * Holds the response and respondent ids, plus two hashtables of values.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IResponseSetData
    {
        /// <summary>
        /// LegacyInverviewId
        /// </summary>
        int ResponseId { get; set; }

        /// <summary>
        /// Respondentid
        /// </summary>
        int RespondentId { get; set; }

        /// <summary>
        /// These are get-only Hashtables, so values come back as object and readers must cast them.
        /// </summary>
        Hashtable ResponseValues { get; }
        Hashtable ResponseControlValues { get; }
    }
}
