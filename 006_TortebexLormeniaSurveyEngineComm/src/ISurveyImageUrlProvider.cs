using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// URL provider for served survey images
    /// </summary>
    public interface ISurveyImageUrlProvider
    {
        /// <summary>
        /// Image and thumbnail URLs take the same arguments and differ only in what they return.
        /// </summary>
        string GetSecureImageUrl(string projectId, string imageId, string r, string s, string sid, Uri baseUri);

        string GetSecureImageThumbUrl(string projectId, string imageId, string r, string s, string sid, Uri baseUri);
    }
}
