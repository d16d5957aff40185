using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using CoreLibrary.App;
using System.Collections.Generic;
using System.Linq;
using Math = System.Math;
using ScreenOrientation = Android.Content.PM.ScreenOrientation;

namespace com.lormenia.selfcompapp.mediaupload
{
    /// <summary>
    /// Static helpers shared by the capture screens: orientation lookups for preview and recorded
    /// output, packing and unpacking capture settings as Intent extras, and audio sample rate
    /// probing.
    /// </summary>
    public static class MediaCaptureUtils
    {
        /// <summary>
        /// These keys are written by the Create*Bundle methods and read back by the Unload*Intent
        /// methods, so a renamed key makes the reader fall back to its default without any error.
        /// </summary>
        private const string BundleMaxDuration = "MaxDuration";
        private const string BundleMinduration = "MinDuration";
        private const string BundleBitrate = "Bitrate";
        private const string BundleFramerate = "Framerate";
        private const string BundleTempFile = "TempFile";
        private const string BundleCaptureQualityWidth = "QualityWidth";
        private const string BundleCaptureQualityHeight = "QualityHeight";
        private const string BundleAudioSampleRate = "AudioSampleRate";
        private const string BundleAudioChannels = "AudioChannels";

        #region Video Capture

        /// <summary>
        /// The orientation mode
        /// 1. The Portrait or Landscape is specific for Nexus 5X
        /// 2. The Nexus5x mode is specific for its problem model
        /// </summary>
        public enum OrientationMode
        {
            Landscape,
            Portrait,
            Nexus5X
        }

        /// <summary>
        /// Fallback sample rates tried in list order once the preferred rate is rejected, so the
        /// first rate the device accepts wins, not the highest one.
        /// </summary>
        private static readonly List<int> AudioSamplingRateSupport = new List<int>()
        {
            32000,
            44100,
            16000,
            11025,
            8000
        };

        /// <summary>
        /// The values
        /// </summary>
        public class OrientationValues
        {
            public SurfaceOrientation Rotation { get; set; }

            public int ScreenWidth { get; set; }

            public int ScreenHeight { get; set; }
        }

        /// <summary>
        /// The orientation values
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="screenWidth">Width of the screen.</param>
        /// <param name="screenHeight">Height of the screen.</param>
        /// <param name="isFront">if set to <c>true</c> [is front].</param>
        /// <returns></returns>
        public static int GetOrientationDegree(SurfaceOrientation rotation, int screenWidth, int screenHeight, bool isFront, List<string> problemModel)
        {
            // Determine the orientation mode first
            var mode = GetOrientationMode(rotation, screenWidth, screenHeight);

            // Preprocess normal orientation
            if (!problemModel.Contains(Build.Model))
            {
                // Only the table is chosen by mode here; the front camera is not mirrored on this
                // path, unlike the output degree.
                if (mode == OrientationMode.Landscape)
                {
                    return _orientationLandscapeMap[rotation];
                }
                else
                {
                    return _orientationPortraitMap[rotation];
                }
            }

            // Preprocess problem model Nexus5X in v3.0.0
            return _orientationNexus5XMap[GetFrontOrientation(rotation, isFront)];
        }

        /// <summary>
        /// The outer orientation values
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="screenWidth">Width of the screen.</param>
        /// <param name="screenHeight">Height of the screen.</param>
        /// <param name="isFront">if set to <c>true</c> [is front].</param>
        /// <param name="problemModel">The problem model.</param>
        /// <returns></returns>
        public static int GetOutputOrientationDegree(SurfaceOrientation rotation, int screenWidth, int screenHeight, bool isFront, List<string> problemModel)
        {
            // Determine the orientation mode first
            var mode = GetOrientationMode(rotation, screenWidth, screenHeight);

            // Landscape
            if (!problemModel.Contains(Build.Model))
            {
                if (mode == OrientationMode.Landscape)
                {
                    // Example: a landscape-natural device held at Rotation90 with the front camera
                    // looks up Rotation270 and gets 90 instead of 270.
                    if (rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270)
                    {
                        return _orientationLandscapeMap[GetFrontOrientation(rotation, isFront)];
                    }

                    return _orientationLandscapeMap[rotation];
                }
                else
                {
                    // Example: a portrait-natural device at Rotation0 with the front camera looks
                    // up Rotation180 and gets 270 instead of 90.
                    if (rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180)
                    {
                        return _orientationPortraitMap[GetFrontOrientation(rotation, isFront)];
                    }

                    return _orientationPortraitMap[rotation];
                }
            }

            // Handle Nexus 5x
            if (rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180)
            {
                return _orientationNexus5XMap[rotation];
            }

            return _orientationNexus5XMap[GetFrontOrientation(rotation, isFront)];
        }

