namespace Lormenia.SurveyEngine.Mobile
{
    /// <summary>
    /// This is raised through ISurveyEngineWebView.InterviewEnd. Pause and errors also end the
    /// interview, so handlers must check the reason.
    /// </summary>
    public enum InterviewEndReason
    {
        /// <summary>
        /// All responses completed normally.
        /// </summary>
        Normal,

        /// <summary>
        /// Interview was ended due to external redirect.
        /// </summary>
        ExternalRedirect,

        /// <summary>
        /// Infinite redirect loop was detected.
        /// </summary>
        RedirectLoop,

        /// <summary>
        /// Interview was paused.
        /// </summary>
        Pause,

        /// <summary>
        /// An error occurred.
        /// </summary>
        InternalError,

        /// <summary>
        /// An invitation link redirected to its next step, which is not available offline.
        /// </summary>
        OnInvitationLinkRedirectToNextStep
    }
}
