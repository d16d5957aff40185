/*
 * Reads values by declarator ID: display text, a nullable date, and image, video and audio upload
 * previews as strings.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IResponseReader
    {
        string GetDisplayValue(string declaratorId);
        DateTime? GetDateDisplayValue(string declaratorId);
        string GetImageUploadPreview(string declaratorId);
        string GetVideoUploadPreview(string declaratorId);
        string GetAudioUploadPreview(string declaratorId);
    }
}
