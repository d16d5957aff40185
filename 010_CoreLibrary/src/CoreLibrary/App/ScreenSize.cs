/*
 * Orientation values, plus the size classes Phone, Tablet7 and Tablet10.
 */
namespace CoreLibrary.App
{
    public enum ScreenOrientation
    {
        Landscape,
        Portrait
    }

    public enum ScreenSize
    {
        Phone,
        Tablet7,
        Tablet10
    }
}