        /// <summary>
        /// Degrees per display rotation for devices whose natural orientation is portrait; each
        /// step of the display rotation takes 90 off the result, modulo 360.
        /// </summary>
        private static readonly Dictionary<SurfaceOrientation, int> _orientationPortraitMap =
            new Dictionary<SurfaceOrientation, int>
            {
                {SurfaceOrientation.Rotation0, 90},
                {SurfaceOrientation.Rotation90, 0},
                {SurfaceOrientation.Rotation180, 270},
                {SurfaceOrientation.Rotation270, 180}
            };

        /// <summary>
        /// Degrees per display rotation for devices whose natural orientation is landscape.
        /// </summary>
        private static readonly Dictionary<SurfaceOrientation, int> _orientationLandscapeMap =
            new Dictionary<SurfaceOrientation, int>
            {
                {SurfaceOrientation.Rotation0, 0},
                {SurfaceOrientation.Rotation90, 270},
                {SurfaceOrientation.Rotation180, 180},
                {SurfaceOrientation.Rotation270, 90}
            };

        /// <summary>
        /// The orientation map
        /// </summary>
        private static readonly Dictionary<SurfaceOrientation, int> _orientationNexus5XMap =
            new Dictionary<SurfaceOrientation, int>
            {
                {SurfaceOrientation.Rotation0, 270},
                {SurfaceOrientation.Rotation90, 180},
                {SurfaceOrientation.Rotation180, 90},
                {SurfaceOrientation.Rotation270, 0}
            };

        /// <summary>
        /// The lock screen orientation portrait
        /// </summary>
        private static readonly Dictionary<SurfaceOrientation, ScreenOrientation> _lockOrientationPortrait = 

            new Dictionary<SurfaceOrientation, ScreenOrientation>
            {
                {SurfaceOrientation.Rotation0, ScreenOrientation.Portrait},
                {SurfaceOrientation.Rotation90, ScreenOrientation.Landscape},
                {SurfaceOrientation.Rotation180, ScreenOrientation.ReversePortrait},
                {SurfaceOrientation.Rotation270, ScreenOrientation.ReverseLandscape}
            };

        /// <summary>
        /// The lock screen orientation landscape
        /// </summary>
        private static readonly Dictionary<SurfaceOrientation, ScreenOrientation> _lockOrientationLandscape =

            new Dictionary<SurfaceOrientation, ScreenOrientation>
            {
                {SurfaceOrientation.Rotation0, ScreenOrientation.Landscape},
                {SurfaceOrientation.Rotation90, ScreenOrientation.ReversePortrait},
                {SurfaceOrientation.Rotation180, ScreenOrientation.ReverseLandscape},
                {SurfaceOrientation.Rotation270, ScreenOrientation.Portrait}
            };

        /// <summary>
        /// Gets the lock screen orientation.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        public static ScreenOrientation GetLockScreenOrientation(SurfaceOrientation rotation, OrientationMode mode)
        {
            if (mode == OrientationMode.Landscape)
            {
                return _lockOrientationLandscape[rotation];
            }

            return _lockOrientationPortrait[rotation];
        }

        /// <summary>
        /// The get orientation mode
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="screenWidth">Width of the screen.</param>
        /// <param name="screenHeight">Height of the screen.</param>
        /// <returns></returns>
        public static OrientationMode GetOrientationMode(SurfaceOrientation rotation, int screenWidth, int screenHeight)
        {
            // The natural orientation is inferred from the current size: if rotations 0/180 are
            // taller than wide, or 90/270 are wider than tall, the device is portrait-natural. A
            // square screen always counts as landscape.
            if ((rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180) && 
                (screenHeight > screenWidth) ||
                (rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270) && 
                (screenWidth > screenHeight))
            {
                return OrientationMode.Portrait;
            }

            return OrientationMode.Landscape;
        }

