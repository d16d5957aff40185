/*
 * Builds an AggregateEntry from a response set's interview start, "__channels__" control value and
 * "status" control value. A missing start throws ArgumentException, a missing channel falls back
 * to SurveyChannels.Web, and a missing status becomes an empty string.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal static class AggregateEntryFactory
    {
        internal static AggregateEntry Create(IResponseSet rs)
        {
            DateTime interviewStart = rs.InterviewStart != null
                                          ? rs.InterviewStart.Value
                                          : throw new ArgumentException("rs.InterviewStart cannot be null", "rs");

            return new AggregateEntry(
                interviewStart,
                (SurveyChannels) (rs.GetControlValueAsInt("__channels__") ?? (int) SurveyChannels.Web),
                rs.GetControlValueAsString("status") ?? ""
                );
        }
    }
}
