/*
 * Pairs a link target with its display text; both are written even when null.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class ContinueLink
    {
        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Text { get; set; }
    }
}
