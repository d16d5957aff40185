/*
 * Directive kinds with explicit values 0 to 9; the first six carry Description attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum DirectiveDataType
    {
        [Description("DIRECTIVEDETAIL_LAYOUT_MULTIPLE")]
        Multiple = 0,

        [Description("DIRECTIVEDETAIL_LAYOUT_SINGLE")]
        Single = 1,

        [Description("DIRECTIVEDETAIL_LAYOUT_PROGRESSBARBEGIN")]
        ProgressbarBegin = 2,

        [Description("DIRECTIVEDETAIL_LAYOUT_PROGRESSBAREND")]
        ProgressbarEnd = 3,

        [Description("DIRECTIVEDETAIL_LAYOUT_NOBACKBUTTON")]
        NoBackButton = 4,

        [Description("DIRECTIVEDETAIL_LAYOUT_ALLOWBACKBUTTON")]
        AllowBackButton = 5,
        /// <summary>
        /// Members from here on have no Description attribute, so code reading that attribute gets
        /// none for them.
        /// </summary>
        resetproperty = 6,
        record = 7,
        variable = 8,
        QD = 9
    };
}
