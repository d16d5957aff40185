/*
 * Pairs an online flag with a ConnectionType value.
 */
namespace CoreLibrary.App
{
    public struct ConnectionInfo
    {
        public bool IsOnline { get; set; }
        public ConnectionType ConnectionType { get; set; }
    }
}
