/*
 * Serializable error entry: an optional QuestionId, left out when null, and a Messages collection
 * that is always written.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class QuestionError
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false)]
        public string QuestionId { get; set; }

        [DataMember(Order = 2)]
        public MessageCollection Messages { get; set; }
    }
}
