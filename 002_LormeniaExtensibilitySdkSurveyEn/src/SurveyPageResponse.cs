/*
 * Carries the result of a survey page request: the page, written as a Page element, and a redirect
 * URL, each left out when null.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

namespace Lormenia.Extensibility.Sdk.SurveyEngine
{
    [DataContract(Namespace = "")]
    public class SurveyPageResponse
    {
        [DataMember(Order = 1, IsRequired = false, EmitDefaultValue = false, Name = "Page")]
        public Page SurveyPage { get; set; }

        [DataMember(Order = 2, IsRequired = false, EmitDefaultValue = false)]
        public Uri RedirectUrl { get; set; }

        /// <summary>
        /// Exception, HttpStatusCode and Status have no DataMember, so they are never serialized
        /// and exist only on the in-memory object.
        /// </summary>
        public Exception Exception { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
        public SurveyPageStatus Status { get; set; }
    }
}
