
/*
 * Stores and reads the current IJavascriptSurveyCode under its own fixed key in
 * ContextDataProvider.Current, separate from CustomCode's key, so both can be set for the same
 * call.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public abstract class JavascriptCustomCode
    {
        private const string Key = "Tortebex.Lormenia.JavascriptCustomCode";

        public static void SetSurvey(IJavascriptSurveyCode s)
        {
            ContextDataProvider.Current.SetData(Key, s);
        }

        public static IJavascriptSurveyCode Survey
        {
            get { return ContextDataProvider.Current.GetData<IJavascriptSurveyCode>(Key); }
        }
    }
}
