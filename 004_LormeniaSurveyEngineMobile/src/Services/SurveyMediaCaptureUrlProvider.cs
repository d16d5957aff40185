using System;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class SurveyMediaCaptureUrlProvider : ISurveyMediaCaptureUrlProvider
    {
        /// <summary>
        /// Three slashes give a local file URI. The r, s, sid and baseUri arguments are ignored,
        /// because the file is on the device.
        /// </summary>
        private const string FilePrefix = "file:///";

        public string GetAudioCaptureUrl(string projectId, string mediaId, string r, string s, string sid,
                                         Uri baseUri)
        {
            return FilePrefix + SurveyEnginePathProvider.Current.GetAudioUploadPath(projectId, mediaId);
        }

        public string GetVideoCaptureUrl(string projectId, string mediaId, string r, string s, string sid,
                                         Uri baseUri)
        {
           return FilePrefix + SurveyEnginePathProvider.Current.GetVideoUploadPath(projectId, mediaId);
        }
    }
}
