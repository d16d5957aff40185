/*
 * Extends the activity log filter with user, object name, object id and minimum-duration criteria,
 * stored as unchecked strings. ToString appends these after the base text. XML round trips use the
 * inherited Serialize with the type-specific Deserialize.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Core.Common.CATI
{
    [Serializable]
    public class CatiManagementActivityLogFilter : CatiActivityLogFilter
    {
        public string UserId
        {
            get;
            set;
        }

        public string ObjectName
        {
            get;
            set;
        }

        public string ObjectId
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
            sb.AppendLine(String.Format("Object Name = {0}", ObjectName));
            sb.AppendLine(String.Format("Object ID = {0}", ObjectId));
            sb.AppendLine(String.Format("User ID = {0}", UserId));
            sb.AppendLine(String.Format("Minimum Duration = {0}", MinimumDuration));
            
            return sb.ToString();
        }


        /// <summary>
        /// Reads XML produced by Serialize on this type. A document whose root element does not
        /// match this type makes XmlSerializer throw InvalidOperationException, and the DTD rules
        /// come from the inherited reader factory.
        /// </summary>
        public static new CatiManagementActivityLogFilter Deserialize(string value)
        {
            using (StringReader textReader = new StringReader(value))
            using (XmlReader xmlReader = CreateSafeReader(textReader))
            {
                var serializer = new XmlSerializer(typeof(CatiManagementActivityLogFilter));
                return serializer.Deserialize(xmlReader) as CatiManagementActivityLogFilter;
            }
        }
    }
}
