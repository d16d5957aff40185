using System.Collections.Generic;
using System.Linq;

namespace CoreLibrary.App.MessageSystem
{
    /// <summary>
    /// Delivers each sent message to every registered receiver whose ReceiveTypes holds its type.
    /// </summary>
    public class MessageHub
    {
        private readonly List<IMessageReceiver> _receivers = new List<IMessageReceiver>();

        public static MessageHub Open { get; } = new MessageHub();

        public void RegisterReceiver(IMessageReceiver receiver)
        {
            lock (_receivers)
            {
                if (!_receivers.Contains(receiver))
                {
                    _receivers.Add(receiver);
                }
            }
        }

        public void UnregisterReceiver(IMessageReceiver receiver)
        {
            lock (_receivers)
            {
                _receivers.Remove(receiver);
            }
        }

        /// <summary>
        /// Receivers run on the sending thread, in the order they registered. The list is copied
        /// first, so a receiver may unregister while a message is delivered.
        /// </summary>
        public void Send(Message message)
        {
            List<IMessageReceiver> receivers;
            lock (_receivers)
            {
                receivers = _receivers.ToList();
            }

            foreach (var receiver in receivers.Where(r => r.ReceiveTypes.Contains(message.MessageType)))
            {
                receiver.ProcessMessage(message);
            }
        }
    }
}
