namespace CoreLibrary.App
{
    public enum ConnectionType
    {
        // DO NOT reorder or change values
        Unknown = 0,
        Wifi,
        GPRS
    }
}
