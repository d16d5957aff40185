/*
 * Produces the question list for a test navigator from a list of question statements. Each entry
 * takes its id from the question and its type from the lower-cased node type name. Its title is in
 * the respondent's language with HTML stripped. Its link comes from ISurveyLinkService, or is null
 * when the respondent has no language or id. GetQuestions materializes the list in statement
 * order, so titles and links are computed once per call.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Framework;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.TestNavigator
{
    public class TestNavigator
    {
        private readonly ISurveyLinkService SurveyLinkService;
        private readonly IRespondent Respondent;

        private readonly SurveyInfo SurveyInfo;
        private readonly IFormInfo RequestInfo;
        readonly List<QuestionStmt> QuestionStmtMap;

        public TestNavigator(ISurveyLinkService surveyLinkService, List<QuestionStmt> questionStmtMap, SurveyInfo surveyInfo, IFormInfo requestInfo, IRespondent respondent)
        {
            SurveyLinkService = surveyLinkService;
            QuestionStmtMap = questionStmtMap;
            SurveyInfo = surveyInfo;
            RequestInfo = requestInfo;
            Respondent = respondent;

        }

        public IEnumerable<Question> GetQuestions()
        {
            return QuestionStmtMap.Select(GetQuestion).ToList();
        }
        
        private Question GetQuestion(QuestionStmt questionStmt)
        {
            // For example, a statement whose NodeType prints as "Single" gives Type "single".
            return new Question
            {
                Id = questionStmt.Question.Id,
                Type = questionStmt.NodeType.ToString().ToLowerInvariant(),
                Title = GetQuestionTitle(questionStmt.Question.Title, Respondent.LanguageId),
                Link = GetQuestionLink(questionStmt.Question.Id)
            };
        }

        /// <summary>
        /// The normal path reads the title through LangObj.get. Any exception switches to the
        /// fallback, and if the fallback finds nothing the title stays "". HTML is stripped in both
        /// cases.
        /// </summary>
        private string GetQuestionTitle(LangObj titleLangObj, int languageId)
        {
            string title = "";
            try
            {
                title = titleLangObj.get(languageId);
            }
            catch  // try to imitate same logic as in JavaScript
            {
                XlatStr xlatStr = titleLangObj.GetObjectByLanguage(languageId) as XlatStr;
                if (xlatStr != null && xlatStr.Elements.Count > 0)
                {
                    // Working on a copy leaves the stored title object unchanged.
                    XlatStr clonedXlatStr = xlatStr.Copy();
                    // Only string elements are kept before ToString. For example, elements "Hello
                    // ", a non-string part and "!" keep just "Hello " and "!".
                    string[] strArray = clonedXlatStr.Elements.OfType<string>().ToArray();
                    clonedXlatStr.Elements.Clear();
                    clonedXlatStr.Elements.AddRange(strArray);
                    title = clonedXlatStr.ToString();
                }
            }

            return StripHtml(title);
        }

        private string GetQuestionLink(string questionId)
        {
            // The link needs both a language and a respondent id. If either is missing, null is
            // returned before the link service is called.
            if (Respondent.LanguageId == -1 || Respondent.RespondentId == null)
            {
                return null;
            }

            IInitialRequestRespondent initialRequestRespondent = Respondent as IInitialRequestRespondent;
            if (initialRequestRespondent != null)
            {
                // The flag is set only on respondents that implement IInitialRequestRespondent,
                // and it is set before the URL is requested.
                initialRequestRespondent.IsGetRespondentUrlCalled = true;
            }

            string url = SurveyLinkService.GetRespondentUrlForExecutionMode(
                SurveyInfo, questionId, false, null,
                null, RequestInfo.SurveyExecutionMode, RequestInfo.ProjectId, Respondent.RespondentId.Value,
                Respondent.Sid, Respondent.LanguageId, RequestInfo);

            // With EnforceHttps on, the built URL's scheme is rewritten to https whatever the
            // service returned.
            if (SurveyInfo.EnforceHttps)
            {
                url = Tortebex.Framework.Common.UriHelper.ChangeUriScheme(url, "https");
            }

            return url;
        }

        private static string StripHtml(string html)
        {
            return ScriptCodeHelper.StripHtml(html);
        }
    }
}
