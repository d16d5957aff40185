/*
 * Carries the settings of an email statement. These are per-language address, name, subject and
 * body texts as LangObj values, send-format flags, and the set of languages with a default.
 * GetUserLanguage picks which language to use for a respondent. Traverse passes the statement to
 * the converter's EmailAction.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
    [Serializable]
    public class EmailStmt : BlockStatement, IConvertable
    {
        public string Id { get; set; }

        public LangObj To { get; set; }

        public LangObj From { get; set; }

        public LangObj Cc { get; set; }

        public LangObj Bcc { get; set; }

        public LangObj ReplyTo { get; set; }

        public LangObj DisplayName { get; set; }

        public LangObj ReplyToDisplayName { get; set; }

        public LangObj Subject { get; set; }

        public LangObj HtmlBody { get; set; }

        public LangObj PlainTextBody { get; set; }

        /// <summary>
        /// True only when both the HTML and plain text flags are set.
        /// </summary>
        public bool MultiPartEmail
        {
            get
            {
                return SendAsHtml && SendAsPlainText;
            }
        }

        public bool SendAsPlainText { get; set; }

        public bool SendAsHtml { get; set; }

        public bool DisableSendOnBackward { get; set; }

        public int DefaultLanguage { get; set; }

        public ArrayList Languages { get; set; }

        /// <summary>
        /// Gives every LangObj property a new, non-null instance. Id and Languages are left unset.
        /// </summary>
        public EmailStmt()
        {
            To = new LangObj();
            From = new LangObj();
            Cc = new LangObj();
            Bcc = new LangObj();
            Subject = new LangObj();
            HtmlBody = new LangObj();
            PlainTextBody = new LangObj();
            ReplyTo = new LangObj();
            DisplayName = new LangObj();
            ReplyToDisplayName = new LangObj();
        }

        /// <summary>
        /// Uses the respondent's language when Languages contains it, otherwise DefaultLanguage.
        /// With Languages {1, 3} and default 1, respondent 3 gives 3 and respondent 2 gives 1.
        /// Languages must be assigned before this is called.
        /// </summary>
        public int GetUserLanguage(int respondentLang)
        {
            int lang = DefaultLanguage;
            if (Languages.Contains(respondentLang))
            {
                lang = respondentLang;
            }

            return lang;
        }

        object IConvertable.ScratchBuf
        {
            get { return scratchBuf; }
            set { scratchBuf = value; }
        }

        void IConvertable.Traverse(IParseTreeConverter converter)
        {
            converter.EmailAction(this);
        }
    }
}
