/*
 * Runs one audio recording at a time by pairing an AndroidAudioRecorder with an IntervalTimer, and
 * tracks it through the NotStarted, InProgress and Finished states. StartRecord starts the
 * recorder and the timer together. The timer then reports elapsed length through OnAudioUpdated.
 * When the timer ends, it stops the recorder and raises RecordingStopped. Recorder errors and
 * audio focus changes are handled here first, by stopping the timer or the recording, and are then
 * raised again to this class's own subscribers. Reset clears the state and length.
 */
using System;
using Android.Content;
using CoreLibrary.App.Logging;
using CoreLibrary.Utils;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class AudioRecordManager : IDisposable
    {
        public enum AudioState
        {
            NotStarted,
            InProgress,
            Finished
        }

        /// <summary>
        /// Both duration limits are read from the recorder on each access, so they throw once
        /// Dispose has set _recorder to null.
        /// </summary>
        public int MaxDuration => _recorder.MaxDuration;

        public int MinDuration => _recorder.MinDuration;

        public AudioState CurrentAudioState { get; private set; }

        /// <summary>
        /// Holds the last elapsed length the timer reported; Reset sets it back to 0.
        /// </summary>
        public int RecordingLength { get; private set; }

        private AndroidAudioRecorder _recorder;

        private IntervalTimer _audioCaptureTimer;

        /// <summary>
        /// Passed as the second argument to IntervalTimer.Start and paces the update callbacks.
        /// </summary>
        private const float AudioGraphUpdateRate = 500.0f;

        public event EventHandler<EventArgs> HandleRecordingError;

        public event EventHandler<EventArgs> AudioFocusChanged;

        public event EventHandler<int> OnAudioUpdated;

        public event EventHandler RecordingStopped;

        public AudioRecordManager(Intent intent)
        {
            _recorder = new AndroidAudioRecorder(intent);
            _recorder.HandleRecordingError += OnHandleRecordingError;
            _recorder.AudioFocusChanged += OnAudioFocusChanged;
            // The timer is built once here and reused by every StartRecord; its two callbacks
            // update the length and end the recording.
            _audioCaptureTimer = new IntervalTimer(OnIntervalTimerAudioUpdated, OnIntervalTimerRecordingStopped);
            CurrentAudioState = AudioState.NotStarted;
        }

        /// <summary>
        /// Only a recording still in progress is stopped and reset; a Finished recording keeps its
        /// state and length until Reset is called.
        /// </summary>
        public void HandleRecordingCleanupIfRequired()
        {
            if (CurrentAudioState == AudioState.InProgress)
            {
                StopRecord();
                Reset();
            }
        }

        /// <summary>
        /// Called from the timer's stop callback; the state check skips the recorder stop when no
        /// recording is running.
        /// </summary>
        private void StopAudioRecorder()
        {
            if (CurrentAudioState == AudioState.InProgress)
            {
                _recorder.Stop();
            }
        }

        public void StartRecord()
        {
            // Any recording still running is cleared first, so a restart begins from NotStarted
            // with length 0.
            HandleRecordingCleanupIfRequired();
            _recorder.Record();
            _audioCaptureTimer.Start(MaxDuration, AudioGraphUpdateRate);
            // The state becomes InProgress only after Record and the timer start return, so if
            // either throws the state stays as it was.
            CurrentAudioState = AudioState.InProgress;
        }

        /// <summary>
        /// Stops the timer and marks the recording Finished without calling the recorder itself; in
        /// any other state the call does nothing.
        /// </summary>
        public void StopRecord()
        {
            if (CurrentAudioState == AudioState.InProgress)
            {
                _audioCaptureTimer.Stop(false);
                CurrentAudioState = AudioState.Finished;
            }
        }

        public float Power()
        {
            return _recorder.Power();
        }

        public void Reset()
        {
            CurrentAudioState = AudioState.NotStarted;
            RecordingLength = 0;
        }

        private void OnIntervalTimerRecordingStopped()
        {
            StopAudioRecorder();
            CurrentAudioState = AudioState.Finished;
            // Subscribers receive null as the event arguments.
            RecordingStopped?.Invoke(this, null);
        }

        private void OnIntervalTimerAudioUpdated(int length)
        {
            RecordingLength = length;
            OnAudioUpdated?.Invoke(this, length);
        }

        private void OnHandleRecordingError(object sender, EventArgs e)
        {
            // The timer is stopped with true here, where StopRecord passes false; the state is
            // left unchanged and the error is forwarded with the recorder as sender.
            _audioCaptureTimer.Stop(true);
            HandleRecordingError?.Invoke(sender, e);
        }

        private void OnAudioFocusChanged(object sender, EventArgs e)
        {
            // A stop is only needed while recording; if stopping throws, the exception is logged
            // and the focus event is still forwarded.
            if (CurrentAudioState == AudioState.InProgress)
            {
                try
                {
                    StopRecord();
                }
                catch (Exception ex)
                {
                    ConsoleLogger.Error("Android audio focus changed stop record failed", ex);
                }
            }
            AudioFocusChanged?.Invoke(sender, e);
        }

        public void Dispose()
        {
            // Each field is set to null after disposal, so a second Dispose call skips it.
            if (_recorder != null)
            {
                _recorder.Dispose();
                _recorder = null;
            }
            if (_audioCaptureTimer != null)
            {
                _audioCaptureTimer.Dispose();
                _audioCaptureTimer = null;
            }
        }
    }
}
