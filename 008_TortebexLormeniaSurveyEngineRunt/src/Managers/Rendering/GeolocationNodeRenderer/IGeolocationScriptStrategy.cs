/*
 * Produces the geolocation script text for a question id.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer
{
	public interface IGeolocationScriptStrategy
	{	
		string GetGeolocationScript(string questionId);
	}
}
