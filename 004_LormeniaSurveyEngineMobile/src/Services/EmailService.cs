/*
 * Turns engine mail and error messages into records handed to data managers. SendMailMessage
 * converts a MailMessage into an Email and passes it, with the project id, to
 * EmailDataManager.AddEmail. SendEmail turns an EmailMessage into a BugReport and stores it
 * through BugReportDataManager. CreateBugReport adds machine, runtime and OS details and the text
 * of the application configuration file. A new data manager is created on each call, so no
 * instance state is shared between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Lormenia.SurveyEngine.Mobile.Data;
using Tortebex.Lormenia.Authoring.Capi;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class EmailService : IEmailService
    {
        /// <summary>
        /// companyId and surveyChannel are not read, and nothing in this method transmits the
        /// message; the Email only goes to AddEmail.
        /// </summary>
        public void SendMailMessage(string projectId, int companyId, MailMessage mailMessage, int bodyFormat, string bodyHtml, Tortebex.Lormenia.SurveyChannels surveyChannel)
        {
            var email = CreatEmail(mailMessage, bodyFormat, bodyHtml);
            var emailDataManager = new EmailDataManager();
            emailDataManager.AddEmail(projectId, email);
        }

        public void SendEmail(EmailMessage emailMessage)
        {
            // A user code error is filed as SurveyEngineUserCode; any other error is filed as
            // SurveyEngine.
            var bugReport = CreateBugReport(
                                (emailMessage.IsUserCodeError)
                                        ? BugReportCategory.SurveyEngineUserCode
                                        : BugReportCategory.SurveyEngine,
                                emailMessage.Subject,
                                emailMessage.Body);
            // Without recipients, the report keeps its default ScriptingErrorRecipient.
            if (emailMessage.Recipients != null)
            {
                bugReport.ScriptingErrorRecipient = emailMessage.Recipients;
            }
            // .Value is read only after the null check, so a missing interviewer id leaves the
            // report's default in place.
            if (emailMessage.InterviewerId != null)
            {
                bugReport.InterviewerId = emailMessage.InterviewerId.Value;
            }

            var bugReportDataManager = new BugReportDataManager();
            bugReportDataManager.AddBugReport(bugReport);
        }

        /// <summary>
        /// Replaces semicolon separators with commas, so "a;b;c" becomes "a,b,c". Null or empty
        /// input gives an empty string.
        /// </summary>
        public string FormatRecipients(string recipient)
        {
            if (!string.IsNullOrEmpty(recipient))
            {
                return recipient.Replace(";", ",");
            }
            return "";
        }

        /// <summary>
        /// mailMessage.From must be set, because ToString is called on it. Each To, CC and Bcc
        /// address becomes a string, and an empty collection gives an empty array.
        /// </summary>
        private static Email CreatEmail(MailMessage mailMessage, int bodyFormat, string bodyHtml)
        {
            var email = new Email
            {
                Subject = mailMessage.Subject,
                From = mailMessage.From.ToString(),
                Body = mailMessage.Body,
                BodyFormat = bodyFormat,
                BodyHtml = bodyHtml,
                CodePage = mailMessage.BodyEncoding.CodePage,
                To = mailMessage.To.Select(item => item.ToString()).ToArray(),
                CC = mailMessage.CC.Select(item => item.ToString()).ToArray(),
                Bcc = mailMessage.Bcc.Select(item => item.ToString()).ToArray()
            };
            return email;
        }

        /// <summary>
        /// Timestamp is local time from DateTime.Now, and the new Guid gives each report its own
        /// id.
        /// </summary>
        private static BugReport CreateBugReport(BugReportCategory category, string failureReason, string details)
        {
            var bugReport = new BugReport
                                {
                                    BugReportId = Guid.NewGuid(),
                                    Timestamp = DateTime.Now,
                                    ClrVersion = Environment.Version.ToString(),
                                    FailureReason = failureReason,
                                    MachineName = Environment.MachineName,
                                    Category = category,
                                    Details = details,
                                    OSVersion = Environment.OSVersion.ToString()
                                };

            // GetData returns object, and the as cast yields null for a missing or non-string
            // entry, which leads to the placeholder text below.
            var configurationFile = AppContext.GetData("APP_CONFIG_FILE") as string;
            if (!string.IsNullOrEmpty(configurationFile) && File.Exists(configurationFile))
            {
                // The whole file is copied into the report, and the using block closes the reader
                // even if ReadToEnd throws.
                using (var sr = new StreamReader(configurationFile))
                {
                    bugReport.ConfigurationFile = sr.ReadToEnd();
                }
            }
            else
            {
                bugReport.ConfigurationFile = "config file not found";
            }

            return bugReport;
        }
    }
}
