/*
 * A list of strings serialized as a Messages element with one Message element per item; it can
 * start empty or as a copy of another sequence.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [CollectionDataContract(Name = "Messages", ItemName = "Message", Namespace = "")]
    public class MessageCollection : List<string>
    {
        public MessageCollection(IEnumerable<string> collection) : base(collection)
        {
        }

        public MessageCollection()
        {
        }
    }
}
