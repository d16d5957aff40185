/*
 * Carries the values needed to open a survey in the web view: the project, the app and survey
 * language ids, the execution mode, the interviewer, and the opened respondent with its status.
 * The constructor sets them all together, and each stays publicly settable afterward.
 */
using Lormenia.SurveyEngine.Mobile.Data.Model;
using static Tortebex.Lormenia.LormeniaConstants;

namespace Lormenia.SurveyEngine.Mobile
{
    public class SurveyEngineWebViewParameters
    {
        public string ProjectId { get; set; }
        public int AppLanguageId { get; set; }
        public int LanguageId { get; set; }
        public SurveyExecutionMode SurveyExecutionMode { get; set; }
        public int InterviewerId { get; set; }
        /// <summary>
        /// Stored as given; the constructor does not reject null.
        /// </summary>
        public Respondent OpenedRespondent { get; set; }
        public RespondentStatus RespondentStatus { get; set; }

        public SurveyEngineWebViewParameters(
            string projectId, 
            int appLanguageId, 
            int languageId, 
            SurveyExecutionMode surveyExecutionMode, 
            int interviewerId,
            Respondent openedRespondent, 
            RespondentStatus respondentStatus)
        {
            ProjectId = projectId;
            AppLanguageId = appLanguageId;
            LanguageId = languageId;
            SurveyExecutionMode = surveyExecutionMode;
            InterviewerId = interviewerId;
            OpenedRespondent = openedRespondent;
            RespondentStatus = respondentStatus;
        }
    }
}
