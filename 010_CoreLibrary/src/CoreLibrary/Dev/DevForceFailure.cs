namespace CoreLibrary.Dev
{
    public enum DevForceFailure
    {
        // DO NOT reorder or change values
        // error will cause no web request with dummy response | network will success web request but with wrong content
        SurveyInfoError = 0,
        SurveyInfoNetwork,
        SurveyResourcesError,
        SurveyResourcesNetwork,
        SurveyContentFilesError,
        SurveyContentFilesNetwork,
        SurveyPackageError,
        SurveyPackageNetwork,
        DownloadRespondentError,
        DownloadRespondentNetwork,
        SettingsError,
        SettingsNetwork,
        UploadRespondentError,
        UploadRespondentNetwork,
        UploadRespondentMobileInvalidChecksum,
        CorruptedSurveyPackage,
        UploadImageError,
        UploadImageNetwork,
        UploadImageMobileInvalidChecksum,
        UploadMediaFirstChunkError,
        UploadMediaFirstChunkNetwork,
        UploadMediaLastChunkError,
        UploadMediaLastChunkNetwork,
        UploadMediaServerInvalidChecksum,
        UploadMediaMobileInvalidChecksum
    }
}
