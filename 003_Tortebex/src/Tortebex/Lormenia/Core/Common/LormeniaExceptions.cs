using System;

namespace Tortebex.Lormenia.Core.Common
{
    public partial class LormeniaExceptions
    {
        /// <summary>
        /// The message text comes from GetMessage using the sender and the message id, with args
        /// filling in its placeholders.
        /// </summary>
        public static InvalidOperationException NewInvalidOperationException(object sender, string messageId, params object[] args)
        {
            return new InvalidOperationException(GetMessage(sender, messageId, args));
        }
    }
}
