namespace CoreLibrary.App
{
    public enum AppNotificationAction
    {
        // DO NOT reorder or change values
        None = 0,
    }
}
