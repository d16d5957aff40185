/*
 * Holds the date range, company, server and event-type criteria for an activity log query, and
 * converts them to a readable text block and to and from XML. Serialize writes whatever runtime
 * type the instance has, but Deserialize here reads only the base root element, so each subclass
 * supplies its own hiding Deserialize. Every Deserialize builds its reader through the protected
 * factory, so all of them use the same DTD settings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Core.Common.CATI
{
    [Serializable]
    public class CatiActivityLogFilter
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string IncludeCompanyIds { get; set; }

        public string ExcludeCompanyIds { get; set; }
        
        public bool ExcludePeriodicalEvents { get; set; }

        public string ServerName
        {
            get;
            set;
        }

        public string NewestOnTop
        {
            get;
            set;
        }

        public string IncludeEventTypes
        {
            get;
            set;
        }

        public string ExcludeEventTypes
        {
            get;
            set;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("Start Date = {0}", StartDate));
            sb.AppendLine(String.Format("End Date = {0}", EndDate));
            sb.AppendLine(String.Format("Include Company IDs = {0}", IncludeCompanyIds));
            sb.AppendLine(String.Format("Exclude Company IDs = {0}", ExcludeCompanyIds));

            sb.AppendLine(String.Format("Server Name = {0}", ServerName));
            bool newestOnTop;
            // TryParse leaves newestOnTop false when parsing fails, so null, empty or any text
            // other than a case-insensitive "true" prints No rather than throwing.
            Boolean.TryParse(NewestOnTop, out newestOnTop);
            sb.AppendLine(String.Format("Newest on Top = {0}", newestOnTop ? "Yes" : "No"));
            sb.AppendLine(String.Format("Include Event Types = {0}", IncludeEventTypes));
            sb.AppendLine(String.Format("Exclude Event Types = {0}", ExcludeEventTypes));
            sb.AppendLine(String.Format("Exclude Periodical Events = {0}", ExcludePeriodicalEvents));
            
            return sb.ToString();
        }

        public string Serialize()
        {
            // Uses the runtime type, so a subclass instance is written with its own root element
            // and extra properties. That XML must be read back with the matching subclass's
            // Deserialize, because the base serializer rejects a different root element.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        public static CatiActivityLogFilter Deserialize(string value)
        {
            using (StringReader textReader = new StringReader(value))
            using (XmlReader xmlReader = CreateSafeReader(textReader))
            {
                var serializer = new XmlSerializer(typeof(CatiActivityLogFilter));
                return serializer.Deserialize(xmlReader) as CatiActivityLogFilter;
            }
        }

        protected static XmlReader CreateSafeReader(TextReader textReader)
        {
            // DTDs are prohibited and no resolver is set, so input containing a DOCTYPE raises an
            // XmlException instead of being processed.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            return XmlReader.Create(textReader, settings);
        }
    }
}
