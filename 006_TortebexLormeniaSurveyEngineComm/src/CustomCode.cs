
/*
 * Stores and reads the current ISurveyCode under a fixed key in ContextDataProvider.Current, so
 * SetSurvey must run before Survey returns it.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public abstract class CustomCode
	{
		private const string Key = "Tortebex.Lormenia.CustomCode";

		public static void SetSurvey(ISurveyCode s)
		{
			ContextDataProvider.Current.SetData(Key, s);
		}

		public static ISurveyCode Survey
		{
			get { return ContextDataProvider.Current.GetData<ISurveyCode>(Key); }
		}
	}
}
