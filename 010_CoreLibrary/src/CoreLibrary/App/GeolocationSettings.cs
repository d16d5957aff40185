/*
 * Geolocation constants: timeout bounds of 5 and 120, a tick of 3 and a preferred accuracy of 50.
 */
namespace CoreLibrary.App
{
    public static class GeolocationSettings
    {
        // all times are in seconds
        public const int MinTimout = 5;
        public const int MaxTimeout = 120;
        public const float PreferredAccuracy = 50;
        public const int TimerTick = 3;
    }
}
