using System;
using Tortebex.Framework.Common.Resources;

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

        /// <summary>
        /// Looks the message up in the "ExceptionMsg" resources beside the sender's type. Where
        /// those resources are not built in, the message id stands as the message.
        /// </summary>
        private static string GetMessage(object sender, string messageId, params object[] args)
        {
            try
            {
                return ResourceReader.GetResourceText(messageId, sender.GetType(), "ExceptionMsg", args) ?? messageId;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return messageId;
            }
        }
    }
}
