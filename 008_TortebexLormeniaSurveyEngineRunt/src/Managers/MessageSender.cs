/*
 * Sends email and formats recipients through the IEmailService resolved from the service locator
 * under an empty name on each call.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal class MessageSender
    {
        /// <summary>
        /// The three values are wrapped in one EmailMessage and sent.
        /// </summary>
        internal static void SendMessage(string subject, string recipients, string body)
        {
            ServiceLocator.Locator
                .GetService<IEmailService>("")
                .SendEmail(new EmailMessage(){ Subject = subject, Recipients = recipients, Body = body });
        }

        internal static string FormatRecipients(string recipient)
        {
            return ServiceLocator.Locator
                .GetService<IEmailService>("")
                .FormatRecipients(recipient);
        }
    }
}
