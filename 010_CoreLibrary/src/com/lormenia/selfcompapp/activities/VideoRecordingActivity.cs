/*
 * Runs one video recording with a VideoCamera on the preview frame and an IntervalTimer. A tap
 * starts the camera recording and, only if it started, runs the timer up to the camera's maximum
 * duration. Each tick stores the length and moves the duration bar. The timer's completion
 * callback or the presenter's forced stop calls StopRecording, which stops the camera, returns Ok
 * with the last ticked length and finishes. The camera runs only between OnResume and OnPause, and
 * OnDestroy releases it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using com.lormenia.selfcompapp.mediaupload;
using com.lormenia.selfcompapp.ui;
using CoreLibrary.App.Presenters;
using CoreLibrary.Utils;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// Records a video answer with the settings in the intent extras. The first tap starts, the
    /// second stops, and so does reaching the maximum duration; the length in seconds goes back
    /// in the "Length" extra.
    /// </summary>
    [Activity(Label = "com.lormenia.selfcompapp.activities.VideoRecordingActivity")]
    public class VideoRecordingActivity : Activity
    {
        private VideoCapturePresenter _presenter;
        private VideoCamera _videoCamera;
        private MediaOrientationListener _orientationListener;
        private IntervalTimer _recordingTimer;
        /// <summary>
        /// Written by each timer tick and read by StopRecording; if the timer reported 12, "Length"
        /// is 12.
        /// </summary>
        private int _recordingLength;
        /// <summary>
        /// Guards StopRecording, which the timer completion and the presenter message can both
        /// reach.
        /// </summary>
        private bool _isRecording;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_video_recording);

            _videoCamera = new VideoCamera(this, FindViewById<FrameLayout>(Resource.Id.video_recording_preview));
            _orientationListener = new MediaOrientationListener(this, _videoCamera);
            var durationBar = FindViewById<DurationProgressBar>(Resource.Id.video_recording_duration);
            durationBar.Init(_videoCamera.MaxDuration, _videoCamera.MinDuration);
            _recordingTimer = new IntervalTimer(length =>
            {
                _recordingLength = length;
                durationBar.SetProgress(length);
            }, () => RunOnUiThread(StopRecording));

            _presenter = new VideoCapturePresenter();
            _presenter.MandatoryVideoStopRequired += (sender, e) => RunOnUiThread(StopRecording);
            _presenter.RegisterMessageSystem();

            FindViewById<TintImageButton>(Resource.Id.video_recording_btn_record).Click += (sender, e) =>
            {
                if (!_isRecording)
                {
                    // If StartRecording returns false, the timer stays off and the next tap tries
                    // to start again.
                    _isRecording = _videoCamera.StartRecording();
                    if (_isRecording)
                    {
                        // Giving the timer the camera's maximum duration is what stops a recording
                        // at its limit.
                        _recordingTimer.Start(_videoCamera.MaxDuration);
                    }
                }
                else
                {
                    _recordingTimer.Stop();
                }
            };
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The camera is stopped in OnPause and started again here, so it is held only while
            // the screen is in front.
            _videoCamera.StartCamera();
            // The preview turns with the device while the screen is shown.
            _orientationListener.Enable();
        }

        protected override void OnPause()
        {
            _orientationListener.Disable();
            _videoCamera.StopCamera();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            _presenter.UnregisterMessageSystem();
            // The timer is disposed before the camera is released.
            _recordingTimer.Dispose();
            _videoCamera.ReleaseCamera();
            base.OnDestroy();
        }

        private void StopRecording()
        {
            // If a forced stop arrives after the timer has already stopped the recording, this
            // returns early, so the result is not set a second time and Finish is not called
            // again.
            if (!_isRecording)
            {
                return;
            }

            _isRecording = false;
            _videoCamera.StopRecording();
            var data = new Intent();
            data.PutExtra("Length", _recordingLength);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
