/*
 * Mutable pair that gives one drop-down entry a translatable style name and a layout type. Both
 * values are set by the constructor and can be reassigned later through the properties.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class DropDownElement
    {
        public DropDownElement(XlatStr styleName, LayoutType elementType)
        {
            this.styleName = styleName;
            this.elementType = elementType;
        }

        XlatStr styleName;
        LayoutType elementType;

        public XlatStr StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        public LayoutType ElementType
        {
            get { return elementType; }
            set { elementType = value; }
        }
    }
}
