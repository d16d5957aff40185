/*
 * Operating systems known to CAPI authoring, implicitly numbered 0 to 2.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.CAPI
{
    public enum OsName
    {
        Windows,

        Android,

        iOS
    }
}
