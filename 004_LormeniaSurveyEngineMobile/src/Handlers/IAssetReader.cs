/*
 * Reads bundled assets by path, either as whole text or as a stream.
 */
using System.IO;

namespace Lormenia.SurveyEngine.Mobile.Handlers
{
	public interface IAssetReader
	{
		string ReadAllText(string assetPath);
		Stream GetAssetStream(string assetPath); 
	}
}
