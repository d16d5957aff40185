/*
 * Uploads the stored emails for one server and project, then clears them. ProcessSync reads the
 * project's emails and splits them through GetMobileEmails into plain emails and PDF emails. It
 * sends the plain batch and then the PDF batch, each as one request, and removes all of the
 * project's emails only when both batches succeed. Each batch method returns true for an empty
 * list without sending a request, so a run with only one kind of email can still clear the store.
 */
using System;
using System.Collections.Generic;
using Lormenia.Capi.Mobile.Common.Model;
using Lormenia.Capi.Mobile.Common.Payloads;
using Lormenia.SurveyEngine.Mobile.Data;
using Tortebex.Lormenia.Authoring.Capi;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public class UploadEmailTask : BaseSelfCompleteSyncTask
    {
        /// <summary>
        /// Selects which stored emails are read and removed, and is written onto every plain email
        /// sent.
        /// </summary>
        public string ProjectId { get; set; }
        public UploadEmailTask() : base()
        {
            TaskErrored += OnTaskErrored;
        }
        protected override void Initialize()
        {
            base.Initialize();
            ResponseOptions = new HttpResponseOptions
            {
                InfoDictionary = GetInfoDictionary(),
                SeeOtherAsOk = true,
                ErrorMessage = "Failed to uploading emails."
            };
        }
        
        private void OnTaskErrored(object sender, SyncTaskEventArgs args)
        {
            EventLogger.SyncError(ResponseOptions.InfoDictionary, args);
        }
        protected override void ProcessSync()
        {
            EmailDataManager emailDataManager = new EmailDataManager(MultiServerManager.Instance.GetPathProvider(ServerInfoId));
            IList<Email> emails = emailDataManager.GetEmails(ProjectId);
            // With no emails, nothing is sent and nothing is removed.
            if (emails.Count == 0)
            {
                return;
            }
            List<MobileEmail> mobileEmails;
            List<MobilePdfEmail> mobilePdfEmails;
            GetMobileEmails(emails, out mobileEmails, out mobilePdfEmails);

            // The && short-circuits, so the PDF batch is not sent when the plain batch fails, and
            // nothing is removed. For example, 2 plain and 1 PDF email with a failed plain upload
            // leave all 3 stored.
            if (UploadEmails(mobileEmails) && UploadPdfEmails(mobilePdfEmails))
            {
                // Removal covers the whole project at once, not only the individual emails that
                // were sent.
                emailDataManager.RemoveAllEmails(ProjectId);
            }
        }

        private bool UploadPdfEmails(IList<MobilePdfEmail> mobilePdfEmails)
        {
            if(mobilePdfEmails.Count == 0)
            {
                return true;
            }
            // Stays false unless the success callback runs and the server reports the PDF emails
            // as sent.
            bool isProcessSuccess = false;
            using (var request = HttpRequestFactory.UploadPdfEmails(GetSelfCompleteToken(), GetServerHost(), mobilePdfEmails))
            {
                request.ProcessResponse<MobileEmailInfo>(ResponseOptions, (response, reportInfo) =>
                {
                    EventLogger.SyncInfo(reportInfo.IsSentSuccessfully ? "PDF emails uploading is successfully finished." : "PDF emails uploading is fail.", ResponseOptions.InfoDictionary);
                    isProcessSuccess = reportInfo.IsSentSuccessfully;
                });
            }

            return isProcessSuccess;
        }

        private bool UploadEmails(IList<MobileEmail> mobileEmails)
        {
            if (mobileEmails.Count == 0)
            {
                return true;
            }
            // False unless the callback runs and IsSentSuccessfully is true.
            bool isProcessSuccess = false;
            using (var request = HttpRequestFactory.UploadEmails(GetSelfCompleteToken(), GetServerHost(), mobileEmails))
            {
                request.ProcessResponse<MobileEmailInfo>(ResponseOptions, (response, reportInfo) =>
                {
                    EventLogger.SyncInfo(reportInfo.IsSentSuccessfully ? "Emails uploading is successfully finished." : "Emails uploading is fail.", ResponseOptions.InfoDictionary);
                    isProcessSuccess = reportInfo.IsSentSuccessfully;
                });
            }
            return isProcessSuccess;
        }

        private void GetMobileEmails(IEnumerable<Email> emails, out List<MobileEmail> mobileEmails, out List<MobilePdfEmail> mobilePdfEmails)
        {
            mobileEmails = new List<MobileEmail>();
            mobilePdfEmails = new List<MobilePdfEmail>();
            foreach (var email in emails)
            {
                // Routing uses the email's own ProjectId: null or empty means a plain email, and
                // any other value means a PDF email.
                if (String.IsNullOrEmpty(email.ProjectId))
                {
                    mobileEmails.Add(ConvertEmailToMobileEmail(email));
                }
                else
                {
                    mobilePdfEmails.Add(ConvertEmailToMobilePdfEmail(email));
                }
            }
        }

        /// <summary>
        /// PDF emails keep their own ProjectId, take the sender from EmailSender, and get a single
        /// recipient from EmailRecipient. CC and BCC are not carried over.
        /// </summary>
        private MobilePdfEmail ConvertEmailToMobilePdfEmail(Email email)
        {
            var mobilePdfEmail = new MobilePdfEmail();
            mobilePdfEmail.ProjectId = email.ProjectId;
            mobilePdfEmail.Subject = email.Subject;
            mobilePdfEmail.BodyText = email.Body;
            mobilePdfEmail.BodyHtml = email.BodyHtml;
            mobilePdfEmail.From = email.EmailSender;
            mobilePdfEmail.To = new string[] { email.EmailRecipient };
            mobilePdfEmail.OutputFileName = email.OutputFileName;
            return mobilePdfEmail;
        }
        
        private MobileEmail ConvertEmailToMobileEmail(Email email)
        {
            // Plain emails take this task's ProjectId, since the stored email's ProjectId is empty
            // for this kind. BodyFormat is cast to the payload's BodyFormat enum, and CodePage
            // becomes Encoding.
            return new MobileEmail
            {
                ProjectId = ProjectId,
                Subject = email.Subject,
                Type = (BodyFormat)email.BodyFormat,
                BodyText = email.Body,
                BodyHtml = email.BodyHtml,
                From = email.From,
                To = email.To,
                CC = email.CC,
                BCC = email.Bcc,
                Encoding = email.CodePage
            };
        }
    }
}
