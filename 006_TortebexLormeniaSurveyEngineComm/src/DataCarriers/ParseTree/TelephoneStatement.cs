/*
 * Parse-tree node carrying a telephony command type and its Telephone visual element. Traverse
 * sends it to the converter's TeleponeAction, the name the converter interface uses.
 */
using System;

using Tortebex.Lormenia.Authoring.Schema.Telephony;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
    [Serializable]
    public class TelephoneStatement: BlockStatement, IConvertable
    {
        public TelephoneCommandType TelephoneCommandType { get; set; }
        public Telephone TelephoneVisualElement { get; set; }
        object IConvertable.ScratchBuf { get { return scratchBuf; } set { scratchBuf = value; } }

        void IConvertable.Traverse(IParseTreeConverter converter) => converter.TeleponeAction(this);
    }
}
