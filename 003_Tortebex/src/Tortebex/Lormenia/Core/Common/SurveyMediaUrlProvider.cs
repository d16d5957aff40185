using System;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Links to a survey's stored media, relative to the survey page ("p123.aspx"), with the media
    /// id in the query; the component URL provider turns them into the media module's address.
    /// </summary>
    public static class SurveyMediaUrlProvider
    {
        public static string GetImageUrl(string projectId, string imageId)
        {
            return GetMediaUrl(projectId, imageId);
        }

        public static string GetImageThumbUrl(string projectId, string imageId)
        {
            // GetMediaUrl always ends in a query, so the flag is joined with '&'.
            return GetMediaUrl(projectId, imageId) + "&thumbnail=true";
        }

        public static string GetAudioUrl(string projectId, string mediaId)
        {
            return GetMediaUrl(projectId, mediaId);
        }

        public static string GetVideoUrl(string projectId, string mediaId)
        {
            return GetMediaUrl(projectId, mediaId);
        }

        /// <summary>
        /// A new random token for each link.
        /// </summary>
        public static string GetSecurityToken()
        {
            // Gives 32 hex digits without dashes, new on every call.
            return Guid.NewGuid().ToString("N");
        }

        private static string GetMediaUrl(string projectId, string mediaId)
        {
            // Only mediaId is escaped; projectId becomes the page name as given. ("p123", "a b")
            // gives "p123.aspx?id=a%20b".
            return projectId + ".aspx?id=" + Uri.EscapeDataString(mediaId);
        }
    }
}
