/*
 * Implements IBranchManager with no behaviour. Every query returns false, and the logging,
 * variable-setting and event methods do nothing, so code written against the interface runs
 * unchanged without Branch.
 */
using System.Collections.Generic;
using BranchXamarinSDK;

namespace CoreLibrary.App.Branch
{
    public class EmptyBranchManager : IBranchManager
    {
        public bool IsBranchDeepLinkEnabled()
        {
            return false;
        }

        /// <summary>
        /// Both link checks forward to IsBranchDeepLinkEnabled and so return false for any input.
        /// </summary>
        public bool IsBranchDeepLink(string queryString)
        {
            return IsBranchDeepLinkEnabled();
        }

        public bool IsDeepLinkClicked(Dictionary<string, object> branchData)
        {
            return IsBranchDeepLinkEnabled();
        }

        public void LogBranchError(BranchError error)
        {
        }

        public void SetSurveyDeviceVariables(Dictionary<string, object> branchData)
        {
        }

        public bool IsDeferredCheckInProgress()
        {
            return false;
        }

        public bool IsDefaultSurveyDownloading()
        {
            return false;
        }

        public bool StartDefaultSurvey()
        {
            return false;
        }
        
        public void SendCompleteRegistrationEvent()
        {
        }

        public void SendAchieveLevelEvent()
        {
        }

        public void SendCustomEvent(string eventName, object customData)
        {
        }
    }
}
