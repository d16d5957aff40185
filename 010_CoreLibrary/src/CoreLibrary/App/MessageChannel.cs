namespace CoreLibrary.App
{
    public enum MessageChannel
    {
        // DO NOT reorder or change values
        Global = 0,
        TestChannel = 1,
    }
}
