/*
 * Reasons a sync is skipped: no connection, or an error downloading settings.
 */
namespace CoreLibrary.App
{
    public enum SyncSkipReason
    {
        NoConnection,
        SyncDownloadSettingsError
    }

}
