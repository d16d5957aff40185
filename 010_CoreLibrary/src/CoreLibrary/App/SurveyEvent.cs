/*
 * String names for survey event providers (branch or app) and for survey events: store rating,
 * store review and survey invite.
 */
using System.Diagnostics.CodeAnalysis;

namespace CoreLibrary.App
{
    public static class SurveyEventProviders
    {
        public const string Branch = "branch";
        public const string App = "app";
    }

    public static class SurveyEventNames
    {
        public const string StoreRating = "requestStoreRating";
        public const string StoreReview = "requestStoreReview";
        public const string InviteSurvey = "inviteSurvey";
    }
}
