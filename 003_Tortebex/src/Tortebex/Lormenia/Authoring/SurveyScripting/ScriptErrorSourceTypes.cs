namespace Tortebex.Lormenia.Authoring.SurveyScripting
{
    /// <summary>
    /// NotSet = 0 is the default before a source is known.
    /// </summary>
    [Tortebex.Framework.WSIgnore]
    public enum ScriptErrorSourceTypes
    {
        /// <summary>
        /// Not set
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// Database generation source
        /// </summary>
        DBGeneration = 1,

        /// <summary>
        /// WI Generation source
        /// </summary>
        WIGeneration = 2
    }
}
