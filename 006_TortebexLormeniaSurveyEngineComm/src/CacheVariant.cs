namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Specifies cache variant. Controls whether the cached survey package is required to support text substitution code and debug information.
	/// </summary>
	public enum CacheVariant
	{
		/// <summary>
        /// Denotes that the survey will be published
		/// </summary>
		Production = 0,
		/// <summary>
        /// Denotes that the survey is being run in Survey Editor Test mode only
		/// </summary>
		Test = 1,
		/// <summary>
        /// Denotes a Preview mode, which runs in the same mode as Production, but adds additional debug information
		/// </summary>
		Preview = 2 ,
		/// <summary>
        /// Denotes Quick Test mode
		/// </summary>
		QuickTest = 3,
        /// <summary>
        /// Denotes External Quick Test mode
        /// </summary>
        ExternalQuickTest = 4,
        /// <summary>
        /// Denotes Single Page Preview Mode
        /// </summary>
        SinglePage = 5,

        DatabaseOffline,

        PrepareCati,

        Primary,

        Secondary,
    }
}
