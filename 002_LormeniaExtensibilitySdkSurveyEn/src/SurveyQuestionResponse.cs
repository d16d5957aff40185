/*
 * Wraps one question, serialized as a Question element and left out when null, along with an
 * exception and an HTTP status that are not serialized.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    [DataContract(Namespace = "")]
    public class SurveyQuestionResponse
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false, Name = "Question")]
        public Question SurveyQuestion { get; set; }

        public Exception Exception { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
