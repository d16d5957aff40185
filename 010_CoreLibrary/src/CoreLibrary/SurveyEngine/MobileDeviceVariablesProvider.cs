/*
 * Implements IDeviceVariablesProvider by delegating to data managers, creating a fresh one for
 * each call. Survey variables are keyed by project id and key, and user variables by interviewer
 * id and key. A null interviewer id is mapped to the fixed id -1. Two system variables, the last
 * image upload filename and the remove-EXIF flag, are kept under reserved keys for that fixed id
 * rather than per interviewer.
 */
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace CoreLibrary.SurveyEngine
{
    public class MobileDeviceVariablesProvider : IDeviceVariablesProvider
    {
        /// <summary>
        /// Substituted for a null interviewerId, so null and -1 read and write the same stored
        /// values.
        /// </summary>
        private const int UndefinedInterviewerId = -1;

        private const string SystemImageUploadLastFilename = "__systemImageUploadLastFilename";
        private const string SystemImageUploadRemoveExif = "__systemImageUploadRemoveExif";

        public string GetSurveyDeviceVariable(string projectId, string key)
        {
            SurveyDeviceVariable surveyDeviceVariable = new SurveyDeviceVariablesDataManager().GetSurveyDeviceVariable(projectId, key);

            // Returns null when no variable is stored.
            return surveyDeviceVariable?.Value;
        }

        public void SetSurveyDeviceVariable(string projectId, string key, string val)
        {
            new SurveyDeviceVariablesDataManager().SetSurveyDeviceVariable(projectId, key, val);
        }

        public string GetUserDeviceVariable(int? interviewerId, string key)
        {
            UserDeviceVariable userDeviceVariable =
                new UserDeviceVariablesDataManager().GetUserDeviceVariable(interviewerId ?? UndefinedInterviewerId, key);

            return userDeviceVariable?.Value;
        }

        public void SetUserDeviceVariable(int? interviewerId, string key, string val)
        {
            new UserDeviceVariablesDataManager().SetUserDeviceVariable(interviewerId ?? UndefinedInterviewerId, key, val);
        }

        /// <summary>
        /// Stored under the fixed interviewer id, so it is shared across interviewers.
        /// </summary>
        public void SetImageUploadLastFilename(string value)
        {
            SetUserDeviceVariable(null, SystemImageUploadLastFilename, value);
        }

        /// <summary>
        /// bool.TryParse is case-insensitive, so "true" or "True" give true. A missing or
        /// unparseable value leaves result false.
        /// </summary>
        public bool GetImageUploadRemoveExif()
        {
            string removeExif = GetUserDeviceVariable(null, SystemImageUploadRemoveExif);
            bool.TryParse(removeExif, out bool result);

            return result;
        }
    }
}
