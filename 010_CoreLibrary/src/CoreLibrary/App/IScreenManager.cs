/*
 * Exposes the current screen orientation and screen size class.
 */
namespace CoreLibrary.App
{
    public interface IScreenManager
    {
        ScreenOrientation Orientation { get; }

        ScreenSize Size { get; }
    }
}
