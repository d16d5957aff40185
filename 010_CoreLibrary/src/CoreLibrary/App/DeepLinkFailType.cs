namespace CoreLibrary.App
{
    public enum DeepLinkFailType
    {
        // DO NOT reorder or change values
        None = 0,
        /// <summary>
        /// These values are persisted and compared as numbers, so a new failure must take the next
        /// free number.
        /// </summary>
        ConnectionFailure = 1,  // Whether its no connection or within all deep link redirects there is a connection error
        GeneralError = 2,
        SurveyIsClosed = 3,     // Survey version on server is changed
        RespondentIsCompleted = 4, // Respondent exists and is completed
        RespondentIsNotAvailable = 5, // Respondent does not exists and SelfCompleteOnly flag is on
        InitializationError = 6, //error happens during step3 or step4 of initialization
        MandatoryAppVersionCheckFail = 7,
        GetTokenFail = 8,
    }
}
