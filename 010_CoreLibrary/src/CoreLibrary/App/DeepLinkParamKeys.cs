/*
 * Names of the deep link parameters for the server, the self-completion token and the project id.
 */
namespace CoreLibrary.App
{
    public static class DeepLinkParamKeys
    {
        public const string Server = "server";
        public const string SelfCompleteToken = "selfcompletetoken";
        public const string ProjectId = "projectid";
    }
}
