/*
 * Abstract base for media capture questions, holding the answer Value, the minimum and maximum
 * durations in seconds and the captured media URL; each member is left out of output when null or
 * zero.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public abstract class MediaCaptureQuestion : Question
    {
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int MinDurationInSeconds { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int MaxDurationInSeconds { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CapturedMediaURL { get; set; }
    }
}
