/*
 * Turns uploaded image, video and audio ids into URLs by resolving the URL provider service from
 * the service locator on every call. Each call passes the project and item ids and leaves the four
 * remaining arguments null.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.API
{
  public static class SurveyEngineUrlProvider
  {
    public static string GetUploadedImageUrl(string projectId, string imageId)
    {
      return ServiceLocator.Locator.GetService<ISurveyImageUrlProvider>().GetSecureImageUrl(projectId, imageId, null, null, null, null);
    }

    public static string GetUploadedVideoUrl(string projectId, string mediaId)
    {
      return ServiceLocator.Locator.GetService<ISurveyMediaCaptureUrlProvider>().GetVideoCaptureUrl(projectId, mediaId, null, null, null, null);
    }

    public static string GetUploadedAudioUrl(string projectId, string imageId)
    {
      return ServiceLocator.Locator.GetService<ISurveyMediaCaptureUrlProvider>().GetAudioCaptureUrl(projectId, imageId, null, null, null, null);
    }
  }
}