        /// <summary>
        /// Rotates 180 degrees for the front camera. Unknown values map to Rotation0 so that the
        /// dictionary lookups never miss.
        /// </summary>
        private static SurfaceOrientation GetFrontOrientation(SurfaceOrientation rotation, bool isFront)
        {
            if (isFront)
            {
                switch (rotation)
                {
                    case SurfaceOrientation.Rotation0:
                        return SurfaceOrientation.Rotation180;
                    case SurfaceOrientation.Rotation90:
                        return SurfaceOrientation.Rotation270;
                    case SurfaceOrientation.Rotation180:
                        return SurfaceOrientation.Rotation0;
                    case SurfaceOrientation.Rotation270:
                        return SurfaceOrientation.Rotation90;
                    default:
                        return SurfaceOrientation.Rotation0;
                }
            }

            return rotation;
        }

        /// <summary>
        /// The get screen values
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <returns></returns>
        public static OrientationValues GetScreenValues(Activity activity)
        {
            // This local is not used; the returned Rotation is read again from the display.
            var rotation = activity.WindowManager.DefaultDisplay.Rotation;
            var metrics = new DisplayMetrics();

            // GetMetrics reports the usable display size in the current rotation, so width and
            // height swap when the device turns.
            activity.WindowManager.DefaultDisplay.GetMetrics(metrics);
            var realScreenWidth = (int)metrics.WidthPixels;
            var realScreenHeight = (int)metrics.HeightPixels;

            return new OrientationValues()
            {
                Rotation = activity.WindowManager.DefaultDisplay.Rotation,
                ScreenWidth = realScreenWidth,
                ScreenHeight = realScreenHeight
            };
        }

        /// <summary>
        /// The create video bundle
        /// </summary>
        /// <param name="maxDuration">The maximum duration.</param>
        /// <param name="minDuration">The minimum duration.</param>
        /// <param name="bitrate">The bitrate.</param>
        /// <param name="frameRate">The frame rate.</param>
        /// <param name="tempFile">The temporary file.</param>
        /// <param name="qualityWidth">Width of the quality.</param>
        /// <param name="qualityHeight">Height of the quality.</param>
        /// <param name="audioSample">The audio sample.</param>
        /// <param name="audioChannels">The audio channels.</param>
        /// <returns></returns>
        public static Bundle CreateVideoBundle(int maxDuration, int minDuration, int bitrate, int frameRate, string tempFile, int qualityWidth, int qualityHeight, int audioSample, int audioChannels)
        {
            var args = new Bundle();
            args.PutInt(BundleMaxDuration, maxDuration);
            args.PutInt(BundleMinduration, minDuration);
            args.PutInt(BundleBitrate, bitrate);
            args.PutInt(BundleFramerate, frameRate);
            args.PutString(BundleTempFile, tempFile);
            args.PutInt(BundleCaptureQualityWidth, qualityWidth);
            args.PutInt(BundleCaptureQualityHeight, qualityHeight);
            args.PutInt(BundleAudioSampleRate, audioSample);
            args.PutInt(BundleAudioChannels, audioChannels);

            return args;
        }

        /// <summary>
        /// The create audio bundle
        /// </summary>
        /// <param name="maxDuration">The maximum duration.</param>
        /// <param name="minDuration">The minimum duration.</param>
        /// <param name="bitrate">The bitrate.</param>
        /// <param name="tempFile">The temporary file.</param>
        /// <param name="audioSample">The audio sample.</param>
        /// <param name="audioChannels">The audio channels.</param>
        /// <returns></returns>
        public static Bundle CreateAudioBundle(int maxDuration, int minDuration, int bitrate, string tempFile, int audioSample, int audioChannels)
        {
            var args = new Bundle();
            args.PutInt(BundleMaxDuration, maxDuration);
            args.PutInt(BundleMinduration, minDuration);
            args.PutInt(BundleBitrate, bitrate);
            args.PutString(BundleTempFile, tempFile);
            args.PutInt(BundleAudioSampleRate, audioSample);
            args.PutInt(BundleAudioChannels, audioChannels);

            return args;
        }

