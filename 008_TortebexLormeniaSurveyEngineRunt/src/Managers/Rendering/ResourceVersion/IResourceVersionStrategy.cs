/*
 * Strategy applied to a resource URL, returning the URL to emit.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ResourceVersion
{
	public interface IResourceVersionStrategy
	{
		string Apply(string url);
	}
}
