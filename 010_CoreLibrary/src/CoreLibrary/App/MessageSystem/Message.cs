using System.Collections.Generic;

namespace CoreLibrary.App.MessageSystem
{
    /// <summary>
    /// One message sent through MessageHub: its type and the parameters the receivers read back
    /// with Get.
    /// </summary>
    public class Message
    {
        private readonly Dictionary<MessageParamKey, object> _params = new Dictionary<MessageParamKey, object>();

        public MessageType MessageType { get; }

        public Message(MessageType messageType)
        {
            MessageType = messageType;
        }

        public Message Set(MessageParamKey key, object value)
        {
            _params[key] = value;
            return this;
        }

        /// <summary>
        /// Throws when the message has no such parameter or it holds another type.
        /// </summary>
        public T Get<T>(MessageParamKey key)
        {
            if (!_params.TryGetValue(key, out object value))
            {
                throw new MessageParamNotExistException(key);
            }

            if (value != null && !(value is T))
            {
                throw new InvalidMessageParamTypeException(typeof(T));
            }

            return (T)value;
        }
    }
}
