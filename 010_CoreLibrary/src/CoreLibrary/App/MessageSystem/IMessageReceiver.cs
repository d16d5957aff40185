/*
 * A receiver lists the message types it accepts and processes each Message it is given.
 */
using System.Collections.Generic;

namespace CoreLibrary.App.MessageSystem
{
    public interface IMessageReceiver
    {
        List<MessageType> ReceiveTypes { get; }

        void ProcessMessage(Message param);
    }
}
