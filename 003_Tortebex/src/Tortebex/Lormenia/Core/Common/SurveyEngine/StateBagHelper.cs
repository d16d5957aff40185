/*
 * Builds the query string for a survey URL. In supported execution modes, the chosen request
 * parameters go into a StateBag, whose SaveEncryptedState output is URL-encoded into one __sid__
 * value. The remaining parameters follow as URL-encoded key=value pairs, then any custom text.
 * GetQueryParametersForSurveyUrl drives this, using GetStateBagParameters to pick the packed set
 * and GetSid to encode it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Tortebex.Framework.Collections;
using Newtonsoft.Json;

namespace Tortebex.Lormenia.Core.Common.SurveyEngine
{
    public static class StateBagHelper
    {
        public static bool IsStateBagSupportedInExecutionMode(
            LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
        {
            switch (surveyExecutionMode)
            {
                case LormeniaConstants.SurveyExecutionMode.CawiTest:
                case LormeniaConstants.SurveyExecutionMode.Cati:
                case LormeniaConstants.SurveyExecutionMode.Cawi:
                case LormeniaConstants.SurveyExecutionMode.ExternalQuickTest:
                case LormeniaConstants.SurveyExecutionMode.QuickTest:
                    return true;
                default:
                    return false;
            }
        }

        public static string GetSid(Dictionary<string, string> queryParameters)
        {
            StateBag stateBag = new StateBag();
            if (queryParameters != null)
            {
                foreach (var pair in queryParameters)
                    stateBag.Add(pair.Key, pair.Value);
            }
            string value = stateBag.SaveEncryptedState();
            // An empty saved state yields null, so the caller adds no __sid__ pair.
            if (!string.IsNullOrEmpty(value))
                return HttpUtility.UrlEncode(value);
            return null;
        }


        private static bool ShouldParameterBeInStateBag(string parameterName, bool useStateBag)
        {
            // useStateBag chooses which constant name set decides membership; values play no part.
            return useStateBag? 
                         LormeniaConstants.SurveyStateBagParameterSet.Contains(parameterName) :
                         LormeniaConstants.ProtectedSurveyParameterSet.Contains(parameterName);
        }

        internal static Dictionary<string, string> GetStateBagParameters(bool useStateBag, Dictionary<string, string> parameters, bool useEncryptedParameters)
        {

            // With encrypted parameters the whole dictionary is returned, so every request
            // parameter is packed into the sid and none is left for plain pairs.
            if (!useEncryptedParameters)
            {
                return
                parameters.Where(parameter => ShouldParameterBeInStateBag(parameter.Key, useStateBag))
                    .ToDictionary(parameter => parameter.Key, parameter => parameter.Value);
            }
            else
            {
                return parameters;
            }
        }

        public static string GetQueryParametersForSurveyUrl(
            LormeniaConstants.SurveyExecutionMode surveyExecutionMode,
            bool useStateBag,
            Dictionary<string, string> requestParameters,
            string customParameters = null, bool useEncryptedParameters = false)
        {
            List<string> queryParameters = new List<string>();
            Dictionary<string, string> stateBagParameters = new Dictionary<string, string>();

            if (IsStateBagSupportedInExecutionMode(surveyExecutionMode))
            {
                stateBagParameters = GetStateBagParameters(useStateBag, requestParameters, useEncryptedParameters);

                string sid = GetSid(stateBagParameters);
                if (!string.IsNullOrEmpty(sid))
                    queryParameters.Add("__sid__=" + sid);
            }

            // Except compares whole key-value pairs, so packed entries are skipped: with {a=1,
            // b=2} and a packed, only "b=2" is emitted. In unsupported modes the packed set stays
            // empty and every parameter is emitted. requestParameters must not be null here,
            // because Except throws on a null source.
            queryParameters.AddRange(requestParameters.Except(stateBagParameters)
                .Select(pair => string.Format(CultureInfo.InvariantCulture, "{0}={1}",
                                              pair.Key,
                                              HttpUtility.UrlEncode(pair.Value))));

            // Custom text is appended verbatim, without URL encoding.
            if (!string.IsNullOrEmpty(customParameters))
                queryParameters.Add(customParameters);

            // Pairs are joined with '&' and no leading '?'.
            return string.Join("&", queryParameters.ToArray());
        }
    }
}
