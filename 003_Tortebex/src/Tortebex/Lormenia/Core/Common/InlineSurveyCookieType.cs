using System;
using Tortebex.Framework.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Enum to determine if survey cookies should be used.
    /// </summary>
    [CLSCompliant(true)]
    public enum InlineSurveyCookieType
    {
        /// <summary>
        /// NoCookie = 0 is the default, so an unset value disables the cookie.
        /// </summary>
        NoCookie = 0,
        BlockRepeatRespondent = 1,
        RememberRespondent = 2
    }
}
