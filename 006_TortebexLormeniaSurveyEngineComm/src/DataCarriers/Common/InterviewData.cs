/*
 * Serializable holder that groups one interview's respondent data, response set data and interview
 * history; all three auto-properties stay null until a caller sets them.
 */
using System;
using Tortebex.Lormenia.Authoring.InterviewHistory;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    [Serializable]
    public class InterviewData
    {
        public IRespondentData RespondentData
        {
            get;
            set;
        }

        public IResponseSetData ResponseData
        {
            get;
            set;
        }

        public InterviewHistoryCollection InterviewHistory
        {
            get;
            set;
        }
    }
}
