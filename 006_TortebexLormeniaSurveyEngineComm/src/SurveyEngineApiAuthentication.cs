/*
 * Holds the credentials that SurveyComponentUrlProvider writes into REST URL queries: Sid, or else
 * the respondent fields.
 */
using global::System;

namespace Tortebex.Lormenia.SurveyEngine.Common;

public class SurveyEngineApiAuthentication
{
    public string RespondentId { get; set; }
    
    public string RespondentSid { get; set; }

    public string Sid { get; set; }
    
    public string ExternalQuickTestKey { get; set; }
}
