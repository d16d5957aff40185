/*
 * Extends the activity log filter with project, interviewer, interview and minimum-duration
 * criteria, all held as strings without parsing or checks. ToString prints the base text and then
 * these four values. XML round trips use the inherited Serialize together with the hiding
 * Deserialize below.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Core.Common.CATI
{
    [Serializable]
    public class CatiInterviewerActivityLogFilter : CatiActivityLogFilter
    {
        public string ProjectId
        {
            get;
            set;
        }

        public string InterviewerId
        {
            get;
            set;
        }

        public string InterviewId
        {
            get;
            set;
        }

        public string MinimumDuration
        {
            get;
            set;
        }


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());            
            sb.AppendLine(String.Format("Project ID = {0}", ProjectId));
            sb.AppendLine(String.Format("Minimum Duration = {0}", MinimumDuration));
            sb.AppendLine(String.Format("Interviewer ID = {0}", InterviewerId));
            sb.AppendLine(String.Format("Interviewer Name = {0}", InterviewId));
            return sb.ToString();
        }


        /// <summary>
        /// Must be called through this class name, because XML from this type has a root element
        /// the base Deserialize does not accept. The result carries both the inherited criteria and
        /// the four extra values.
        /// </summary>
        public static new CatiInterviewerActivityLogFilter Deserialize(string value)
        {
            using (StringReader textReader = new StringReader(value))
            using (XmlReader xmlReader = CreateSafeReader(textReader))
            {
                var serializer = new XmlSerializer(typeof(CatiInterviewerActivityLogFilter));
                return serializer.Deserialize(xmlReader) as CatiInterviewerActivityLogFilter;
            }
        }
    }
}
