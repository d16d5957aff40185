/*
 * Orders for traversing items (as-is, random, rotated, alphabetic or flipped), with values 0 to 4.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum TraverseOrderType
    {
        InOrder = 0,

        Randomize = 1,

        Rotate = 2,

        Alphabetic = 3,

        Flip = 4
    };
}
