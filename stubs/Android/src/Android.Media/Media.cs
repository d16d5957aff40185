// Stands in for the Android SDK: Android.Media.
// The recorder writes the recording the host was given (AndroidHost.MicrophoneAudioFile, or
// AndroidHost.CameraVideoFile when it records video) to its output file.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
    public enum AudioSource
    {
        Default = 0, Mic = 1, VoiceUplink = 2, VoiceDownlink = 3, VoiceCall = 4, Camcorder = 5, VoiceRecognition = 6,
        VoiceCommunication = 7,
    }

    public enum VideoSource
    {
        Default = 0,
        Camera = 1,
        Surface = 2,
    }

    public enum OutputFormat
    {
        Default = 0, ThreeGpp = 1, Mpeg4 = 2, AmrNb = 3, AmrWb = 4, AacAdts = 6, Webm = 9,
    }

    public enum AudioEncoder
    {
        Default = 0, AmrNb = 1, AmrWb = 2, Aac = 3, HeAac = 4, AacEld = 5, Vorbis = 6, Opus = 7,
    }

    public enum VideoEncoder
    {
        Default = 0, H263 = 1, H264 = 2, Mpeg4Sp = 3, Vp8 = 4, Hevc = 5,
    }

    public enum MediaRecorderError
    {
        Unknown = 1,
        ServerDied = 100,
    }

    public enum Stream
    {
        VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5,
    }

    public enum AudioFocus
    {
        None = 0, Gain = 1, GainTransient = 2, GainTransientMayDuck = 3, GainTransientExclusive = 4, Loss = -1,
        LossTransient = -2, LossTransientCanDuck = -3,
    }

    public enum AudioFocusRequest
    {
        Failed = 0,
        Granted = 1,
        Delayed = 2,
    }

    public enum ChannelIn
    {
        Default = 1,
        Mono = 16,
        Stereo = 12,
    }

    public enum Encoding
    {
        Default = 1,
        Pcm16bit = 2,
        Pcm8bit = 3,
        PcmFloat = 4,
    }

    public enum Orientation
    {
        Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6,
        Transverse = 7, Rotate270 = 8,
    }

    public class MediaRecorder : Java.Lang.Object
    {
        private string _output;
        private bool _video;
        private bool _recording;
        private IOnErrorListener _errorListener;

        /// <summary>
        /// Always 0; Android gives the largest amplitude sampled since the last call.
        /// </summary>
        public int MaxAmplitude => 0;

        public void SetAudioSource(AudioSource audioSource)
        {
        }

        public void SetVideoSource(VideoSource videoSource) => _video = true;

        public void SetOutputFormat(OutputFormat outputFormat)
        {
        }

        public void SetAudioEncoder(AudioEncoder audioEncoder)
        {
        }

        public void SetVideoEncoder(VideoEncoder videoEncoder)
        {
        }

        public void SetAudioSamplingRate(int samplingRate)
        {
        }

        public void SetAudioEncodingBitRate(int bitRate)
        {
        }

        public void SetAudioChannels(int numChannels)
        {
        }

        public void SetVideoSize(int width, int height)
        {
        }

        public void SetVideoFrameRate(int rate)
        {
        }

        public void SetVideoEncodingBitRate(int bitRate)
        {
        }

        public void SetOrientationHint(int degrees)
        {
        }

        public void SetCamera(Android.Hardware.Camera c)
        {
        }

        public void SetOutputFile(string path) => _output = path;

        public void SetOnErrorListener(IOnErrorListener listener) => _errorListener = listener;

        public void Prepare()
        {
            if (_output == null)
            {
                throw new Java.Lang.IllegalStateException("No output file set");
            }
        }

        /// <summary>
        /// Does not check that Prepare ran; Android throws IllegalStateException when it did not.
        /// </summary>
        public void Start()
        {
            var source = _video ? AndroidHost.CameraVideoFile : AndroidHost.MicrophoneAudioFile;
            if (source == null || !File.Exists(source))
            {
                throw new Java.Lang.IllegalStateException(_video ? "The host has no camera recording" : "The host has no microphone recording");
            }

            _recording = true;
        }

        /// <summary>Ends the recording: the output file now holds the host's recording.</summary>
        public void Stop()
        {
            if (!_recording)
            {
                throw new Java.Lang.RuntimeException("stop failed.");
            }

            _recording = false;
            var source = _video ? AndroidHost.CameraVideoFile : AndroidHost.MicrophoneAudioFile;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_output)));
            File.Copy(source, _output, true);
        }

        public void Reset()
        {
            _recording = false;
            _output = null;
            _video = false;
        }

        /// <summary>
        /// The recorder stays usable after this; on Android a released recorder cannot be used
        /// again.
        /// </summary>
        public void Release() => Reset();

        public interface IOnErrorListener : IJavaObject
        {
            void OnError(MediaRecorder mr, [GeneratedEnum] MediaRecorderError what, int extra);
        }
    }

    public class AudioManager : Java.Lang.Object
    {
        private readonly List<IOnAudioFocusChangeListener> _holders = new List<IOnAudioFocusChangeListener>();

        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener listener, Stream streamType, AudioFocus durationHint)
        {
            foreach (var holder in _holders.ToArray())
            {
                if (holder != listener)
                {
                    // A GainTransientMayDuck request still sends LossTransient here; Android sends
                    // LossTransientCanDuck.
                    holder.OnAudioFocusChange(durationHint == AudioFocus.Gain ? AudioFocus.Loss : AudioFocus.LossTransient);
                }
            }

            _holders.Remove(listener);
            _holders.Add(listener);
            return AudioFocusRequest.Granted;
        }

        public AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener listener)
        {
            // Earlier holders get no Gain back here; Android returns focus to the previous holder.
            _holders.Remove(listener);
            return AudioFocusRequest.Granted;
        }

        public interface IOnAudioFocusChangeListener : IJavaObject
        {
            void OnAudioFocusChange([GeneratedEnum] AudioFocus focusChange);
        }
    }

    public class AudioRecord : Java.Lang.Object
    {
        private static readonly int[] Rates = { 8000, 11025, 16000, 22050, 44100, 48000 };

        /// <summary>The buffer size the device needs for a sampling rate, or a negative error for rates it does not take.</summary>
        public static int GetMinBufferSize(int sampleRateInHz, ChannelIn channelConfig, Encoding audioFormat) => Array.IndexOf(Rates, sampleRateInHz) >= 0 ? sampleRateInHz / 10 : -2;
    }

    /// <summary>Reads and writes the EXIF tags of a JPEG file, kept beside it as the host has no EXIF codec.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public const string TagFNumber = "FNumber";
        public const string TagDatetime = "DateTime";
        public const string TagExposureTime = "ExposureTime";
        public const string TagFlash = "Flash";
        public const string TagGpsAltitude = "GPSAltitude";
        public const string TagGpsAltitudeRef = "GPSAltitudeRef";
        public const string TagGpsDatestamp = "GPSDateStamp";
        public const string TagGpsLatitude = "GPSLatitude";
        public const string TagGpsLatitudeRef = "GPSLatitudeRef";
        public const string TagGpsLongitude = "GPSLongitude";
        public const string TagGpsLongitudeRef = "GPSLongitudeRef";
        public const string TagGpsProcessingMethod = "GPSProcessingMethod";
        public const string TagGpsTimestamp = "GPSTimeStamp";
        public const string TagIsoSpeedRatings = "ISOSpeedRatings";
        public const string TagMake = "Make";
        public const string TagModel = "Model";
        public const string TagWhiteBalance = "WhiteBalance";
        public const string TagImageWidth = "ImageWidth";
        public const string TagImageLength = "ImageLength";

        private readonly string _path;
        private readonly Dictionary<string, string> _tags = new Dictionary<string, string>();

        public ExifInterface(string filename)
        {
            _path = filename;
            if (File.Exists(TagFile))
            {
                foreach (var line in File.ReadAllLines(TagFile))
                {
                    var separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        _tags[line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }
            }
        }

        private string TagFile => _path + ".exif";

        public string GetAttribute(string tag) => _tags.TryGetValue(tag, out var value) ? value : null;

        public int GetAttributeInt(string tag, int defaultValue) => int.TryParse(GetAttribute(tag), out var value) ? value : defaultValue;

        public void SetAttribute(string tag, string value) => _tags[tag] = value;

        public void SaveAttributes()
        {
            var lines = new List<string>();
            foreach (var tag in _tags)
            {
                lines.Add(tag.Key + "=" + tag.Value);
            }

            File.WriteAllLines(TagFile, lines);
        }
    }
}
