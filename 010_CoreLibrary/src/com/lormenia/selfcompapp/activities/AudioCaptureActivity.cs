/*
 * Connects an AudioRecordManager, built from the launching intent, to the screen. The record
 * button starts it while it has not started and stops it in any other state. Each audio update
 * feeds the level graph and the duration bar. A stop returns Ok with the recorded length, and a
 * recording error returns Canceled. An AudioCapturePresenter on the message system can force a
 * stop, and OnDestroy unregisters it and disposes the manager.
 */
using Android.App;
using Android.Content;
using Android.OS;
using com.lormenia.selfcompapp.mediaupload;
using com.lormenia.selfcompapp.ui;
using CoreLibrary.App.Presenters;

namespace com.lormenia.selfcompapp.activities
{
    /// <summary>
    /// Records an audio answer with the settings in the intent extras. The first tap starts, the
    /// second stops; the recorded length in seconds goes back in the "Length" extra.
    /// </summary>
    [Activity(Label = "com.lormenia.selfcompapp.activities.AudioCaptureActivity")]
    public class AudioCaptureActivity : Activity
    {
        private AudioCapturePresenter _presenter;
        private AudioRecordManager _audioRecordManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_audio_capture);

            _audioRecordManager = new AudioRecordManager(Intent);
            // Both result handlers go through RunOnUiThread before they set the result and finish.
            _audioRecordManager.RecordingStopped += (sender, e) => RunOnUiThread(() =>
            {
                var data = new Intent();
                // The length is read from the manager when the stop event runs, so it is the final
                // length, not the last value the duration bar showed.
                data.PutExtra("Length", _audioRecordManager.RecordingLength);
                SetResult(Result.Ok, data);
                Finish();
            });
            _audioRecordManager.HandleRecordingError += (sender, e) => RunOnUiThread(() =>
            {
                // A failed recording returns no "Length" extra.
                SetResult(Result.Canceled);
                Finish();
            });

            // The level graph and the duration bar follow the recording as the timer ticks.
            var graph = FindViewById<AudioAmplitudeGraphView>(Resource.Id.audio_capture_graph);
            var durationBar = FindViewById<DurationProgressBar>(Resource.Id.audio_capture_duration);
            durationBar.Init(_audioRecordManager.MaxDuration, _audioRecordManager.MinDuration);
            _audioRecordManager.OnAudioUpdated += (sender, length) =>
            {
                graph.UpdateAmpList(_audioRecordManager.Power());
                durationBar.SetProgress(length);
            };

            _presenter = new AudioCapturePresenter();
            _presenter.MandatoryAudioStopRequired += (sender, e) => RunOnUiThread(_audioRecordManager.StopRecord);
            _presenter.RegisterMessageSystem();

            FindViewById<TintImageButton>(Resource.Id.audio_capture_btn_record).Click += (sender, e) =>
            {
                // Only NotStarted starts a recording, so a tap after a stop calls StopRecord again
                // instead of starting a second take.
                if (_audioRecordManager.CurrentAudioState == AudioRecordManager.AudioState.NotStarted)
                {
                    _audioRecordManager.StartRecord();
                }
                else
                {
                    _audioRecordManager.StopRecord();
                }
            };
        }

        protected override void OnDestroy()
        {
            // Unregistering first keeps a late forced-stop message from reaching a manager that
            // has already been disposed.
            _presenter.UnregisterMessageSystem();
            _audioRecordManager.Dispose();
            base.OnDestroy();
        }
    }
}
