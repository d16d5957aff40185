/*
 * Builds browser script that requests a high-accuracy position when geolocation is available and
 * writes "latitude longitude" into the element with the given id. Its doubled braces come out of
 * string.Format as literal braces.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer
{
    public class GeolocationScriptStrategy : IGeolocationScriptStrategy
    {
        public string GetGeolocationScript(string questionId)
        {
            const string script =
@"
    if (navigator.geolocation) {{
        navigator.geolocation.getCurrentPosition(function(position) {{
            document.getElementById(""{0}"").value = position.coords.latitude + "" "" + position.coords.longitude;
        }},
        null,
        {{enableHighAccuracy: true}}); 
    }}
            ";
            return string.Format(script, questionId);
        }
    }
}
