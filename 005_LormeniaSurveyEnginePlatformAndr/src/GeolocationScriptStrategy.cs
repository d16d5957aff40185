using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer;

namespace Lormenia.SurveyEngine.Platform.Android
{
    /// <summary>
    /// Contains Android specific code used to render Geolocation question on the client side
    /// </summary>
    class GeolocationScriptStrategy : IGeolocationScriptStrategy
    {
        /// <summary>
        /// The question id is inserted verbatim inside double quotes. The call waits for domready,
        /// so the DOM exists first.
        /// </summary>
        public string GetGeolocationScript(string questionId)
        {
            return $@"
YUI().use('event-base', function (Y) {{
    Y.on('domready', function () {{
        __GetGeolocationPosition(""{questionId}""); 
    }});
}});

            ";
        }
    }
}
