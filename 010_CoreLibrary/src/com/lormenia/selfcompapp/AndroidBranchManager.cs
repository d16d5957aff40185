/*
 * Connects the app to the Branch deep-link SDK on Android and decides which screen opens after a
 * deep-link launch. InitBranch starts the SDK with the brand's Branch key and registers this
 * object for session callbacks. Session errors go to the IBranchManager service registered with
 * the app. The two event senders initialize Branch with a context before calling the base class's
 * parameterless versions. OpenDefaultSurvey checks, in order, whether the default survey config is
 * valid, whether a deferred deep-link check is running, whether the survey is still downloading,
 * and whether it could be started; it then opens the deep-link, survey or survey list screen.
 */
using System.Collections.Generic;
using Android.Content;
using Android.App;
using BranchXamarinSDK;
using CoreLibrary.App.Branch;
using CoreLibrary.App.Configs;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using com.lormenia.selfcompapp.utils;
using com.lormenia.selfcompapp.activities;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;

namespace com.lormenia.selfcompapp
{
    /// <summary>
    /// Supplies the Android pieces for BaseBranchManager and receives Branch session callbacks
    /// through IBranchSessionInterface.
    /// </summary>
    public class AndroidBranchManager : BaseBranchManager, IBranchSessionInterface
    {
        public void InitBranch(Context context)
        {
            BranchAndroid.Init(context, ConfigService.Brand.DeepLinkBranchKey, this);
        }

        /// <summary>
        /// Successful session data is accepted but not used here.
        /// </summary>
        public void InitSessionComplete(Dictionary<string, object> branchData)
        {
        }

        public void SessionRequestError(BranchError error)
        {
            // The error is passed to whichever IBranchManager the app has registered, not directly
            // to this instance.
            CoreLibrary.App.SelfCompMobile.Instance.GetService<IBranchManager>().LogBranchError(error);
        }

        public void SendCompleteRegistrationEvent(Context context)
        {
            // Each event re-initializes Branch with the caller's context first, because the
            // base-class overload takes no context.
            InitBranch(context);
            SendCompleteRegistrationEvent();
        }

        public void SendAchieveLevelEvent(Context context)
        {
            InitBranch(context);
            SendAchieveLevelEvent();
        }

        /// <summary>
        /// Every branch that does not open a survey or the deep-link activity falls back to the
        /// console screen with a cleared back stack, so the deep link never leaves the previous
        /// screens under the new one.
        /// </summary>
        public void OpenDefaultSurvey(Activity fromActivity)
        {
            if (ConfigService.IsDefaultSurveyValid())
            {
                if (IsDeferredCheckInProgress())
                {
                    ConsoleLogger.Info("[DeepLink] Launched from branch deep link - continue deep link of default survey");

                    // Stores false, as bool.FalseString, under the deferred-check preference key
                    // before handing off, so the deferred step is recorded as finished before the
                    // deep-link activity starts.
                    var appPref = new AppPref() { Key = "appprefkeys_deeplinkdeferredcheck", Value = bool.FalseString };
                    var appPrefDataManager = new AppPrefDataManager();
                    appPrefDataManager.SetPref(appPref);

                    AndroidUtils.StartDeepLinkActivity(
                        fromActivity,
                        ProdServerManager.GetDefaultSurveyServerHost(),
                        ProdServerManager.GetDefaultSurveyProjectId(),
                        "");
                }
                else
                {
                    if (IsDefaultSurveyDownloading())
                    {
                        ConsoleLogger.Info("[DeepLink] Launched from branch deep link - download in progress");

                        AndroidUtils.StartConsoleActivityWithClearBackStack(fromActivity);
                    }
                    else
                    {
                        // StartDefaultSurvey reports whether the survey could be opened; a false
                        // result sends the user to the survey list.
                        var started = StartDefaultSurvey();
                        if (started)
                        {
                            ConsoleLogger.Info("[DeepLink] Launched from branch deep link - open default survey");

                            // Opens the survey on a fresh back stack with a fade-in animation.
                            AndroidUtils.StartNewActivityWithClearBackStack(fromActivity, typeof(SurveyActivity), null, Animate.FadeIn);
                        }
                        else
                        {
                            ConsoleLogger.Info("[DeepLink] Launched from branch deep link - open survey list");

                            AndroidUtils.StartConsoleActivityWithClearBackStack(fromActivity);
                        }
                    }
                }
            }
            else
            {
                ConsoleLogger.Info("[DeepLink] Launched from branch deep link - open survey list");

                AndroidUtils.StartConsoleActivityWithClearBackStack(fromActivity);
            }
        }
    }
}
