namespace CoreLibrary.App
{
    public static class ResourceFiles
    {
        public const string LanguageInfo = "languageinfo.bin";
        public const string ResourceTexts = "resourcetexts.bin";
        public const string MobileLayout = "mobilelayout.bin";
        /// <summary>
        /// Unlike the other .bin resource files, this script file keeps its full name.
        /// </summary>
        public const string ScriptCodeLanguages = "Tortebex.Lormenia.SurveyEngine.ScriptCode.Languages.js";
        /// <summary>
        /// Shipped with the app rather than downloaded: it wraps this engine version's standard code.
        /// </summary>
        public const string StandardCodeWrappers = "StandardCodeWrappers.js";
    }
}
