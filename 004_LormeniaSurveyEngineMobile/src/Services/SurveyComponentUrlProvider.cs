/*
 * Builds URLs for survey components on mobile. Only the searchable multi search URL and the
 * searchable answer list URL are produced; every other format method returns null. Both working
 * methods rewrite the page URL into a REST base with GetRestUrlBase and append a query whose
 * authentication comes from FillAuthInfo, which sends either the session id alone or the
 * respondent fields and state.
 */
using System;
using System.Collections.Specialized;
using Tortebex.Lormenia.Core.Common;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class SurveyComponentUrlProvider : ISurveyComponentUrlProvider
    {
        public Uri FormatHierarchySearchUrl(Uri url, string questionId, SurveyEngineApiAuthentication auth, string state)
        {
            return null;
        }

        public Uri FormatSearchableMultiSearchUrl(Uri url, string questionId, SurveyEngineApiAuthentication auth, string state)
        {
            if (url == null)
                return null;

            var restUrlBase = GetRestUrlBase(url, "searchablemulti");
            // Uri.Query throws for relative URIs, so a relative URL starts from an empty query.
            var queryString = url.IsAbsoluteUri ? url.Query : "";
            var queryCollection = QueryStringUtil.ToNameValueCollection(queryString);

            // For question Q1 the keys are Q1-filter and Q1-skip.
            var searchId = questionId + "-filter";
            // The old filter, skip and __dqtrigger values are dropped; the filter key is then
            // added back with an empty value.
            queryCollection.Remove(searchId);
            queryCollection.Remove(questionId + "-skip");
            queryCollection.Remove("__dqtrigger");
            FillAuthInfo(auth, state, queryCollection);

            queryCollection.Add(searchId, "");

            return new Uri(restUrlBase + QueryStringUtil.ToQueryString(queryCollection), UriKind.RelativeOrAbsolute);
        }
        
        public Uri FormatSurveyImageUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken)
        {
            return null;
        }

        public Uri FormatUploadSurveyImageUrl(Uri url, SurveyEngineApiAuthentication auth)
        {
            return null;
        }

        public Uri FormatSurveyVideoUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken)
        {
            return null;
        }

        public Uri FormatSurveyAudioUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken)
        {
            return null;
        }

        private static void FillAuthInfo(SurveyEngineApiAuthentication auth, string state, NameValueCollection nv)
        {
            // A non-empty Sid wins: r, s and __state are then not set here, though any values
            // already in the collection remain.
            if (!string.IsNullOrEmpty(auth.Sid))
            {
                nv["__sid__"] = auth.Sid;
            }
            else
            {
                // Without a Sid, each respondent field and the state is set only when non-empty;
                // assigning through the indexer replaces any existing value.
                if (!string.IsNullOrEmpty(auth.RespondentId))
                {
                    nv["r"] = auth.RespondentId;
                }
                if (!string.IsNullOrEmpty(auth.RespondentSid))
                {
                    nv["s"] = auth.RespondentSid;
                }
                if (!string.IsNullOrEmpty(state))
                {
                    nv["__state"] = state;
                }
            }
        }

        /// <summary>
        /// Turns "page.aspx" into "page/module/"; an absolute URL loses its query, which the callers
        /// build again. URLs without ".aspx" keep their path, and every occurrence is replaced.
        /// </summary>
        private static string GetRestUrlBase(Uri url, string module)
        {
            // GetLeftPart(UriPartial.Path) keeps scheme, host and path and drops query and
            // fragment; a relative URI is used as it is, query included.
            var absoluteUrl = (url.IsAbsoluteUri ? new Uri(url.GetLeftPart(UriPartial.Path)) : url).ToString();

            if (absoluteUrl.Contains(".aspx"))
            {
                absoluteUrl = absoluteUrl.Replace(".aspx", string.Format("/{0}/", module));
            }
            return absoluteUrl;
        }

        public Uri FormatHierarchyLookupUrl(Uri url, SurveyEngineApiAuthentication auth)
        {
            return null;
        }

        public Uri FormatSearchableAnswerListUrl(Uri url, SurveyEngineApiAuthentication auth)
        {
            if (url == null)
                return null;

            var restUrlBase = GetRestUrlBase(url, "searchableanswerlist");
            var collection = new NameValueCollection();
            FillAuthInfo(auth, null, collection);
            // The collection is new, so only the auth fields and the content type are sent. Query
            // values of an absolute url are dropped.
            collection.Add("__ContentType", "json");
            return new Uri(restUrlBase + QueryStringUtil.ToQueryString(collection), UriKind.RelativeOrAbsolute);
        }
    }
}
