/*
 * CLS-compliant database formats with explicit values 0 to 6. None is 0, the default.
 */
using System;
using Tortebex.Framework.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Core.Common
{
    [CLSCompliant(true)]
    public enum DatabaseFormatType
    {
        None = 0,
        Classic = 1,
        EnterprisePanel = 2,
        Lormenia125_DBFormat_Supported = 3,
        ContactDatabase = 4,
        Revision = 5,
        MemoryDatabase = 6
    }
}
