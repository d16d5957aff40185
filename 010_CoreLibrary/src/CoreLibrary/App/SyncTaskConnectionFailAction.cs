/*
 * The two actions for a sync task whose connection fails: Save and Disacrd.
 */
namespace CoreLibrary.App
{
    public enum SyncTaskConnectionFailAction
    {
        Save, Disacrd
    }
}
