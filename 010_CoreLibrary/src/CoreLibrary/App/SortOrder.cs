/*
 * Sort direction: ascending or descending.
 */
namespace CoreLibrary.App
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}
