/*
 * Linked project kinds. None is 3, so the default value 0 names no member.
 */
using System;
using Tortebex.Framework.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Core.Common
{
    [CLSCompliant(true)]
    public enum LinkedProjectType
    {
        RegistrationProject = 1,

        UpdateProfileProject = 2,

        None = 3
    }
}
