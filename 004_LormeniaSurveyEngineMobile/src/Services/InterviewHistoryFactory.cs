/*
 * Creates interview history services. Any respondent id of zero or above yields a new
 * InterviewHistoryService, and a negative id throws ArgumentException. The provider argument is
 * not consulted, so every provider gets the same service type.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class InterviewHistoryFactory : IInterviewHistoryFactory
    {
        #region IInterviewHistoryFactory Members

        public IInterviewHistoryService Create(InterviewHistoryProvider interviewHistoryProvider, int respondentId)
        {
            // Zero passes this check; only negative ids are rejected.
            if (respondentId < 0)
            {
                throw new ArgumentException(
                    "RespondentId is required for InterviewHistoryProvider.DatabaseProvider");
            }

            return new InterviewHistoryService();
        }

        #endregion
    }
}
