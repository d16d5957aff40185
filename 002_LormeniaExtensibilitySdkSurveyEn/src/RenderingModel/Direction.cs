/*
 * Describes one navigation control by form key, value and enabled flag; Enabled is written even
 * when false.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class Direction
    {
        [DataMember(Order = 2)]
        public string Key { get; set; }

        [DataMember(Order = 3)]
        public string Value { get; set; }

        [DataMember(Order = 4)]
        public bool Enabled { get; set; }
    }
}