        /// <summary>
        /// The unload video intent
        /// </summary>
        /// <param name="intent">The intent.</param>
        /// <param name="maxDuration">The maximum duration.</param>
        /// <param name="minDuration">The minimum duration.</param>
        /// <param name="bitrate">The bitrate.</param>
        /// <param name="frameRate">The frame rate.</param>
        /// <param name="tempFile">The temporary file.</param>
        /// <param name="qualityWidth">Width of the quality.</param>
        /// <param name="qualityHeight">Height of the quality.</param>
        /// <param name="audioSample">The audio sample.</param>
        /// <param name="audioChannels">The audio channels.</param>
        public static void UnloadVideoIntent(Intent intent, out int maxDuration, out int minDuration, out int bitrate, out int frameRate, out string tempFile, out int qualityWidth, out int qualityHeight, out int audioSample, out int audioChannels)
        {
            // Any missing extra falls back to these defaults: 30 s max, 2 s min, 650000 bps, 30
            // fps, 640x480, 32000 Hz, mono. tempFile has no default and may be null.
            maxDuration = intent.GetIntExtra(BundleMaxDuration, 30);
            minDuration = intent.GetIntExtra(BundleMinduration, 2);
            bitrate = intent.GetIntExtra(BundleBitrate, 650000);
            frameRate = intent.GetIntExtra(BundleFramerate, 30);
            tempFile = intent.GetStringExtra(BundleTempFile);
            qualityWidth = intent.GetIntExtra(BundleCaptureQualityWidth, 640);
            qualityHeight = intent.GetIntExtra(BundleCaptureQualityHeight, 480);
            audioSample = intent.GetIntExtra(BundleAudioSampleRate, 32000);
            audioChannels = intent.GetIntExtra(BundleAudioChannels, 1);
        }

        /// <summary>
        /// The unload audio intent
        /// </summary>
        /// <param name="intent">The intent.</param>
        /// <param name="maxDuration">The maximum duration.</param>
        /// <param name="minDuration">The minimum duration.</param>
        /// <param name="bitrate">The bitrate.</param>
        /// <param name="tempFile">The temporary file.</param>
        /// <param name="audioSample">The audio sample.</param>
        /// <param name="audioChannels">The audio channels.</param>
        public static void UnloadAudioIntent(Intent intent, out int maxDuration, out int minDuration, out int bitrate, out string tempFile, out int audioSample, out int audioChannels)
        {
            maxDuration = intent.GetIntExtra(BundleMaxDuration, 30);
            minDuration = intent.GetIntExtra(BundleMinduration, 2);
            // The audio bitrate default is 32000, the same number as the sample rate default.
            bitrate = intent.GetIntExtra(BundleBitrate, 32000);
            tempFile = intent.GetStringExtra(BundleTempFile);
            audioSample = intent.GetIntExtra(BundleAudioSampleRate, 32000);
            audioChannels = intent.GetIntExtra(BundleAudioChannels, 1);
        }

        /// <summary>
        /// The audio recorder
        /// </summary>
        /// <param name="preferredRate">The preferred rate.</param>
        /// <returns></returns>
        public static double GetSupportedAudioSamplingRate(double preferredRate)
        {
            // The cast truncates, so a preferredRate of 44100.9 is probed as 44100 but returned
            // unchanged.
            if (AudioRecord.GetMinBufferSize((int)preferredRate, ChannelIn.Default, Encoding.Pcm16bit) > 0)
            { 
                return preferredRate;
            }

            foreach (var rate in AudioSamplingRateSupport)
            {
                if (AudioRecord.GetMinBufferSize(rate, ChannelIn.Default, Encoding.Pcm16bit) > 0)
                {
                    return rate;
                }
            }

            // Reached only when every candidate rate is rejected.
            throw new MediaCaptureException("No Supported sample rate found");
        }

        #endregion Audio Capture
    }
}
