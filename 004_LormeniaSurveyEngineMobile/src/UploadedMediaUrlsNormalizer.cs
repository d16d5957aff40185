/*
 * Turns relative /audioupload or /videoupload links into absolute URLs under the configured audio
 * or video folder, leaving other strings unchanged.
 */
using System;
using System.Text.RegularExpressions;
using Lormenia.SurveyEngine.Mobile.API;

namespace Lormenia.SurveyEngine.Mobile
{
    public class UploadedMediaUrlsNormalizer
    {
        private readonly Regex _rgxUploadedAudio = new Regex(@"^/audioupload(/.*/.*)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private readonly Regex _rgxUploadedVideo = new Regex(@"^/videoupload(/.*/.*)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public string ConvertUploadedMediaUrlToAbsolute(string relativeUploadedMediaUrl)
        {
            // Audio is tried first. Group 1 keeps its leading slash and needs one more slash, so
            // /AudioUpload/a/B.mp3 gives the audio root plus /a/b.mp3.
            var match = _rgxUploadedAudio.Match(relativeUploadedMediaUrl);
            // The folder is read from the provider on each call.
            if (match.Success)
                return new Uri(SurveyEnginePathProvider.Current.AudioUploadFolder).AbsoluteUri + match.Groups[1].Value.ToLower();
            match = _rgxUploadedVideo.Match(relativeUploadedMediaUrl);
            if (match.Success)
                return new Uri(SurveyEnginePathProvider.Current.VideoUploadFolder).AbsoluteUri + match.Groups[1].Value.ToLower();
            return relativeUploadedMediaUrl;
        }
    }
}
