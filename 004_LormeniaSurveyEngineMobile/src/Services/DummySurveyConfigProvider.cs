/*
 * An internal ISurveyConfigProvider whose GetSurveyConfig throws NotImplementedException for any
 * path, so no SurveyConfig is loaded.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    internal class DummySurveyConfigProvider : ISurveyConfigProvider
    {
        public SurveyConfig GetSurveyConfig(string path)
        {
            throw new NotImplementedException();
        }
    }
}
