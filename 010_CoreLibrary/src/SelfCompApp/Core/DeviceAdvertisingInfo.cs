/*
 * Holds a device's advertising identifier in one of two forms, with AdvertisingID set to whichever
 * id was given.
 */
namespace SelfCompApp.Core
{
    using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
    using System;

    public class DeviceAdvertisingInfo : IDeviceAdvertisingInfo
    {
        /// <summary>
        /// GAID form: IFA and IFV are null, and advertising tracking is reported as enabled.
        /// </summary>
        public DeviceAdvertisingInfo(String gaid, Boolean isLimitAdTrackingEnabled)
        {
            AdvertisingID = gaid;
            GAID = gaid;
            IsLimitAdTrackingEnabled = isLimitAdTrackingEnabled;
            IFA = null;
            IsAdvertisingTrackingEnabled = true;
            IFV = null;
        }

        /// <summary>
        /// IFA form: GAID is null, and limit-ad-tracking is reported as off.
        /// </summary>
        public DeviceAdvertisingInfo(String ifa, Boolean isAdvertisingTrackingEnabled, String ifv)
        {
            AdvertisingID = ifa;
            IFA = ifa;
            IsAdvertisingTrackingEnabled = isAdvertisingTrackingEnabled;
            IFV = ifv;
            GAID = null;
            IsLimitAdTrackingEnabled = false;
        }

        public String GAID { get; }
        public Boolean IsLimitAdTrackingEnabled { get; }
        public String IFV { get; }
        public String IFA { get; }
        public Boolean IsAdvertisingTrackingEnabled { get; }
        /// <summary>
        /// Lets callers read the id without checking which constructor was used.
        /// </summary>
        public String AdvertisingID { get; }
    }
}
