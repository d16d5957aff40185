/*
 * Builds a survey web view: a page handler made from the parameters and logger is passed to a
 * SurveyEngineWebView, which wires up the handler's events and its clients during construction.
 */
using Android.App;

using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.Handlers;

namespace Lormenia.SurveyEngine.Platform.Android
{
    public class SurveyEngineWebViewFactory
    {
        public static ISurveyEngineWebView Create(Activity context, SurveyEngineWebViewParameters parameters, ISurveyEngineLogger surveyEngineLogger)
        {
            var handler = new SurveyPageHandler(parameters, surveyEngineLogger);

            return new SurveyEngineWebView(context, handler, surveyEngineLogger);
        }
    }
}
