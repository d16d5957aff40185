/*
 * Holds AuthenticateApiUser, which takes no arguments and performs no action.
 */
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.Core.Common.SurveyEngine
{
    public static class AuthenticationUtil
    {
        public static void AuthenticateApiUser() { }
    }
}
