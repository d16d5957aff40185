/*
 * Connects the app to Branch deep links through the Branch Xamarin SDK. It recognises link query
 * strings, reads the link data dictionary and stores that data as survey device variables in the
 * project database for the linked server and project, falling back to the default production
 * survey when the link names none. It also checks whether the default survey is downloading or
 * ready to open, records it as the currently opened entry, and sends standard and custom Branch
 * events. SDK calls and dictionary reads are wrapped so that failures are logged rather than
 * thrown, and the listed connectivity error codes are not logged at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BranchXamarinSDK;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.App.Presenters.Model;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Utils;
using MobileUtils = CoreLibrary.Utils.MobileUtils;

namespace CoreLibrary.App.Branch
{
    public class BaseBranchManager : IBranchManager
    {
        /// <summary>
        /// Keys read from Branch link data and query strings; "branchkeysstring" is the device
        /// variable name that lists all received keys.
        /// </summary>
        private const string ServerHost = "serverhost";
        private const string ProjectId = "projectid";
        private const string LinkClickId = "link_click_id";
        private const string ClickedBranchLink = "+clicked_branch_link";
        private const string BranchKeysString = "branchkeysstring";

        /// <summary>
        /// Error codes that LogBranchError ignores.
        /// </summary>
        private const int RequesToBranchServerTimedOut = -111;
        private const int UnableToReachTheBranchServers = -112;
        private const int PoorNetworkConnectivity = -113;
        private const int TroubleReachingBranchServers = 1004;

        public bool IsBranchDeepLinkEnabled()
        {
            return ConfigService.IsBranchEnabled();
        }

        /// <summary>
        /// True only when the query string carries a non-empty link_click_id parameter, as in
        /// "link_click_id=123&amp;x=1"; null or empty input returns false without parsing.
        /// </summary>
        public bool IsBranchDeepLink(string queryString)
        {
            return  !String.IsNullOrEmpty(queryString)
                    && !String.IsNullOrEmpty(HttpUtility.ParseQueryString(queryString).Get(LinkClickId));
        }

        /// <summary>
        /// The "+clicked_branch_link" value may arrive as "1"/"0" or as boolean text such as
        /// "true". A missing key gives "", which fails TryParse and so yields false.
        /// </summary>
        public bool IsDeepLinkClicked(Dictionary<string, object> branchData)
        {
            if (branchData == null || branchData.Count == 0)
                return false;

            var clickedLink = GetBranchValue(branchData, ClickedBranchLink);
            if (clickedLink.Equals("1"))
                return true;

            if (clickedLink.Equals("0"))
                return false;

            Boolean.TryParse(clickedLink, out var result);
            return result;
        }

        /// <summary>
        /// Does nothing for null or empty data. Otherwise the server is initialised and the project
        /// database created before any variable is written, and the variables provider is built on
        /// the same path provider.
        /// </summary>
        public void SetSurveyDeviceVariables(Dictionary<string, object> branchData)
        {
            if (branchData == null || branchData.Count == 0)
                return;

            var branchServerHost = GetBranchValue(branchData, ServerHost);
            if (string.IsNullOrEmpty(branchServerHost))
                branchServerHost = ProdServerManager.GetDefaultSurveyServerHost();
            var branchProjectId = GetBranchValue(branchData, ProjectId);
            if (string.IsNullOrEmpty(branchProjectId))
                branchProjectId = ProdServerManager.GetDefaultSurveyProjectId();

            // initialize db
            var serverInfoId = MultiServerManager.Instance.InitializeServer(branchServerHost).Id;
            var pathProvider = MultiServerManager.Instance.GetPathProvider(serverInfoId);
            new AppDatabaseManager(pathProvider).CreateProjectDatabase(branchProjectId);
            var variablesProvider = new SurveyDeviceVariablesDataManager(pathProvider);

            // Each pair is written on its own. A pair that fails, such as one with a null value
            // whose ToString throws, is logged by key, and the remaining pairs are still stored.
            foreach (var pair in branchData)
            {
                var key = string.Empty;
                try
                {
                    key = pair.Key;
                    variablesProvider.SetSurveyDeviceVariable(branchProjectId, key, pair.Value.ToString());
                }
                catch (Exception e)
                {
                    LogBranchError("Failed to parse branch quick link data " + key, e);
                }
            }

            // Runs after the loop and joins every key with commas, including keys that failed to
            // store, for example "serverhost,projectid".
            AddBranchKeysSurveyVar(branchData, branchProjectId, variablesProvider);
        }

        private static void AddBranchKeysSurveyVar(Dictionary<string, object> branchData, string projectId,
            SurveyDeviceVariablesDataManager variablesProvider)
        {
            try
            {
                variablesProvider.SetSurveyDeviceVariable(
                    projectId,
                    BranchKeysString,
                    string.Join(",", branchData.Keys.ToArray())
                );
            }
            catch (Exception e)
            {
                LogBranchError("Failed to save branch keys survey variable", e);
            }
        }

        public bool IsDeferredCheckInProgress()
        {
            // The stored text must parse as a boolean; anything other than "True" or "False" in
            // any case makes bool.Parse throw.
            return bool.Parse(new AppPrefDataManager().GetPref("appprefkeys_deeplinkdeferredcheck", false).Value);
        }

        public bool IsDefaultSurveyDownloading()
        {
            // InitializeServer is used here to get the default server's id before reading its sync
            // state.
            int serverInfoId = MultiServerManager.Instance.InitializeServer(ProdServerManager.GetDefaultSurveyServerHost()).Id;
            return SyncStatusManager.Instance.GetSyncingStatus(serverInfoId, ProdServerManager.GetDefaultSurveyProjectId());
        }

        /// <summary>
        /// Returns false when the default project has no live entry, when its survey is not Ready,
        /// or when an update is pending. Otherwise it saves the first matching entry's id as the
        /// opened-survey preference that BaseSurveyAlarmManager reads to hold back alarms.
        /// </summary>
        public bool StartDefaultSurvey()
        {
            int serverInfoId = MultiServerManager.Instance.InitializeServer(ProdServerManager.GetDefaultSurveyServerHost()).Id;
            string projectId = ProdServerManager.GetDefaultSurveyProjectId();
            var surveyEntryList = new MobileSurveyEntryDataManager()
                .GetLiveEntries().FindAll(e => e.ServerInfoId == serverInfoId && e.ProjectId.Equals(projectId));
            if (surveyEntryList == null || !(surveyEntryList.Any()))
                return false;

            var survey = new MobileSurveyDataManager().GetSurvey(serverInfoId, projectId);
            var entry = new SurveyEntry(survey, surveyEntryList[0]);
            if (survey.SyncStatus != SurveySyncStatus.Ready || entry.IsSurveyUpdateAvailable)
                return false;

            new AppPrefDataManager().SetPref("appprefkeys_currentopenedsurveyentryid", surveyEntryList[0].Id);
            return true;
        }

        public void SendCompleteRegistrationEvent()
        {
            SendStandardEvent(new BranchEvent(BranchEventType.COMPLETE_REGISTRATION));
        }

        public void SendAchieveLevelEvent()
        {
            SendStandardEvent(new BranchEvent(BranchEventType.ACHIEVE_LEVEL));
        }

        /// <summary>
        /// SDK exceptions are logged and swallowed, so a failed event never reaches the caller.
        /// </summary>
        private void SendStandardEvent(BranchEvent branchEvent)
        {
            try
            {
                BranchXamarinSDK.Branch.GetInstance().SendEvent(branchEvent);
            }
            catch (Exception e)
            {
                LogBranchError("Exception sending standard event", e);
            }
        }

        public void SendCustomEvent(string eventName, object customData = null)
        {
            try
            {
                BranchEvent branchEvent = new BranchEvent(eventName);
                if (customData != null)
                {
                    // Custom data is flattened to string values. An empty result is logged but the
                    // event is still sent, and pairs with null or empty values are left out.
                    var customDataDictionary = MobileUtils.ConvertToDictionary<string>(customData);
                    if (!customDataDictionary.Any())
                    {
                        LogBranchError("Error parsing custom data");
                    }
                    foreach (var data in customDataDictionary)
                    {
                        if (!String.IsNullOrEmpty(data.Value))
                        {
                            branchEvent.AddCustomData(data.Key, data.Value);
                        }
                    }
                }
                BranchXamarinSDK.Branch.GetInstance().SendEvent(branchEvent);
            }
            catch (Exception e)
            {
                LogBranchError("Exception sending custom event", e);
            }
        }

        /// <summary>
        /// The four connectivity codes are dropped silently; every other code is logged with its
        /// message.
        /// </summary>
        public void LogBranchError(BranchError error)
        {
            // Skip error logging for some of the lower level errors as they are not great identifiers for survey issues
            switch (error.ErrorCode)
            {
                case RequesToBranchServerTimedOut:
                case UnableToReachTheBranchServers:
                case PoorNetworkConnectivity:
                case TroubleReachingBranchServers:
                    return;
                default:
                    LogBranchError($"Error code: {error.ErrorCode}. Error message: {error.ErrorMessage}.");
                    break;
            }
        }

        /// <summary>
        /// Messages are discarded until the app singleton reports that it is initialised.
        /// </summary>
        private static void LogBranchError(string error, Exception e = null)
        {
            if (SelfCompMobile.Instance.IsInitiailized)
                EventLogger.AppError("Branch error. " + error, e);
        }

        /// <summary>
        /// Returns "" for null or empty data, a missing key, a null value or any exception while
        /// reading, so callers only ever compare strings.
        /// </summary>
        private static string GetBranchValue(Dictionary<string, object> data, string key)
        {
            if (data == null || data.Count == 0)
                return string.Empty;

            try
            {
                if (data.ContainsKey(key) && data[key] != null)
                {
                    return data[key].ToString();
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }
    }
}
