using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// URL provider for served survey audio/video capture images
    /// </summary>
    public interface ISurveyMediaCaptureUrlProvider
    {
        /// <summary>
        /// Audio and video take the same arguments as the image provider's methods.
        /// </summary>
        string GetAudioCaptureUrl(string projectId, string mediaId, string r, string s, string sid, Uri baseUri);

        string GetVideoCaptureUrl(string projectId, string mediaId, string r, string s, string sid, Uri baseUri);
    }
}
