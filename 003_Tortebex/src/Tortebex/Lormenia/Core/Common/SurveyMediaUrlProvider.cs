namespace Tortebex.Lormenia.Core.Common
{
    public static class SurveyMediaUrlProvider
    {
    }
}
