/*
 * Declares e-mail sending in two forms: from a System.Net.Mail MailMessage with project, company,
 * body format, HTML body and channel, or from an EmailMessage. It also formats recipient strings.
 */
using System.Net.Mail;
using Tortebex.Lormenia.Authoring.Capi;
using Lormenia.Extensibility.Sdk.SurveyEngine;
using Tortebex.Lormenia;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IEmailService
	{
        void SendMailMessage(string projectId, int companyId, MailMessage mailMessage, int bodyFormat, string bodyHtml, SurveyChannels surveyChannel);
		void SendEmail(EmailMessage emailMessage);
        string FormatRecipients(string recipient);
	}
}
