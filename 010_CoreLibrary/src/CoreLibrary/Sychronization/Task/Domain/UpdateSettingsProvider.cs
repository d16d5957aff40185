/*
 * Downloads per-server settings of two kinds and stores both through ServerInfoDataManager. App
 * settings drive the feature toggles and the mandatory version check; media upload settings are
 * stored as received. The overload without a server id collects the distinct servers of all live
 * surveys and calls the per-server overload for each, returning one result per server. The
 * per-server overload resolves the token and host, and builds one info dictionary shared by both
 * requests and by logging. It turns any exception thrown by the requests into a failed
 * ProviderResult that carries an HTTP status.
 */
using CoreLibrary.App;
using CoreLibrary.App.Dependencies;
using CoreLibrary.App.Logging;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;
using CoreLibrary.Dev;
using CoreLibrary.Sychronization.Http;
using Lormenia.Capi.Mobile.Common;
using Lormenia.Capi.Mobile.Common.Payloads;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CoreLibrary.Sychronization.Task.Domain
{
    public class UpdateSettingsProvider
    {
        public ProviderResult[] UpdateSettings(bool updateAppSettings = true, bool updateMediaUploadSettings = true)
        {
            var providerResultList = new List<ProviderResult>();
            // Distinct keeps a server shared by several live surveys from being updated twice.
            // With no live surveys, the result is an empty array.
            var serverIdList = new MobileSurveyDataManager().GetLiveSurveys().Select(s => s.ServerInfoId).Distinct().ToList();
            foreach (var serverInfoId in serverIdList)
            {
                providerResultList.Add(UpdateSettings(serverInfoId, updateAppSettings, updateMediaUploadSettings));
            }

            return providerResultList.ToArray();
        }

        public ProviderResult UpdateSettings(int serverInfoId, bool updateAppSettings = true, bool updateMediaUploadSettings = true)
        {
            // These lookups run outside the try, so a missing token or server host throws
            // SelfCompMobileSyncException to the caller instead of producing a failed result.
            var selfCompleteToken = SyncTaskUtils.GetSelfCompleteToken(serverInfoId);
            var serverHost = SyncTaskUtils.GetServerHost(serverInfoId);
            var infoDictionary = CreateInfoDictionary(selfCompleteToken, serverHost);
            var result = new ProviderResult(serverInfoId) { InfoDictionary = infoDictionary };
 
            try
            {
                if(updateAppSettings)
                    UpdateAppSettings(selfCompleteToken, serverInfoId, serverHost, infoDictionary);
                if(updateMediaUploadSettings)
                    UpdateMediaUploadSettings(selfCompleteToken, serverInfoId, serverHost, infoDictionary);
                // Only an exception marks failure. The boolean values returned by the two update
                // methods are not read here, so a handler that stored nothing still ends with
                // Success true.
                result.Success = true;
            }
            catch (Exception ex)
            {
                EventLogger.SyncError(infoDictionary, ex);
                result.Success = false;
                // GetResponseCode maps the exception to a status. For example, a WebException
                // becomes RequestTimeout, and an unrecognised exception becomes
                // InternalServerError.
                result.StatusCode = SyncTaskUtils.GetResponseCode(ex);
            }

            return result;
        }

        private bool UpdateAppSettings(string selfCompleteToken, int serverInfoId, string serverHost, Dictionary<string, object> infoDictionary)
        {
            // DevForceFailureTrigger.Check is called for the two settings failure kinds; its
            // return value is not used here.
            DevForceFailureTrigger.Check(DevForceFailure.SettingsError, DevForceFailure.SettingsNetwork);

            var responseOptions = new HttpResponseOptions
            {
                InfoDictionary = infoDictionary,
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to download settings",
                SuccessMessage = "App setting successfully downloaded"
            };

            var result = false;
            using (var httpRequest = HttpRequestFactory.GetSettings(selfCompleteToken, serverHost))
            {
                httpRequest.ProcessResponse<SelfCompletionSystemConfigurationSettings>(responseOptions,
                    (response, settings) =>
                    {
                        // When the handler receives null settings it stores nothing, so toggles
                        // and version settings stay as they were and result stays false.
                        if (settings != null)
                        {
                            FeatureToggleManager.UpdateFeatureToggles(serverInfoId, settings.FeatureToggles);
                            // The device platform decides which of the per-platform fields are
                            // stored, through the two helpers below.
                            var platformType = SelfCompMobile.Instance.GetService<IDeviceManager>().PlatformType;
                            var isMandatoryUpdate = GetAppMandatoryUpdate(platformType, settings);
                            var appMinVersion = GetAppMinVersion(platformType, settings);
                            var serverInfoDataManager = new ServerInfoDataManager();
                            serverInfoDataManager.UpdateMandatoryVersionCheckSettings(serverInfoId, isMandatoryUpdate, appMinVersion);
                            result = true;
                        }
                    }
                );

            }

            return result;
        }

        private bool UpdateMediaUploadSettings(string selfCompleteToken, int serverInfoId, string serverHost, Dictionary<string, object> infoDictionary)
        {
            var responseOptions = new HttpResponseOptions
            {
                InfoDictionary = infoDictionary,
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to download media upload settings",
                SuccessMessage = "Media settings successfully downloaded"
            };

            var result = false;
            using (var httpRequest = HttpRequestFactory.GetMediaUploadSettings(selfCompleteToken, serverHost))
            {
                httpRequest.ProcessResponse<MobileMediaUploadSettings>(responseOptions,
                    (response, settings) =>
                    {
                        if (settings != null)
                        {
                            new ServerInfoDataManager().UpdateMediaUploadSettings(serverInfoId, settings);
                            result = true;
                        }
                    }
                );
            }

            return result;
        }

        /// <summary>
        /// Platforms other than Android and iOS get an empty minimum version.
        /// </summary>
        private string GetAppMinVersion(CommonConstants.PlatformType platformType, SelfCompletionSystemConfigurationSettings selfCompletionSystemConfigurationSettings)
        {
            switch (platformType)
            {
                case CommonConstants.PlatformType.Android:
                    return selfCompletionSystemConfigurationSettings.AndroidAppMinVersion;

                case CommonConstants.PlatformType.iOS:
                    return selfCompletionSystemConfigurationSettings.IosAppMinVersion;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Platforms other than Android and iOS get false, so no mandatory update is recorded for
        /// them.
        /// </summary>
        private bool GetAppMandatoryUpdate(CommonConstants.PlatformType platformType, SelfCompletionSystemConfigurationSettings selfCompletionSystemConfigurationSettings)
        {
            switch (platformType)
            {
                case CommonConstants.PlatformType.Android:
                    return selfCompletionSystemConfigurationSettings.AndroidAppMandatoryUpdate;

                case CommonConstants.PlatformType.iOS:
                    return selfCompletionSystemConfigurationSettings.IosAppMandatoryUpdate;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The keys SelfCompleteToken and ServerHost identify the server in sync logs. The same
        /// dictionary instance is passed to both settings requests and returned in ProviderResult.
        /// </summary>
        public Dictionary<string, object> CreateInfoDictionary(string selfCompleteToken, string serverHost)
        {
            var infoDictionary = new Dictionary<string, object>();
            infoDictionary.Add("SelfCompleteToken", selfCompleteToken);
            infoDictionary.Add("ServerHost", serverHost);

            return infoDictionary;
        }
    }

    /// <summary>
    /// Outcome of one server's settings update. The constructor starts it as unsuccessful with
    /// status OK, and only the catch path in UpdateSettings changes StatusCode.
    /// </summary>
    public class ProviderResult
    {
        public int ServerInfoId { get; }
        public bool Success { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public Dictionary<string, object> InfoDictionary { get; set; }

        public ProviderResult(int serverInfoId)
        {
            ServerInfoId = serverInfoId;
            Success = false;
            StatusCode = HttpStatusCode.OK;
            InfoDictionary = new Dictionary<string, object>();
        }
    }
}
