/*
 * Project kinds with explicit values 0 to 3. Project is 0, the default.
 */
using System;
using Tortebex.Framework.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Core.Common
{
    [CLSCompliant(true)]
    public enum LormeniaProjectType
    {
        Project = 0,
        Panel = 1,
        EnterprisePanel = 2,
        ContactDatabase = 3
    }
}
