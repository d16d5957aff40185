/*
 * Supplies the offline survey description for one survey entry, fixed at construction. The public
 * interface methods ignore their projectId and respondentId arguments. Reads prefer the entry's
 * override, then the entry's own description, then the survey's description. Writes store the
 * entry's override.
 */
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace CoreLibrary.SurveyEngine
{
    public class MobileOfflineSurveyDescriptionProvider : IOfflineSurveyDescriptionProvider
    {
        private readonly int _surveyEntryId;

        public MobileOfflineSurveyDescriptionProvider(int surveyEntryId)
        {
            _surveyEntryId = surveyEntryId;
        }

        /// <summary>
        /// Returns null if the entry is missing. An override that is null or empty falls through to
        /// the entry's description, and if that is also empty the survey looked up by server and
        /// project is used.
        /// </summary>
        private string GetOfflineSurveyDescription()
        {
            MobileSurveyEntry surveyEntry = new MobileSurveyEntryDataManager().GetSurveyEntry(_surveyEntryId);
            if (surveyEntry == null)
            {
                return null;
            }

            string customSurveyDescription = string.IsNullOrEmpty(surveyEntry.SurveyDescriptionOverride) 
                ? surveyEntry.SurveyDescription 
                : surveyEntry.SurveyDescriptionOverride;

            if (!string.IsNullOrEmpty(customSurveyDescription))
            {
                return customSurveyDescription;
            }

            MobileSurvey survey = new MobileSurveyDataManager().GetSurvey(surveyEntry.ServerInfoId, surveyEntry.ProjectId);

            return survey.SurveyDescription;
        }

        /// <summary>
        /// Storing null or an empty string makes later reads fall back to the entry's own
        /// description.
        /// </summary>
        private void SetOfflineSurveyDescription(string description)
        {
            new MobileSurveyEntryDataManager().UpdateSurveyDescriptionOverride(_surveyEntryId, description);
        }

        /// <summary>
        /// The arguments are unused, since the entry was fixed when the provider was created.
        /// </summary>
        public string GetOfflineSurveyDescription(string projectId, int? respondentId)
        {
            return GetOfflineSurveyDescription();
        }

        public void SetOfflineSurveyDescription(string projectId, int? respondentId, string description)
        {
            SetOfflineSurveyDescription(description);
        }
    }
}
