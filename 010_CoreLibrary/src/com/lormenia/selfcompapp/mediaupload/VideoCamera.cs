/*
 * Drives one camera for video capture. It reads the capture settings from the activity's intent,
 * opens the camera for the current facing, and chooses the recording and preview sizes. It places
 * a CameraPreview in the given FrameLayout and records to the temp path through MediaRecorder. The
 * usual order is StartCamera, then SetCameraOrientation, then StartRecording and StopRecording.
 * ReleaseCamera pairs with RenewCamera, and StopCamera also removes the preview. The camera field
 * is shared by preview, touch, focus and recording. GetCurrentCamera probes it and reopens it when
 * the platform has released it. The object also serves as the touch listener (pinch zoom, tap to
 * focus) and as the auto-focus callback.
 */
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.Media;
using Android.Views;
using Android.Widget;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Math = System.Math;
using Size = Android.Hardware.Camera.Size;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class VideoCamera : Java.Lang.Object, View.IOnTouchListener, Camera.IAutoFocusCallback
    {
        /// <summary>
        /// Facing that GetCameraInstance opens next. SwitchCamera changes it, and GetCameraInstance
        /// may overwrite it.
        /// </summary>
        private CameraFacing _currentMode;
        private int _bitRate;
        private int _frameRate;
        private int _audioSampleRate;
        private int _resolutionWidth;
        private int _resolutionHeight;
        private string _tempPath;
        /// <summary>
        /// Finger spacing seen at the previous pinch event, used as the baseline for choosing the
        /// zoom direction.
        /// </summary>
        private float _distance;
        private int _audioChannel;
        /// <summary>
        /// Maps each facing to one camera id. It is filled once, in the constructor.
        /// </summary>
        private Dictionary<CameraFacing, int> _activeCameraMap;
        private CameraPreview _cameraPreview;
        private FrameLayout _layout;
        private Activity _activity;
        private MediaRecorder _mediaRecorder;
        private Camera _cameraInternal;
        /// <summary>
        /// True when no auto-focus request is in flight. TriggerAutoFocus clears it and OnAutoFocus
        /// sets it back, so repeated taps cannot stack requests.
        /// </summary>
        private bool _autoFocusFinishedTriggering;

        public int MaxDuration { get; private set; }

        public int MinDuration { get; private set; }

        /// <summary>
        /// Devices whose Build.Model appears here get the separate orientation tables in
        /// MediaCaptureUtils.
        /// </summary>
        private static readonly List<string> ProblemModel = new List<string>
        {
            "Nexus 5X"
        };

        public VideoCamera(Activity activity, FrameLayout layout)
        {
            _activity = activity;
            _layout = layout;

            // A missing extra falls back to the defaults in UnloadVideoIntent. The width read here
            // is only a preference: SetSupportedVideoResolutionSize later replaces both width and
            // height with a size the camera supports.
            MediaCaptureUtils.UnloadVideoIntent(_activity.Intent, out var tempMaxDuration, out var tempMinDuration, out _bitRate, out _frameRate,
                out _tempPath, out _resolutionWidth, out _resolutionHeight, out _audioSampleRate, out _audioChannel);

            MaxDuration = tempMaxDuration;
            MinDuration = tempMinDuration;
            _distance = 0;

            //init the mode
            _activeCameraMap = PopulateCameraIdMap();
            // Back is preferred. If the device has no back camera, GetCameraInstance falls back to
            // the first facing in the map.
            _currentMode = CameraFacing.Back;
            _autoFocusFinishedTriggering = true;
        }

        private Dictionary<CameraFacing, int> PopulateCameraIdMap()
        {
            var map = new Dictionary<CameraFacing, int>();

            var numberOfCameras = Camera.NumberOfCameras;
            for (int i = 0; i < numberOfCameras; i++)
            {
                var info = new Camera.CameraInfo();
                Camera.GetCameraInfo(i, info);
                // When two cameras share a facing, the higher index overwrites the earlier one.
                map[info.Facing] = i;
            }

            return map;
        }

        /// <summary>
        /// Starts the camera.
        /// </summary>
        public bool StartCamera()
        {
            ConsoleLogger.Info("VideoCamera: StartCamera()");

            // If a camera is already open, nothing changes and the method returns true.
            if (_cameraInternal == null)
            {
                ConsoleLogger.Info("VideoCamera: StartCamera() - no camera - init");
                _cameraInternal = GetCameraInstance();
                // False means no camera is available.
                if (_cameraInternal == null) return false;

                if (_cameraPreview != null)
                {
                    _layout.RemoveView(_cameraPreview);
                    _cameraPreview = null;
                }

                // The resolution must be settled before the preview exists, because UpdatePreview
                // reads it for the aspect ratio and for choosing the preview size.
                SetSupportedVideoResolutionSize(_cameraInternal, _resolutionWidth);

                _cameraPreview = new CameraPreview(_activity, this);
                // Index 0 puts the preview behind the layout's other children.
                _layout.AddView(_cameraPreview, 0);
                // This sizes the preview now. The holder is attached later, when SurfaceCreated
                // calls StartPreview(holder).
                _cameraPreview.UpdatePreview();
            }

            return true;
        }

        /// <summary>
        /// Stops the camera.
        /// </summary>
        public void StopCamera()
        {
            ConsoleLogger.Info("VideoCamera: StopCamera()");

            if (_cameraInternal != null)
            {
                ConsoleLogger.Info("VideoCamera: StopCamera() - exist - process");
                ReleaseCamera();

                _layout.RemoveView(_cameraPreview);
                _cameraPreview = null;
            }
        }

        /// <summary>
        /// Renews the camera.
        /// In order to open the camera when backfrom background or pause activity
        /// </summary>
        public bool RenewCamera()
        {
            ConsoleLogger.Info("VideoCamera: RenewCamera()");

            // This reuses the existing _cameraPreview, so it follows ReleaseCamera. StopCamera
            // clears the preview this code dereferences.
            if (_cameraInternal == null)
            {
                ConsoleLogger.Info("VideoCamera: RenewCamera() - exist - process");

                _cameraInternal = GetCameraInstance();
                if (_cameraInternal == null) return false;

                SetSupportedVideoResolutionSize(_cameraInternal, _resolutionWidth);

                _cameraPreview.UpdatePreview();
                // The holder is passed explicitly so the reopened camera draws into the preview
                // surface that already exists.
                StartPreview(_cameraPreview.Holder);
                _cameraPreview.RequestLayout();
            }

            return true;
        }

        /// <summary>
        /// Releases the camera
        /// To cease the camera when inactive
        /// </summary>
        public void ReleaseCamera()
        {
            ConsoleLogger.Info("VideoCamera: ReleaseCamera()");

            if (_cameraInternal != null)
            {
                ConsoleLogger.Info("VideoCamera: ReleaseCamera() - exist - process");

                // The preview is stopped before Release, while the handle is still valid.
                StopPreview();
                _cameraInternal.Release();
                _cameraInternal = null;
            }
        }

        /// <summary>
        /// With no holder this only restarts the preview on whatever display was attached before.
        /// SetOptimalPreviewSize depends on that. The camera must already be open.
        /// </summary>
        public void StartPreview(ISurfaceHolder holder = null)
        {
            if (holder != null)
            {
                _cameraInternal.SetPreviewDisplay(holder);
            }
            _cameraInternal.StartPreview();
        }

        public void StopPreview()
        {
            _cameraInternal.StopPreview();
        }

        /// <summary>
        /// Triggers the auto focus.
        /// </summary>
        public void TriggerAutoFocus()
        {
            var parameters = GetCurrentCamera();

            // Focus is requested only if the camera supports auto mode and no earlier request is
            // still pending.
            if (parameters.GetParameters().SupportedFocusModes.Contains(Camera.Parameters.FocusModeAuto) && _autoFocusFinishedTriggering)
            {
                _autoFocusFinishedTriggering = false;
                parameters.AutoFocus(this);
            }
        }

        /// <summary>
        /// The on auto focus.
        /// </summary>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="camera"></param>
        public void OnAutoFocus(bool success, Camera camera)
        {
            // Handled changing focus
            _autoFocusFinishedTriggering = true;
        }

        private Camera GetCameraInstance()
        {
            // Returns null when the device reports no cameras. Otherwise it opens the current
            // facing, or else the first mapped facing, and records that facing in _currentMode.
            if (_activeCameraMap.Count == 0) return null;
            if (_activeCameraMap.ContainsKey(_currentMode)) return Camera.Open(_activeCameraMap[_currentMode]);

            var firstCamera = _activeCameraMap.First();
            _currentMode = firstCamera.Key;
            return Camera.Open(firstCamera.Value);
        }

        public void SwitchCamera()
        {
            // This only flips the facing. It takes effect the next time GetCameraInstance opens a
            // camera, that is, after a release followed by StartCamera or RenewCamera.
            _currentMode = _currentMode == CameraFacing.Back ? CameraFacing.Front : CameraFacing.Back;
        }

        /// <summary>
        /// The Setcameraorientation and return the current degree for any reference
        /// </summary>
        /// <param name="currentDegree">The current degree.</param>
        /// <returns></returns>
        public int SetCameraOrientation(int currentDegree = -1)
        {
            var camera = GetCurrentCamera();
            var orientationValues = MediaCaptureUtils.GetScreenValues(_activity);
            // Example: Rotation0 on a 1080x1920 screen is Portrait mode, which maps to 90 degrees
            // for a model not in ProblemModel.
            var degree = MediaCaptureUtils.GetOrientationDegree(orientationValues.Rotation, orientationValues.ScreenWidth,
                orientationValues.ScreenHeight, _currentMode == CameraFacing.Front, ProblemModel);

            // Work is done only when the degree differs from the caller's last value. The default
            // of -1 never matches the 0/90/180/270 results, so the first call always applies it.
            // The return value is meant to be passed back on the next call.
            if (camera != null && degree != currentDegree)
            {
                ConsoleLogger.Info($"VideoCamera: SetCameraOrientation(): Old:{currentDegree} New:{degree}");

                // Any pending focus request is forgotten, so the next TriggerAutoFocus is not
                // blocked.
                _autoFocusFinishedTriggering = true;
                camera.SetDisplayOrientation(degree);
                // The view is resized because the screen axes may have swapped.
                _cameraPreview.UpdatePreview();
            }
            return degree;
        }

        public bool IsSwitchCameraAvailable()
        {
            // Counts distinct facings, not physical cameras.
            return _activeCameraMap.Count > 1;
        }

        public bool StartRecording()
        {
            // Calling this while a recorder exists does nothing and returns true.
            if (_mediaRecorder == null)
            {
                try
                {
                    var camera = GetCurrentCamera();
                    // Unlock hands the camera to MediaRecorder. The catch block locks it again so
                    // the app can keep using it after a failure.
                    camera.Unlock();

                    _mediaRecorder = CreateMediaRecorder(camera);
                    _mediaRecorder.Start();
                }
                catch (Exception e)
                {
                    ConsoleLogger.Error("Failed to start MediaRecorder.", e);
                    // The null checks cover a failure that happens before the recorder was created
                    // or assigned.
                    _mediaRecorder?.Release();
                    _mediaRecorder = null;
                    _cameraInternal?.Lock();
                    return false;
                }
            }
            return true;
        }

        public void StopRecording()
        {
            if (_mediaRecorder != null)
            {
                // With autoRenew false, a released camera raises an exception here instead of
                // being reopened while stopping.
                var camera = GetCurrentCamera(false);
                try
                {
                    // Stop throws when no valid data was recorded. The error is logged, and the
                    // cleanup in finally still runs.
                    _mediaRecorder.Stop();
                }
                catch (Exception e)
                {
                    ConsoleLogger.Error("Problems closing MediaRecorder.", e);
                }
                finally
                {
                    _mediaRecorder.Reset();
                    _mediaRecorder.Release();
                    _mediaRecorder = null;
                    // Lock takes the camera back from the recorder for preview use.
                    camera.Lock();
                }
            }
        }

        private MediaRecorder CreateMediaRecorder(Camera camera)
        {
            // MediaRecorder enforces a call order. Sources come before the output format, then
            // file, size, rates and encoders, and Prepare comes last. Moving these calls makes the
            // setters throw.
            var mediaRecorder = new MediaRecorder();

            mediaRecorder.SetCamera(camera);
            mediaRecorder.SetAudioSource(AudioSource.Mic);
            mediaRecorder.SetVideoSource(VideoSource.Camera);
            mediaRecorder.SetOutputFormat(OutputFormat.Mpeg4);
            mediaRecorder.SetOutputFile(_tempPath);
            mediaRecorder.SetVideoEncodingBitRate(_bitRate);
            mediaRecorder.SetVideoFrameRate(_frameRate);
            mediaRecorder.SetVideoSize(_resolutionWidth, _resolutionHeight);
            mediaRecorder.SetAudioEncodingBitRate(_audioSampleRate);
            mediaRecorder.SetAudioChannels(_audioChannel);
            mediaRecorder.SetAudioSamplingRate(_audioSampleRate);
            mediaRecorder.SetVideoEncoder(VideoEncoder.H264);
            mediaRecorder.SetAudioEncoder(AudioEncoder.Aac);

            var orientationValues = MediaCaptureUtils.GetScreenValues(_activity);
            // The recorder uses the output mapping, which differs from the display mapping in
            // SetCameraOrientation for the front camera.
            var degree = MediaCaptureUtils.GetOutputOrientationDegree(orientationValues.Rotation, orientationValues.ScreenWidth,
                orientationValues.ScreenHeight, _currentMode == CameraFacing.Front, ProblemModel);

            // The hint is stored in the MP4 for players to apply. The frames themselves are not
            // rotated.
            mediaRecorder.SetOrientationHint(degree);

            mediaRecorder.Prepare();
            return mediaRecorder;
        }

        /// <summary>
        /// The e.
        /// </summary>
        /// <param name="v">The v.</param>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public bool OnTouch(View v, MotionEvent e)
        {
            var camera = GetCurrentCamera();
            var parameters = camera.GetParameters();

            var action = e.Action;
            // A first-finger Down asks for focus. With two or more pointers, PointerDown sets the
            // spacing baseline and Move zooms. Returning true consumes every event.
            if (e.PointerCount > 1)
            {
                if (action == MotionEventActions.PointerDown)
                {
                    _distance = GetFingerSpacing(e);
                }
                else if (action == MotionEventActions.Move && parameters.IsZoomSupported)
                {
                    HandleZoom(camera, e, parameters);
                }
            }
            else if (e.Action == MotionEventActions.Down)
            {
                TriggerAutoFocus();
            }
            return true;
        }

        private void HandleZoom(Camera camera, MotionEvent e, Camera.Parameters p)
        {
            // The zoom changes by one step per move event, however far the fingers moved, and
            // stays between 0 and MaxZoom. Example: zoom 3, spacing from 200 to 210 pixels, gives
            // zoom 4.
            var maxZoom = p.MaxZoom;
            var zoom = p.Zoom;

            var newDist = GetFingerSpacing(e);

            if (newDist > _distance) //zoom in
            {
                if (zoom < maxZoom)
                    zoom++;
            }
            else if (newDist < _distance) //zoom out
            {
                if (zoom > 0)
                    zoom--;
            }
            // The baseline is replaced on every event, so each event is compared with the previous
            // one.
            _distance = newDist;
            p.Zoom = zoom;
            camera.SetParameters(p);
        }

        private float GetFingerSpacing(MotionEvent e)
        {
            var x = e.GetX(0) - e.GetX(1);
            var y = e.GetY(0) - e.GetY(1);
            // Straight-line distance between the first two pointers.
            return (float)Math.Sqrt(x * x + y * y);  //result in pixels  
        }

        /// <summary>
        /// The set supported video resolution size
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="preferredWidth">Width of the preferred.</param>
        private void SetSupportedVideoResolutionSize(Camera camera, int preferredWidth)
        {
            Size optimalSize = null;
            // Picks the supported size whose width is closest to the preferred width. The strict <
            // keeps the first size on a tie. Example: preferred 640 among 1920, 1280 and 640
            // selects 640 exactly. The height comes from the chosen size, not from the intent.
            var preferedWidthDespsQualityWidth = 1000000;
            // A null video size list means video uses the preview sizes.
            foreach (var tempSize in camera.GetParameters().SupportedVideoSizes ?? camera.GetParameters().SupportedPreviewSizes)
            {
                if (Math.Abs(tempSize.Width - preferredWidth) < preferedWidthDespsQualityWidth)
                {
                    preferedWidthDespsQualityWidth = Math.Abs(tempSize.Width - preferredWidth);
                    optimalSize = tempSize;
                }
            }
            
            // This overwrites the intent values. The recorder and the preview both use these
            // afterwards.
            _resolutionWidth = optimalSize.Width;
            _resolutionHeight = optimalSize.Height;
        }

        /// <summary>
        /// The calculate optimal camera size
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="sizes">The sizes.</param>
        /// <returns></returns>
        public static Size CalculateOptimalCameraSize(int width, int height, IList<Size> sizes)
        {
            const double ASPECT_TOLERANCE = 0.1;
            // The ratios are normalised to short side over long side, so orientation does not
            // matter.
            var targetRatio = width > height ? (double)height / width : (double)width / height;
            Size optimalSize = null;
            var minDiff = 0d;

            foreach (var size in sizes)
            {
                var ratio = size.Width > size.Height ? (double)size.Height / size.Width : (double)size.Width / size.Height;
                // Among sizes within 0.1 of the target ratio, the largest height wins. Example:
                // for a 640x480 target (0.75), 1280x720 (0.5625) is rejected and 1440x1080 (0.75)
                // is kept.
                if (Math.Abs(ratio - targetRatio) > ASPECT_TOLERANCE)
                {
                    continue;
                }

                if (size.Height > minDiff)
                {
                    optimalSize = size;
                    minDiff = size.Height;
                }
            }

            // If no size matches the ratio, the one with the height closest to the requested
            // height is used instead. An empty list returns null.
            if (optimalSize == null)
            {
                var minDiffDespiteRatio = double.MaxValue;
                foreach (var size in sizes)
                {
                    if (Math.Abs(size.Height - height) < minDiffDespiteRatio)
                    {
                        optimalSize = size;
                        minDiffDespiteRatio = Math.Abs(size.Height - height);
                    }
                }
            }
            return optimalSize;
        }

        public void SetOptimalPreviewSize()
        {
            var camera = GetCurrentCamera();
            var sizes = camera.GetParameters().SupportedPreviewSizes;

            // These are the recording resolution rather than the screen size, so the preview has
            // the same aspect as the video.
            var screenWidth = _resolutionWidth;
            var screenHeight = _resolutionHeight;

            var optimalSize = CalculateOptimalCameraSize(screenWidth, screenHeight, sizes);

            StopPreview();

            // Set Previewsize and RecordinHint for apk version 19 or newer for 4k capability (test on oneplus 3)
            // Attention should be set before startpreview() and after stoppreview().
            var parameters = camera.GetParameters();

            parameters.SetRecordingHint(true);
            parameters.SetPreviewSize(optimalSize.Width, optimalSize.Height);
            camera.SetParameters(parameters);

            // With no holder, the preview restarts on the surface that is already attached.
            StartPreview();
        }

        public System.Drawing.Size GetCurrentResolution()
        {
            return new System.Drawing.Size(_resolutionWidth, _resolutionHeight);
        }

        private Camera GetCurrentCamera(bool autoRenew = true)
        {
            // Should handle if cameara is already released - re-init
            try
            {
                if (_cameraInternal != null)
                {
                    // Reading the parameters raises RuntimeException if the platform released the
                    // camera underneath. That is how a stale handle is detected.
                    var parameters = _cameraInternal.GetParameters();
                    return _cameraInternal;
                }

                return null;
            }
            catch (Java.Lang.RuntimeException)
            {
                ConsoleLogger.Info($"VideoCamera: Current Camera is already released. Auto-renew:{autoRenew}");

                if (autoRenew)
                {
                    // The stale handle is released and a new one is opened through RenewCamera.
                    // The result can be null if reopening fails.
                    _cameraInternal.Release();
                    _cameraInternal = null;
                    RenewCamera();

                    return _cameraInternal;
                }

                throw;
            }
        }
    }
}
