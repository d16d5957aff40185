/*
 * Contract for a manager built on the Branch Xamarin SDK. It recognises and handles Branch deep
 * links, logs Branch errors, starts a default survey and sends Branch events.
 */
using System.Collections.Generic;
using BranchXamarinSDK;

namespace CoreLibrary.App.Branch
{
    public interface IBranchManager
    {
        bool IsBranchDeepLinkEnabled();
        bool IsBranchDeepLink(string queryString);
        bool IsDeepLinkClicked(Dictionary<string, object> branchData);
        void SetSurveyDeviceVariables(Dictionary<string, object> branchData);
        void LogBranchError(BranchError error);
        bool IsDeferredCheckInProgress();
        bool IsDefaultSurveyDownloading();
        bool StartDefaultSurvey();

        void SendCompleteRegistrationEvent();
        void SendAchieveLevelEvent();
        void SendCustomEvent(string eventName, object customData);
    }
}
