/*
 * View holder kinds with fixed values: Notification is 0 and Survey is 1.
 */
namespace com.lormenia.selfcompapp.tiles
{
    public enum ViewHolderType
    {
        Notification = 0,
        Survey = 1
    }
}
