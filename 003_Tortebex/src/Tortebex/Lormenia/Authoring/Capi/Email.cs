using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using Tortebex.Framework;


namespace Tortebex.Lormenia.Authoring.Capi
{
    /// <summary>
    /// Email object
    /// </summary>
    [Serializable]
    [WSIgnore]
    public class Email
    {
        private string subject;
        private string body;
        private string from;
        private string[] to;
        private string[] cc;
        private string[] bcc;
        private int bodyFormat;
        private string bodyHtml;
        private int codePage;

        private string projectId;
        private string emailSender;
        private string emailRecipient;
        private string outputFileName;

        ///<exclude/>
        public Email()
        {
        }

        #region Properties
        /// <summary>
        /// Current project id
        /// </summary>
        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }
        /// <summary>
        /// Email sender
        /// </summary>
        public string EmailSender
        {
            get { return emailSender; }
            set { emailSender = value; }
        }
        /// <summary>
        /// Output file name
        /// </summary>
        public string OutputFileName
        {
            get { return outputFileName; }
            set { outputFileName = value; }
        }
        /// <summary>
        /// Email recipient
        /// </summary>
        public string EmailRecipient
        {
            get { return emailRecipient; }
            set { emailRecipient = value; }
        }
        /// <summary>
        /// Subject
        /// </summary>
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        /// <summary>
        /// Text email body
        /// </summary>
        public string Body
        {
            get { return body; }
            set { body = value; }
        }
        /// <summary>
        /// Email sender
        /// </summary>
        public string From
        {
            get { return from; }
            set { from = value; }
        }
        /// <summary>
        /// Email receivers
        /// </summary>
        public string[] To
        {
            get { return to; }
            set { to = value; }
        }
        /// <summary>
        /// Carbon copy receivers, or an empty array if cc == null
        /// </summary>
        /// <remarks>
        /// This propery will never return null - if the field has not been initialized, 
        /// or initialized to null, an empty array will be returned.
        /// 
        /// This is to emulate the previous behaviour. Future implementations
        /// are free to change this behaviour.
        /// </remarks>
        public string[] CC
        {
            // To has no such fallback. It stays null until set, and ToSystemMailMessage needs it
            // set.
            get { return cc != null ? cc : new String[] { }; }
            set { cc = value; }
        }
        /// <summary>
        /// Blind carbon copy receivers, or an empty array if bcc == null
        /// </summary>
        /// <remarks>
        /// This propery will never return null - if the field has not been initialized, 
        /// or initialized to null, an empty array will be returned.
        /// 
        /// This is to emulate the previous behaviour. Future implementations
        /// are free to change this behaviour.
        /// </remarks>
        public string[] Bcc
        {
            get { return bcc != null ? bcc : new String[] { }; }
            set { bcc = value; }
        }
        /// <summary>
        /// The format of the email body
        /// </summary>
        public int BodyFormat
        {
            get { return bodyFormat; }
            set { bodyFormat = value; }
        }
        /// <summary>
        /// HTML email body
        /// </summary>
        public string BodyHtml
        {
            get { return bodyHtml; }
            set { bodyHtml = value; }
        }
        /// <summary>
        /// Code page used to encode email body
        /// </summary>
        public int CodePage
        {
            get { return codePage; }
            set { codePage = value; }
        }
        #endregion

        /// <summary>
        /// Builds a new MailMessage on each call, and the caller owns and disposes it. From must be
        /// a valid address, since null or malformed input throws from MailAddress.
        /// </summary>
        public MailMessage ToSystemMailMessage()
        {
            MailMessage mailMessage = new MailMessage
                                          {
                                              Subject = subject,
                                              Body = body,
                                              From = new MailAddress(from)
                                          };

            // Format 2 adds bodyHtml as a UTF-8, quoted-printable alternate view, while Body stays
            // the main body. Format 0 marks Body itself as HTML. Any other value leaves Body as
            // plain text.
            if (bodyFormat == 2)
            {
#pragma warning disable 612,618
                var htmlView = AlternateView.CreateAlternateViewFromString(bodyHtml, Encoding.UTF8, MediaTypeNames.Text.Html);
#pragma warning restore 612,618
                htmlView.TransferEncoding = TransferEncoding.QuotedPrintable;
                mailMessage.AlternateViews.Add(htmlView);
            }
            else
            {
                mailMessage.IsBodyHtml = bodyFormat == 0;
            }

            // -1 selects UTF-8. Any other value goes to Encoding.GetEncoding, which throws for an
            // unknown code page. An unset code page is 0 and is passed on rather than treated as
            // UTF-8.
            mailMessage.BodyEncoding = codePage == -1 ? Encoding.UTF8 : Encoding.GetEncoding(codePage);

            // Each address is parsed separately, and one malformed entry throws FormatException,
            // so no message is returned. CC and Bcc may be empty, but To must not be null.
            foreach (string toEmail in To)
            {
                mailMessage.To.Add(new MailAddress(toEmail));
            }
            foreach (string ccEmail in CC)
            {
                mailMessage.CC.Add(new MailAddress(ccEmail));
            }
            foreach (string bccEmail in Bcc)
            {
                mailMessage.Bcc.Add(new MailAddress(bccEmail));
            }
            return mailMessage;
        }
    }
}
