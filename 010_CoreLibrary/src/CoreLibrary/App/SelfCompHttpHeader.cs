/*
 * HTTP header name that carries the self-completion token.
 */
namespace CoreLibrary.App
{
    public static class SelfCompHttpHeader
    {
        public const string XLormeniaSelfCompletionToken = "X-Lormenia-Selfcompletiontoken";
    }
}
