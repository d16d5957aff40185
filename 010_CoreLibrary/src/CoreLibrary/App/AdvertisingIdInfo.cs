/*
 * Groups the advertising identifiers Gaid, Ifa and Ifv as strings, with two nullable tracking
 * flags.
 */
namespace CoreLibrary.App
{
    public struct AdvertisingIdInfo
    {
        public string Gaid { get; set; }
        public bool? IsLimitAdTrackingEnabled { get; set; }
        public string Ifa { get; set; }
        public string Ifv { get; set; }
        public bool? IsAdvertisingTrackingEnabled { get; set; }

    }
}
