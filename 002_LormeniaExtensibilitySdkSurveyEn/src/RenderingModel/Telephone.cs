/*
 * Describes a telephony step: a command type from the authoring schema, an optional overriding
 * number, whether dialing is allowed, and a transfer resource. The command type is always written;
 * the rest are written only when not null or false.
 */
using System;
using System.Runtime.Serialization;
using Tortebex.Lormenia.Authoring.Schema.Telephony;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Telephone : Question
    {
        [DataMember(Order = 1)]
        public TelephoneCommandType TelephoneCommandType { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public string OverridenTelephone { get; set; }

        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public bool AllowDialing { get; set; }

        [DataMember(Order = 4, IsRequired = false, EmitDefaultValue = false)]
        public string TransferResource { get; set; }
    }
}
