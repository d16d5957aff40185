/*
 * Plain data carriers for survey-wide client settings: channel, language, progress, navigation and
 * auto-next options, UI messages, service endpoints and test-navigator data.
 * ResponsiveScriptBootstrapper converts a ResponsiveSurveyInfo with ResponsiveJsonHelper and
 * passes it as the second constructor argument in the page script.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
    public class ResponsiveSurveyInfo
    {
        public SurveyChannels SurveyChannel { get; set; }
        public string MobileThreshold { get; set; }
        /// <summary>
        /// Nullable, so the progress value can be left unset.
        /// </summary>
        public int? Progress { get; set; }
        public int Language { get; set; }
        public bool IsTest { get; set; }
        public bool DisableValidationBanner { get; set; }
        public SurveyMessages Messages { get; set; }
        public SurveyEndpoints Endpoints { get; set; }
        public TestNavigatorInfo TestNavigator { get; set; }
        public bool AllowBackNavigation { get; set; }
        public bool AllowNextNavigation { get; set; }
        public bool AutoNext { get; set; }
        /// <summary>
        /// Nullable and separate from AutoNext, so the interval can be absent while the flag is
        /// set.
        /// </summary>
        public int? AutoNextInterval { get; set; }
        public bool IsAccessible { get; set; }
    }

    public class SurveyMessages
    {
        public string ToastErrorMessage { get; set; }
        public string NoResponseMessage { get; set; }
        public string SearchWatermarkMessage { get; set; }
        public string SearchableLoadMoreMessage { get; set; }
        public string SearchableSelectedAnswersMessage { get; set; }
        public string SearchableNoResultMessage { get; set; }
    }

    public class SurveyEndpoints
    {
        /// <summary>
        /// The endpoints are Uri values rather than strings.
        /// </summary>
        public Uri ImageUploadEndpoint { get; set; }
        public Uri HierarchyApiEndpoint { get; set; }
        public Uri SearchableAnswerListEndpoint { get; set; }
    }

    public class TestNavigatorInfo
    {
        /// <summary>
        /// Uses the TestNavigator question type from the Managers.Rendering namespace.
        /// </summary>
        public Managers.Rendering.TestNavigator.Question[] Questions { get; set; }
        public string CurrentQuestionId { get; set; }
    }
}
