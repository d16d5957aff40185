/*
 * IsDebug is hard-coded to return false on every instance.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class DebugInfo
	{
		public bool IsDebug
		{
			get { return false; }
        }
	}
}
