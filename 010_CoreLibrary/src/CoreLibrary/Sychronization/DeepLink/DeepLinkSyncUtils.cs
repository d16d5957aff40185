/*
 * Records the progress and outcome of a deep-link sync as app preferences and announces it to the
 * rest of the app. The notify methods send a message through MessageHub and, only while the app is
 * in the background, also a local notification; NotifyDeepLinkStarted also stores which server and
 * project started. Each Set or Reset method builds a batch of AppPref key/value entries and writes
 * it with one SetPref call. The success, fail and reset paths all clear the started markers that
 * IsDeepLinkStarted compares against. Booleans are stored as bool.TrueString or FalseString, and
 * numbers as their ToString text.
 */
using System.Collections.Generic;
using CoreLibrary.App;
using CoreLibrary.App.MessageSystem;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;

namespace CoreLibrary.Sychronization.DeepLink
{
    public class DeepLinkSyncUtils
    {
        public static void NotifyDeepLinkStarted(int serverInfoId, string projectId)
        {
            // The started markers are written before the started message is sent.
            SetDeepLinkStarted(serverInfoId, projectId);

            MessageHub.Open.Send(MessageFactory.CreateDeepLinkSyncStarted());
        }

        public static void NotifyDeepLinkFailure(DeepLinkStage stage, DeepLinkFailType faileType)
        {
            MessageHub.Open.Send(MessageFactory.CreateDeepLinkSyncErrored(stage, faileType));
            // The message is sent whether or not the app is in the foreground; the helper below
            // decides whether a local notification is shown.
            SendLocalNotificationDeepLinkFailure();
        }

        public static void NotifyDeepLinkSuccess()
        {
            MessageHub.Open.Send(MessageFactory.CreateDeepLinkSyncFinished());
            SendLocalNotificationDeepLinkSuccess();
        }

        public static void SendLocalNotificationDeepLinkFailure()
        {
            // Returns without notifying while the app is in the foreground, so only a backgrounded
            // app gets the local notification.
            if (!SelfCompMobile.Instance.GetService<IDeviceManager>().IsAppInBackground)
            {
                return;
            }

            SelfCompMobile.Instance.GetService<CoreLibrary.App.NotificationManagers.IDeepLinkNotificationManager>().NotifyDeepLinkFailure();
        }

        public static void SendLocalNotificationDeepLinkSuccess()
        {
            if (!SelfCompMobile.Instance.GetService<IDeviceManager>().IsAppInBackground)
            {
                return;
            }

            SelfCompMobile.Instance.GetService<CoreLibrary.App.NotificationManagers.IDeepLinkNotificationManager>().NotifyDeepLinkSuccess();
        }

        public static void SetDeepLinkFail()
        {
            // Marks the run as completed but unsuccessful and clears the started markers (server
            // id 0, empty project id). Fail stage and fail type are left as they were.
            AppPrefDataManager appPrefManager = new AppPrefDataManager();
            List<AppPref> appPrefList = new List<AppPref>();

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkcompleted", Value = bool.TrueString });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinksuccess", Value = bool.FalseString });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedserverinfoid", Value = 0.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedprojectid", Value = string.Empty });

            appPrefManager.SetPref(appPrefList);
        }

        public static void SetDeepLinkFail(DeepLinkStage stage, DeepLinkFailType failType)
        {
            // Writes the common fail state first. Stage and type then go in a second, separate
            // SetPref batch as their integer enum values, so an enum member with underlying value
            // 3 is stored as "3".
            SetDeepLinkFail();

            AppPrefDataManager appPrefManager = new AppPrefDataManager();
            List<AppPref> appPrefList = new List<AppPref>();

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkfailstage", Value = ((int)stage).ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkfailtype", Value = ((int)failType).ToString() });

            appPrefManager.SetPref(appPrefList);
        }

        public static void SetDeepLinkSuccess(int serverInfoId, string projectId, int respondentId)
        {
            AppPrefDataManager appPrefManager = new AppPrefDataManager();
            List<AppPref> appPrefList = new List<AppPref>();

            // On success the linked server, project and respondent are stored, fail stage and type
            // are zeroed, and the deferred-check flag and the started markers are cleared.
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkcompleted", Value = bool.TrueString });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinksuccess", Value = bool.TrueString });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkfailstage", Value = 0.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkfailtype", Value = 0.ToString() });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkserverinfoid", Value = serverInfoId.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkprojectid", Value = projectId });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkrespondentid", Value = respondentId.ToString() });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkdeferredcheck", Value = bool.FalseString });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedserverinfoid", Value = 0.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedprojectid", Value = string.Empty });

            appPrefManager.SetPref(appPrefList);
        }

        public static void ResetDeepLinkPrefs()
        {
            AppPrefDataManager appPrefManager = new AppPrefDataManager();
            List<AppPref> appPrefList = new List<AppPref>();

            // Puts every deep-link key back to its idle state: completed and success false, linked
            // ids empty, fail stage and type 0, started markers 0 and empty.
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkcompleted", Value = bool.FalseString });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinksuccess", Value = bool.FalseString });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkfailstage", Value = 0.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkfailtype", Value = 0.ToString() });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkserverinfoid", Value = string.Empty });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkprojectid", Value = string.Empty });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkrespondentid", Value = string.Empty });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkdeferredcheck", Value = bool.FalseString });

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedserverinfoid", Value = 0.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedprojectid", Value = string.Empty });

            appPrefManager.SetPref(appPrefList);
        }

        public static void SetDeepLinkStarted(int serverInfoId, string projectId)
        {
            AppPrefDataManager appPrefManager = new AppPrefDataManager();
            List<AppPref> appPrefList = new List<AppPref>();

            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedserverinfoid", Value = serverInfoId.ToString() });
            appPrefList.Add(new AppPref { Key = "appprefkeys_deeplinkstartedprojectid", Value = projectId });

            appPrefManager.SetPref(appPrefList);
        }

        public static bool IsDeepLinkStarted(int serverInfoId, string projectId)
        {
            AppPrefDataManager appPrefManager = new AppPrefDataManager();

            // GetPref is given 0 and empty as fallbacks. int.Parse throws if the stored server id
            // text is not a number.
            string strServerId = appPrefManager.GetPref("appprefkeys_deeplinkstartedserverinfoid", 0).Value;
            string strProjectId = appPrefManager.GetPref("appprefkeys_deeplinkstartedprojectid", string.Empty).Value;

            // The project comparison is ordinal and case-sensitive. For example, after
            // NotifyDeepLinkStarted(5, "P1"), the call IsDeepLinkStarted(5, "P1") returns true.
            // After SetDeepLinkSuccess or SetDeepLinkFail it returns false, because the markers
            // are back to 0 and empty.
            return (int.Parse(strServerId) == serverInfoId) && (strProjectId.Equals(projectId));
        }
    }
}
