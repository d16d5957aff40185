/*
 * Builds an optional script block for the page head. In quick-test or test mode outside preview,
 * the script posts a JSON message to the opener or parent window once the page has loaded. In
 * every other case the method returns an empty string.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Framework.Node;
using Newtonsoft.Json;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public static class HeaderScriptProvider
    {
        public static string GetHeadScriptContent(bool isPreview, bool isQuickTest, bool isTest, EntityId currentQuestion, string currentTheme)
        {
            IRuntimeContext context = RuntimeContextProvider.CurrentContext;

            var messageContent = string.Empty;
            // The | operator binds tighter than &&, so this reads as: not preview, and either
            // quick test or test.
            if (!isPreview && isQuickTest | isTest)
            {
                var data = new
                {
                    action = "QuickTestPostMessage",
                    isQuickTest,
                    language = context.RespondentLangId,
                    questionId = currentQuestion?.Id,
                    theme = currentTheme
                };

                // Popup surveys send the message to the window that opened them. All other surveys
                // send it to the parent of the enclosing frame.
                var windowPropertyToUse = context.SurveyInfo.Popup
                    ? "window.opener"
                    : "window.parent";

                messageContent = @"
window.addEventListener('load', function() {
    " + windowPropertyToUse + ".postMessage(" + JsonConvert.SerializeObject(data) + @", '*');
}, false);";
            }

            if (messageContent.Length > 0)
            {
                return @"<script type=""text/javascript"">
" + messageContent.Trim() + @"
</script>
";
            }

            return "";
        }
    }
}
