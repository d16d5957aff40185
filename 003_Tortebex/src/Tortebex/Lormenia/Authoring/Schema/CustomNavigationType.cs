/*
 * Navigation control styles (button, image or reversed actions) with values 0 to 2.
 */
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum CustomNavigationType
    {
        Button = 0,

        Image = 1,
        ReverseActions = 2
    };
}
