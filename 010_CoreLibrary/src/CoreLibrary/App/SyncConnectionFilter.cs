/*
 * Connection filter for sync: none, GPRS only or Wi-Fi only.
 */
namespace CoreLibrary.App
{
    public enum SyncConnectionFilter
    {
        None = 0,
        GprsOnly,
        WifiOnly
    }
}
