/*
 * Supplies VideoUploadManagerBase with the Android-specific pieces of video upload: the capture
 * activity intent, the camera check, the audio sampling rate lookup and a fixed bitrate. It also
 * holds the limits and loop context of the video question being answered. SetCurrentVideoQuestion
 * sets those values.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using CoreLibrary.MediaUpload;
using com.lormenia.selfcompapp.activities;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class VideoUploadManager : VideoUploadManagerBase
    {
        public int MaxDuration { get; private set; }

        public int MinDuration { get; private set; }

        public string QuestionId { get; private set; }

        public string LoopContext { get; private set; }

        private readonly List<int> AudioSamplingRateSupport;

        private readonly Activity _context;

        /// <summary>
        /// Fixed at 1,000,000 for every question and device.
        /// </summary>
        public override int Bitrate => 1000000;

        public VideoUploadManager(int serverInfoId, Activity activity, bool isTestMode)
        {
            AudioSamplingRateSupport = new List<int>
            {
                32000,
                44100,
                16000,
                11025,
                8000
            };
            // _context is assigned before InitSettings runs, so any override the base class
            // reaches from there already has the activity.
            _context = activity;
            InitSettings(serverInfoId, isTestMode);
        }

        public Intent GetVideoCaptureActivity()
        {
            return new Intent(_context, typeof(VideoRecordingActivity));
        }

        protected override bool GetIsCameraAvailable()
        {
            // The camera counts as available when at least one activity answers an image capture
            // intent under default matching; if none does, the result is false.
            Intent captureIntent = new Intent(MediaStore.ActionImageCapture);

            return _context.PackageManager.QueryIntentActivities(captureIntent, PackageInfoFlags.MatchDefaultOnly).Any();
        }

        public void SetCurrentVideoQuestion(string questionId, string loopContext, int maxDuration, int minDuration)
        {
            QuestionId = questionId;
            LoopContext = loopContext;
            MaxDuration = maxDuration;
            MinDuration = minDuration;
        }

        protected override double GetSupportedAudioSamplingRate(double preferredRate)
        {
            // The sampling rate choice is delegated to the shared MediaCaptureUtils lookup.
            return MediaCaptureUtils.GetSupportedAudioSamplingRate(preferredRate);
        }
    }
}
