namespace CoreLibrary.App
{
    public enum DeepLinkProgress
    {
        // DO NOT reorder or change values
        Settings = 0,
        /// <summary>
        /// Steps are counted in declaration order, Settings first, so inserting a member shifts
        /// every later step.
        /// </summary>
        SurveyInfo,
        Respondent,

        ResourceFileLanguageInfo,
        ResourceFileResourceTexts,
        ResourceFileMobileLayout,
        ResourceFileScriptCodeLanguages,

        ContentFilesAlreadyDownloaded,
        ContentFilesDownloaded,
        ContentFilesExtracted,

        SurveyPackageAlreadyDownloaded,
        SurveyPackageDownloaded,
        SurveyPackageExtracted,
        Completed,
        /// <summary>
        /// Start is last, so it never counts as a percentage step below Completed.
        /// </summary>
        Start // not used for prog percentage only for syncinproccess
    }
}
