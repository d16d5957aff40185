namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Navigation type of a page as GetNavigationType hands it to the runtime context; the
    /// mobile engine reads 0 as plain navigation, 2 as forward only and 4 as forward and backward.
    /// </summary>
    public enum NavTypes
    {
        NAVIGATE = 0,
        PAGE_BACK = 1,
        LOAD_FIRST_N_INTERVIEWS = 2,
        PREVIEW = 4
    }
}
