/*
 * Turns the URL of the current survey page into URLs for REST modules such as hierarchy lookup,
 * searchable answer lists and media. Each public method returns null for a null URL.
 * GetRestUrlBase swaps the page path for a module folder and strips the query. The original query
 * is parsed separately, FillAuthInfo writes the credentials into it, and module-specific keys are
 * removed or added. The base and the rebuilt query string are then joined.
 */
#region Using Directives

using System;
using Lormenia.Configuration;

#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common;

public class SurveyComponentUrlProvider : ISurveyComponentUrlProvider
{
    public Uri FormatHierarchySearchUrl(Uri url, string questionId, SurveyEngineApiAuthentication auth, string state)
    {
        if (url == null) return null;

        // Any existing q value is overwritten with questionId, and key, t and root from the page
        // URL are dropped.
        var restUrlBase = GetRestUrlBase(url, "hierarchyapi");
        var queryCollection = Core.Common.QueryStringUtil.ToNameValueCollection(url.Query);

        FillAuthInfo(auth, state, queryCollection);

        queryCollection["q"] = questionId;
        queryCollection.Remove("key");
        queryCollection.Remove("t");
        queryCollection.Remove("root");

        return new Uri(restUrlBase + Core.Common.QueryStringUtil.ToQueryString(queryCollection));
    }

    public Uri FormatSearchableAnswerListUrl(Uri url, SurveyEngineApiAuthentication auth)
    {
        if (url == null) return null;

        string restUrlBase = GetRestUrlBase(url, "searchableanswerlist");
        var queryCollection = Core.Common.QueryStringUtil.ToNameValueCollection(url.Query);

        FillAuthInfo(auth, null, queryCollection);

        queryCollection.Remove("__dqtrigger");
        queryCollection.Remove("__regenerateinmemory");
        // Add keeps any __ContentType already in the query alongside "json", unlike the indexer
        // used in FormatHierarchyLookupUrl.
        queryCollection.Add("__ContentType", "json");

        return new Uri(restUrlBase + Core.Common.QueryStringUtil.ToQueryString(queryCollection));
    }

    public Uri FormatSearchableMultiSearchUrl(Uri url, string questionId, SurveyEngineApiAuthentication auth, string state)
    {
        if (url == null) return null;

        string restUrlBase = GetRestUrlBase(url, "searchablemulti");
        var queryCollection = Core.Common.QueryStringUtil.ToNameValueCollection(url.Query);
        string filterVariable = questionId + "-filter";

        // For questionId "q1" this drops "q1-filter" and "q1-skip", then re-adds "q1-filter" with
        // an empty value.
        queryCollection.Remove(filterVariable);
        queryCollection.Remove(questionId + "-skip");
        queryCollection.Remove("__dqtrigger");

        FillAuthInfo(auth, state, queryCollection);
        queryCollection.Add(filterVariable, "");

        return new Uri(restUrlBase + Core.Common.QueryStringUtil.ToQueryString(queryCollection));
    }

    private Uri FormatSurveyMediaUrl(string module, Uri url, SurveyEngineApiAuthentication auth, string securityToken)
    {
        if (url == null) return null;

        string restUrlBase = GetRestUrlBase(url, module);
        var queryCollection = Core.Common.QueryStringUtil.ToNameValueCollection(url.Query);

        FillAuthInfo(auth, null, queryCollection);

        // With no token given, any token already in the page query passes through unchanged.
        if (!string.IsNullOrEmpty(securityToken))
            queryCollection["token"] = securityToken;

        return new Uri(restUrlBase + Core.Common.QueryStringUtil.ToQueryString(queryCollection));
    }

    public Uri FormatSurveyImageUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken)
    {
        // The module name becomes the path folder, so a page at /app/survey.aspx gives
        // /app/survey/img/.
        return FormatSurveyMediaUrl("img", url, auth, securityToken);
    }

    public Uri FormatSurveyVideoUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken)
    {
        return FormatSurveyMediaUrl("video", url, auth, securityToken);
    }

    public Uri FormatSurveyAudioUrl(Uri url, SurveyEngineApiAuthentication auth, string securityToken)
    {
        return FormatSurveyMediaUrl("audio", url, auth, securityToken);
    }

    public Uri FormatUploadSurveyImageUrl(Uri url, SurveyEngineApiAuthentication auth)
    {
        if (url == null) return null;

        var restUrlBase = GetRestUrlBase(url, "imageupload");
        var queryCollection = Core.Common.QueryStringUtil.ToNameValueCollection(url.Query);

        FillAuthInfo(auth, null, queryCollection);

        return new Uri(restUrlBase + Core.Common.QueryStringUtil.ToQueryString(queryCollection));
    }

	public Uri FormatHierarchyLookupUrl(Uri url, SurveyEngineApiAuthentication auth)
	{
		if (url == null) return null;

		var restUrlBase = GetRestUrlBase(url, "hierarchyapi");
		var queryCollection = Core.Common.QueryStringUtil.ToNameValueCollection(url.Query);

		FillAuthInfo(auth, null, queryCollection);

		queryCollection["__ContentType"] = "json";
        
		return new Uri(restUrlBase + Core.Common.QueryStringUtil.ToQueryString(queryCollection));
	}

	private static void FillAuthInfo(SurveyEngineApiAuthentication auth, string state, System.Collections.Specialized.NameValueCollection nv)
    {
        // Without auth the query is left as parsed, including any credential keys it already had.
        if (auth == null)
            return;

        // A session id takes precedence: when it is set, r, s and __state are not written, though
        // __qtkey is still added in both cases.
        if (!string.IsNullOrEmpty(auth.Sid))
        {
            nv["__sid__"] = auth.Sid;
        }
        else
        {
            if (!string.IsNullOrEmpty(auth.RespondentId))
                nv["r"] = auth.RespondentId;
            if (!string.IsNullOrEmpty(auth.RespondentSid))
                nv["s"] = auth.RespondentSid;
            if (!string.IsNullOrEmpty(state))
                nv["__state"] = state;
        }
        if (!string.IsNullOrEmpty(auth.ExternalQuickTestKey))
            nv["__qtkey"] = auth.ExternalQuickTestKey;
    }

    private static string GetRestUrlBase(Uri url, string module)
    {
        var uri = new UriBuilder(url);
        // The scheme follows SecurityLib.IsSecureConnection, not the scheme of the incoming URL.
        uri.Scheme = Core.Common.SecurityLib.IsSecureConnection
            ? Uri.UriSchemeHttps
            : Uri.UriSchemeHttp;

        // In SSL accelerator mode a URL on the accelerator port gets port -1, so UriBuilder omits
        // the port and the scheme's default is used.
        if (Core.Common.LormeniaCfgSettings.SslAcceleratorMode && Core.Common.LormeniaCfgSettings.SslAcceleratorPort == url.Port)
            uri.Port = -1;

        const StringComparison comparisonType = StringComparison.OrdinalIgnoreCase;
        // For path "/app/survey.aspx" the match is at the dot, giving "/app/survey/" plus the
        // module and "/". A path without ".aspx" is kept and gets no module folder.
        int idx = uri.Path.IndexOf(".aspx", comparisonType);
        
        if (idx > -1)
            uri.Path = string.Format("{0}/{1}/", uri.Path.Substring(0, idx), module);

        // The query is cleared so callers can append their own rebuilt query string.
        uri.Query = string.Empty;

        return uri.ToString();
    }
}
