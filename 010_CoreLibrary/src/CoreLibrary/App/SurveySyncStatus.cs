namespace CoreLibrary.App
{
    public enum SurveySyncStatus
    {
        // DO NOT reorder or change values
        Ready = 0,
        Downloading = 2,
        Downloaded = 3,
        Extracting = 4,
        Failed = 6
    }
}
