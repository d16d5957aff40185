/*
 * Serializable property bags for intercept survey settings: display rate, trigger and delay
 * counts, cookie and prompt options, site data capture entries that pair a key with a selector,
 * and an optional set of HTML, CSS and script templates. None of these classes holds logic, so
 * unset values keep the type defaults of zero, false or null.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    [Serializable]
    public class InterceptSurveySettings
    {
        public int DisplayRate { get; set; }
        public int TriggerAfterPagesVisited { get; set; }
        public int DelaySeconds { get; set; }
        public string CookieName { get; set; }
        public int CookieExpirationDays { get; set; }
        public bool ReinviteIncomplete { get; set; }

        public PromptLocation PromptLocation { get; set; }
        /// <summary>
        /// Sizes are plain strings, so this class passes any units or keywords through unchecked.
        /// </summary>
        public string PromptWidth { get; set; }
        public string PromptHeight { get; set; }
        public string SurveyWidth { get; set; }
        public string SurveyHeight { get; set; }
        public bool TemplatesEnabled { get; set; }

        public bool NoPrompt { get; set; }
        public bool PersistentPrompt { get; set; }

        /// <summary>
        /// Stays null until assigned, because nothing here allocates the array.
        /// </summary>
        public SiteDataCaptureItem[] SiteDataCapture { get; set; }
        public InterceptSurveyTemplates Templates { get; set; }
    }

    [Serializable]
    public class SiteDataCaptureItem
    {
        public string Key { get; set; }
        public string Selector { get; set; }
    }

    [Serializable]
    public class InterceptSurveyTemplates
    {
        public string PromptHtml { get; set; }
        public string PromptCss { get; set; }
        public string OverlayHtml { get; set; }
        public string OverlayCss { get; set; }
        public string CustomScript { get; set; }
    }
}
