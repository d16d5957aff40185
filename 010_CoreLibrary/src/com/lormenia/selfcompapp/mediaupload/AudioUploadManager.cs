/*
 * Holds the state for one audio question (its id, loop context, duration limits and a new media
 * file name) and gives the Activity intent that opens the capture screen. Upload settings are set
 * up by the base class through InitSettings in the constructor. The base class is also handed a
 * fixed bit rate and a way to pick a supported sampling rate.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Media;
using CoreLibrary.App;
using CoreLibrary.App.Configs;
using CoreLibrary.App.Logging;
using CoreLibrary.MediaUpload;
using CoreLibrary.SurveyEngine;
using Android.OS;
using com.lormenia.selfcompapp.activities;
using File = Java.IO.File;

namespace com.lormenia.selfcompapp.mediaupload
{
    public class AudioUploadManager : AudioUploadManagerBase
    {
        private readonly Activity _activity;

        public int MaxDuration { get; private set; }
        public int MinDuration { get; private set; }
        public string QuestionId { get; private set; }
        public string LoopContext { get; private set; }
        public string MediaId { get; private set; }

        public override int Bitrate
        {
            // Fixed at 32000 bits per second regardless of server or question settings.
            get { return 32000; }
        }

        public AudioUploadManager(int serverInfoId,  Activity activity, bool isTestMode)
        {
            _activity = activity;
            InitSettings(serverInfoId, isTestMode);
        }

        public Intent GetAudioCaptureActivity()
        {
            return new Intent(_activity, typeof(AudioCaptureActivity));
        }

        /// <summary>
        /// Call this before each recording; every call creates a new MediaId so recordings of the
        /// same question never share a file name.
        /// </summary>
        public void SetCurrentAudioQuestion(string questionId, string loopContext, int maxDuration, int minDuration)
        {
            QuestionId = questionId;
            LoopContext = loopContext;
            MaxDuration = maxDuration;
            MinDuration = minDuration;
            MediaId = Guid.NewGuid().ToString() + ".m4a";
        }

        protected override double GetSupportedAudioSamplingRate(double preferredRate)
        {
            return MediaCaptureUtils.GetSupportedAudioSamplingRate(preferredRate);
        }
    }
}
