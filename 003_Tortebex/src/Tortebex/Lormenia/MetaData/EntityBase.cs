/*
 * Base for entities that carry an EntityId and an ETag. The id reaches XML as a string attribute
 * through EntityIdAsString, while ETag is left out of both XML and JSON.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Tortebex.Framework;
using Tortebex.Framework.Node;
using Newtonsoft.Json;

namespace Tortebex.Lormenia.MetaData
{
    [Serializable]
    [DebuggerDisplay("EntityId = {EntityId}, ETag = {ETag}")]
    public abstract class EntityBase : IEntity, IETag
    {
        [XmlAttribute("EntityId")]
        public string EntityIdAsString
        {
            get
            {
                return EntityId == null ? String.Empty : EntityId.Id;
            }
            set
            {
                // Null or empty input leaves the current EntityId as it is rather than clearing
                // it, while the getter reports a missing id as an empty string.
                if (!String.IsNullOrEmpty(value))
                {
                    EntityId = new EntityId(value);
                }
            }
        }

        [XmlIgnore]
        public EntityId EntityId { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public string ETag { get; set; }
    }
}
