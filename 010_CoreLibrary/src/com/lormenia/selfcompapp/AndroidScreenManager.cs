/*
 * Reports the current orientation and a screen size class to shared code, reading both from the
 * application context's resources.
 */
using CoreLibrary.App;
using Android.Content;

namespace com.lormenia.selfcompapp
{
    public class AndroidScreenManager : IScreenManager
    {
        public ScreenOrientation Orientation
        {
            get
            {
                var currentOrientation = MainApplication.AppContext.Resources.Configuration.Orientation;
                // Any orientation other than landscape, including undefined, is reported as
                // portrait.
                if(currentOrientation == Android.Content.Res.Orientation.Landscape)
                {
                    return ScreenOrientation.Landscape;
                }
                else
                {
                    return ScreenOrientation.Portrait;
                }
            }
        }

        public ScreenSize Size
        {
            get
            {
                // Read the screen size type set in the project
                switch (MainApplication.AppContext.Resources.GetInteger(Resource.Integer.__size))
                {
                    // 2 maps to Tablet10 and 1 to Tablet7; every other value, including 0, falls
                    // to Phone.
                    case 2:
                        return ScreenSize.Tablet10;
                    case 1:
                        return ScreenSize.Tablet7;
                    default:
                        return ScreenSize.Phone;
                }
            }
        }
    }
}
