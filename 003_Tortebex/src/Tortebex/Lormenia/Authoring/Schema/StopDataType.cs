/*
 * Survey stop outcomes with explicit values 0 to 3.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum StopDataType
    {
        Complete = 0,

        Screened = 1,

        QuotaFull = 2,

        NoChange = 3
    };
}
