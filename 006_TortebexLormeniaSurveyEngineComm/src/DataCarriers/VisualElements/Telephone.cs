/*
 * Represents a telephony step as a visual element. It carries a command type, an override phone
 * text, a dialing flag and a transfer resource, and Traverse hands the element to the renderer's
 * RenderTelephone.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.Authoring.Schema.Telephony;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class Telephone : VisualElement
    {
        /// <summary>
        /// This constructor leaves TelephoneCommandType at the enum's zero value.
        /// </summary>
        public Telephone(string id)
            : base(id)
        { }

        public Telephone(string id, TelephoneCommandType commandType)
            : base(id)
        {
            TelephoneCommandType = commandType;
        }

        public TelephoneCommandType TelephoneCommandType
        {
            get;
            set;
        }

        public XlatStr OverridenTelephone 
        {
            get; 
            set;
        }

        public bool AllowDialing 
        { 
            get;
            set;
        }

        public XlatStr TransferResource 
        {
            get;
            set;
        }

        public override void Traverse(IVisualElementRenderer renderer)
        {
            renderer.RenderTelephone(this);
        }
    }
}
