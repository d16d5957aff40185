/*
 * Exposes read-only advertising identifiers and tracking-limit flags per device platform, plus one
 * AdvertisingID member.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IDeviceAdvertisingInfo
	{
        string GAID { get; }
        bool IsLimitAdTrackingEnabled { get; }
        //IOS
        string IFV { get; }
        string IFA { get; }
        bool IsAdvertisingTrackingEnabled { get; }

        string AdvertisingID { get; }
    }
}
