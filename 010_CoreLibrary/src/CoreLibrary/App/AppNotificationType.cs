namespace CoreLibrary.App
{
    public enum AppNotificationType
    {
        // DO NOT reorder or change values
        RespondentAvailableToUpload = 0,
    }
}
