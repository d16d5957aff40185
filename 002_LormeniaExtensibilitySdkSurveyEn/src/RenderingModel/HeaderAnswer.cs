/*
 * Overrides six of Answer's virtual members, each marked to be left out of serialized output when
 * null or false. As auto-properties, the overrides keep their own storage, and reads or writes
 * through an Answer reference reach them.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class HeaderAnswer : Answer
    {
        [DataMember(EmitDefaultValue = false)]
        public override string RightText { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public override bool Exclusive { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public override OtherAnswer Other { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public override bool Selected { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public override string Key { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public override string Value { get; set; }
    }
}
