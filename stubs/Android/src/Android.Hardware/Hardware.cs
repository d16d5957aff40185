// Stands in for the Android SDK: Android.Hardware (the camera).
// The host's device has one back camera with the preview and video sizes below; the pictures and videos it takes
// are the files the host gave.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3,
    }

    public enum CameraFacing
    {
        Back = 0,
        Front = 1,
    }

    public class Camera : Java.Lang.Object
    {
        private Parameters _parameters = new Parameters();

        private Camera()
        {
        }

        public static int NumberOfCameras => 1;

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            cameraInfo.Facing = CameraFacing.Back;
            cameraInfo.Orientation = 90;
        }

        public static Camera Open() => Open(0);

        public static Camera Open(int cameraId)
        {
            if (cameraId < 0 || cameraId >= NumberOfCameras)
            {
                throw new Java.Lang.RuntimeException("Fail to connect to camera service");
            }

            return new Camera();
        }

        /// <summary>
        /// Returns the one shared object, so edits apply without SetParameters; Android returns a
        /// fresh copy.
        /// </summary>
        public Parameters GetParameters() => _parameters;

        public void SetParameters(Parameters parameters) => _parameters = parameters;

        public void SetDisplayOrientation(int degrees)
        {
        }

        public void SetPreviewDisplay(Android.Views.ISurfaceHolder holder)
        {
        }

        public void StartPreview()
        {
        }

        public void StopPreview()
        {
        }

        public void Lock()
        {
        }

        public void Unlock()
        {
        }

        public void Release()
        {
        }

        /// <summary>
        /// Calls back at once, always with success; Android calls back later and may report
        /// failure.
        /// </summary>
        public void AutoFocus(IAutoFocusCallback cb) => cb?.OnAutoFocus(true, this);

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
            public int Orientation { get; set; }
        }

        public class Size : Java.Lang.Object
        {
            public Size(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public const string FocusModeAuto = "auto";
            public const string FocusModeContinuousVideo = "continuous-video";

            public IList<Size> SupportedPreviewSizes { get; } = new List<Size> { new Size(1920, 1080), new Size(1280, 720), new Size(640, 480) };
            public IList<Size> SupportedVideoSizes { get; } = new List<Size> { new Size(1920, 1080), new Size(1280, 720), new Size(640, 480) };
            public IList<string> SupportedFocusModes { get; } = new List<string> { FocusModeAuto, FocusModeContinuousVideo };
            public bool IsZoomSupported => true;
            public int MaxZoom => 30;
            public int Zoom { get; set; }
            public Size PreviewSize { get; private set; } = new Size(1280, 720);

            public void SetPreviewSize(int width, int height) => PreviewSize = new Size(width, height);

            public void SetRecordingHint(bool hint)
            {
            }
        }

        public interface IAutoFocusCallback : IJavaObject
        {
            void OnAutoFocus(bool success, Camera camera);
        }
    }
}
