/*
 * Extends the activity log filter with include and exclude keyword text. Its readable form is the
 * base text followed by the two keyword lines.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Core.Common.CATI
{
    [Serializable]
    public class CatiEventLogFilter : CatiActivityLogFilter
    {
        public string IncludeKeyword
        {
            get;
            set;
        }

        public string ExcludeKeyword
        {
            get;
            set;
        }


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine(String.Format("Include Keywords = {0}", IncludeKeyword));
            sb.AppendLine(String.Format("Exclude Keywords = {0}", ExcludeKeyword));
            return sb.ToString();
        }


        /// <summary>
        /// Hides the base Deserialize because XML written by Serialize on this type has this type's
        /// root element. It uses the inherited reader factory, so the DTD settings are the same.
        /// </summary>
        public static new CatiEventLogFilter Deserialize(string value)
        {
            using (StringReader textReader = new StringReader(value))
            using (XmlReader xmlReader = CreateSafeReader(textReader))
            {
                var serializer = new XmlSerializer(typeof(CatiEventLogFilter));
                return serializer.Deserialize(xmlReader) as CatiEventLogFilter;
            }
        }
    }
}
