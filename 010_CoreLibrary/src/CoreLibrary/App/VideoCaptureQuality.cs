/*
 * Video capture quality levels: high, medium and low.
 */
namespace CoreLibrary.App
{
    public enum VideoCaptureQuality
    {
        High,
        Medium,
        Low
    }
}
