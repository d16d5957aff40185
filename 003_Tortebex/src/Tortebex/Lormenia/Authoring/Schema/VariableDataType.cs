/*
 * Variable kinds with explicit, contiguous values 0 to 19.
 */
using System;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum VariableDataType
    {
        Normal = 0,

        Hidden = 1,

        Background = 2,

        Recoded = 3,

        Panel = 4,

        /// <summary>
        /// Any code that names this member gets an obsolete warning at compile time. Keep its value
        /// 5 so that members 6 onward keep their numbers.
        /// </summary>
        [Obsolete("The OpenTextCoding enumeration element is obsolete. To check if OpenTextCoding is selected, please use the MultiForm.OpenTextCodingField property instead. Reason: A question can be both OpenTextCoding and hidden.")]
        OpenTextCoding = 5,

        Recoding = 6,

        PanelVisible = 7,
        Bool = 8,
        Number = 9,
        List = 10,
        Text = 11,
        Categorical = 12,
        OpenNumeric = 13,
        Date = 14,
        Misc = 15,
        Geo = 16,
        Undefined = 17,
        Open = 18,
        Grid = 19
    };
}
