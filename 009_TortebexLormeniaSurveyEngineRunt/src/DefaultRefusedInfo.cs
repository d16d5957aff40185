/*
 * Serializable data carrier that pairs a question id with the precodes of that question's default
 * answer and its refused answer, and exposes them through IDefaultAndRefusedInfo.
 */
using System.Runtime.Serialization;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    [DataContract]
    public class DefaultRefusedInfo : IDefaultAndRefusedInfo
    {
        [DataMember]
        public string QuestionId { get; set; }

        [DataMember]
        public string DefaultAnswerPrecode { get; set; }

        [DataMember]
        public string RefusedAnswerPrecode { get; set; }
    }
}
