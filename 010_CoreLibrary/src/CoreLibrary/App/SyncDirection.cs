/*
 * Sync direction, with Sending as 0 and Receiving as 1.
 */
namespace CoreLibrary.App
{
    public enum SyncDirection 
    {
        Sending =  0,
        Receiving = 1,
    }
}
