/*
 * Records microphone audio to an MPEG-4/AAC file whose settings come from an Intent, and reports
 * recording errors and audio-focus loss through events. Record releases any earlier MediaRecorder,
 * builds a fresh one, configures and prepares it, requests audio focus, then starts it. Stop gives
 * up focus and stops the recorder, and Power samples the current input level for a meter. The
 * MediaRecorder and AudioManager fields are shared by all of these paths and by the error
 * callback, which releases both and sets the AudioManager field to null.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Runtime;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using Java.IO;
using CoreLibrary.MediaUpload;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class AndroidAudioRecorder : Java.Lang.Object, IAudioRecorder, MediaRecorder.IOnErrorListener, AudioManager.IOnAudioFocusChangeListener
    {
        public event EventHandler<EventArgs> HandleRecordingError;
        public event EventHandler<EventArgs> AudioFocusChanged;

        /// <summary>
        /// Power computes 20 × ln(MaxAmplitude / 2700) + 60 with these three constants, using the
        /// natural logarithm from Math.Log; an amplitude of 2700 gives exactly 60.
        /// </summary>
        private const float AmplitudeToDecibelConversionConst = 20.0f;
        private const double MaxAmplitudeReferenceValue = 2700.0;
        private const int OffsetToMakeDecibelValuePositive = 60;

        public int MaxDuration { get; private set; }
        public int MinDuration { get; private set; }

        private int _bitRate;
        private int _audioSampleRate;
        private string _tempPath;
        private int _audioChannels;

        private MediaRecorder _recorder;
        private AudioManager _audioManager;

        /// <summary>
        /// The duration limits, bit rate, output path, sample rate and channel count are all
        /// unpacked from the intent's extras, so every later recording uses them unchanged.
        /// </summary>
        public AndroidAudioRecorder(Intent intent)
        {
            int maxDuration;
            int minDuration;
            MediaCaptureUtils.UnloadAudioIntent(intent, out maxDuration, out minDuration, out _bitRate, out _tempPath, out _audioSampleRate, out _audioChannels);

            MaxDuration = maxDuration;
            MinDuration = minDuration;
            _audioManager = (AudioManager)MainApplication.AppContext.GetSystemService(Context.AudioService);
        }

        /// <summary>
        /// Requires _recorder to exist, which only Record guarantees. MediaRecorder expects source,
        /// format, encoder, settings and output file in this order before Prepare, and Reset first
        /// returns a reused instance to its idle state.
        /// </summary>
        public void PrepareRecording()
        {
            _recorder.Reset();
            _recorder.SetAudioSource(AudioSource.Mic);
            _recorder.SetOutputFormat(OutputFormat.Mpeg4);
            _recorder.SetAudioEncoder(AudioEncoder.Aac);
            _recorder.SetAudioSamplingRate(_audioSampleRate);
            _recorder.SetAudioEncodingBitRate(_bitRate);
            _recorder.SetAudioChannels(_audioChannels);
            _recorder.SetOnErrorListener(this);
            _recorder.SetOutputFile(_tempPath);
            _recorder.Prepare();
            RequestAudiofocus();
        }

        /// <summary>
        /// Start is outside the try block, so a failure while starting reaches the caller as the
        /// platform exception rather than as MediaCaptureException.
        /// </summary>
        public void Record()
        {
            //cleanup any existing recorder
            CleanupRecorder();
            try
            {
                _recorder = new MediaRecorder();
                PrepareRecording();
            }
            catch (Exception ex)
            {
                ConsoleLogger.Error("Failed to initialize audio recorder.", ex);
                CleanupRecorder();
                throw new MediaCaptureException("Failed to initialize audio recorder.");
            }

            _recorder.Start();
        }

        /// <summary>
        /// Safe to call when no recorder exists; the field is cleared in finally, so a failed
        /// release still leaves the next Record to build a new instance.
        /// </summary>
        private void CleanupRecorder()
        {
            if (_recorder == null)
            {
                return;
            }
            try
            {
                _recorder.Release();
                _recorder.Dispose();
            }
            catch (ObjectDisposedException)
            {
                // Already disposed - which is okay, we're disposing anyway
            }
            finally
            {
                _recorder = null;
            }
        }

        /// <summary>
        /// Focus is abandoned before stopping. On success the recorder is not released; it stays in
        /// _recorder until the next Record cleans it up. A failed stop (for example, stopping
        /// before any audio was captured) releases it and rethrows as MediaCaptureException.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_audioManager != null)
                {
                    _audioManager.AbandonAudioFocus(this);
                }
                if (_recorder != null)
                {
                    _recorder.Stop();
                }
            }
            catch (Exception ex)
            {
                ConsoleLogger.Error("Error stopping recording: " + ex.Message); 
                CleanupRecorder();
                throw new MediaCaptureException("Error stopping recording.");
            }
        }

        public float Power()
        {
            try
            {
                // Example: MaxAmplitude 270 gives 20 × ln(0.1) + 60 ≈ 13.9. A reading of 0 makes
                // the log negative infinity, which the clamp below turns into 0; a missing
                // recorder throws and is also reported as 0.
                float amp = AmplitudeToDecibelConversionConst * (float) Math.Log((_recorder.MaxAmplitude)/MaxAmplitudeReferenceValue) + OffsetToMakeDecibelValuePositive;
                return amp < 0 ? 0 : amp;
            }
            catch (Exception ex)
            {
                ConsoleLogger.Error("Failed to get audio power level. ", ex);
                return 0;
            }
        }

        /// <summary>
        /// The manager is fetched again here because OnError sets it to null. Every request passes
        /// this instance as the listener, so later focus changes are delivered to
        /// OnAudioFocusChange.
        /// </summary>
        private void RequestAudiofocus()
        {
            if (_audioManager == null)
            {
                _audioManager = (AudioManager)MainApplication.AppContext.GetSystemService(Context.AudioService);
            }

            // here we request interruption of playback (If there is any playback of media player)
            // while voice recording is being done. In some conditions it fails to interrupt
            // implementation is as per google developer recommendation
            // https://developer.android.com/guide/topics/media-apps/audio-focus#application-responsibilities
            _audioManager.RequestAudioFocus(this, Stream.Ring, AudioFocus.Loss);
            _audioManager.RequestAudioFocus(this, Stream.Ring, AudioFocus.LossTransient);
            _audioManager.RequestAudioFocus(this, Stream.Ring, AudioFocus.Gain);
            _audioManager.RequestAudioFocus(this, Stream.Ring, AudioFocus.GainTransient);

            // fix for i.e. we have WhatsApp video open which plays music also.
            _audioManager.RequestAudioFocus(this, Stream.VoiceCall, AudioFocus.Loss);
            _audioManager.RequestAudioFocus(this, Stream.VoiceCall, AudioFocus.LossTransient);
            _audioManager.RequestAudioFocus(this, Stream.VoiceCall, AudioFocus.Gain);
            _audioManager.RequestAudioFocus(this, Stream.VoiceCall, AudioFocus.GainTransient);
        }

        /// <summary>
        /// Only ServerDied and Unknown are logged, but every error releases the recorder passed in,
        /// drops the AudioManager and raises HandleRecordingError for the owner to react.
        /// </summary>
        public void OnError(MediaRecorder mr, [GeneratedEnum] MediaRecorderError what, int extra)
        {
            if (what == MediaRecorderError.ServerDied)
            {
                ConsoleLogger.Error("Server died error during recording: " + extra);
            }
            else if (what == MediaRecorderError.Unknown)
            {
                ConsoleLogger.Error("Unknown error during recording: " + extra);
            }
            mr.Release();
            mr.Dispose();
            mr = null;
            _audioManager.AbandonAudioFocus(this);
            _audioManager.Dispose();
            _audioManager = null;
            if (HandleRecordingError != null)
            {
                HandleRecordingError(this, new EventArgs());
            }
        }

        public void OnAudioFocusChange([GeneratedEnum] AudioFocus focusChange)
        {
            // Only permanent or transient loss is forwarded; gains and duckable loss are ignored.
            if (focusChange == AudioFocus.LossTransient || focusChange == AudioFocus.Loss)
            {
                if (AudioFocusChanged != null)
                {
                    AudioFocusChanged(this, new EventArgs());
                }
            }
        }
    }
}
