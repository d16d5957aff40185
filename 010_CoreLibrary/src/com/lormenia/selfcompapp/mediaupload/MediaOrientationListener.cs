/*
 * Listens for device orientation changes and asks the VideoCamera to reapply its orientation each
 * time, passing back the rotation value it returned on the previous call.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class MediaOrientationListener : OrientationEventListener
    {
        private VideoCamera _vidCam;

        /// <summary>
        /// -1 is the value passed on the first change, before the camera has returned one.
        /// </summary>
        private int _currentRotationDegree = -1;

        /// <summary>
        /// The runtime uses this constructor when it wraps an existing Java instance; _vidCam stays
        /// null, so orientation changes are ignored.
        /// </summary>
        public MediaOrientationListener(System.IntPtr ptr, JniHandleOwnership jniHandle) : base(ptr, jniHandle)
        {

        }

        public MediaOrientationListener(Activity activity, VideoCamera vidCam) : base(activity)
        {
            _vidCam = vidCam;
        }

        public override void OnOrientationChanged(int orientation)
        {
            if (_vidCam != null)
            {
                _currentRotationDegree = _vidCam.SetCameraOrientation(_currentRotationDegree);
            }
        }
    }
}
