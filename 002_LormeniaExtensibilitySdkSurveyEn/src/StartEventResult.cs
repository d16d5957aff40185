/*
 * An immutable status and data pair set by the constructor.
 */
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    [DataContract(Namespace = "")]
    public class StartEventResult
    {
        /// <summary>
        /// The private fields are the data members, so they serialize under the names status and
        /// data, and deserialization sets them without calling the constructor.
        /// </summary>
        [DataMember]
        private readonly StartEventStatus status;

        [DataMember]
        private readonly string data;

        public StartEventResult(StartEventStatus status, string data)
        {
            this.status = status;
            this.data = data;
        }

        public StartEventStatus Status { get { return status; } }

        public string Data { get { return data; } }
    }
}
