/*
 * Builds the query string that carries an encrypted external-respondent identity. The user id and
 * any extra variables are joined into semicolon-terminated name=value pairs. The result is
 * encrypted with the company AES key, URL-encoded into the __extsid__ parameter, and followed by
 * an optional language parameter.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Services;
using System.Text;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal class ExternalRespondentQueryProvider
    {
        private const string ExternalRespondentId = "externalrespondentid";
        private readonly string _companyAesKey;

        public ExternalRespondentQueryProvider(string companyAesKey)
        {
            _companyAesKey = companyAesKey;
        }

        public string GetQuery(string userId, Dictionary<string, string> variablesAndValues, int? language)
        {
            string encryptedExternalRespondentSid = HttpUtil.UrlEncode(GetExternalRespondnetSid(userId, variablesAndValues));

            // With a language of 2 the result reads "__extsid__=<encoded>&l=2"; with no language
            // the l parameter is left out.
            string res = string.Format("{0}={1}", "__extsid__", encryptedExternalRespondentSid);
            if (language.HasValue)
            {
                res += string.Format("&{0}={1}", "l", language);
            }

            return res;
        }

        public string GetExternalRespondnetSid(string userId, Dictionary<string, string> variablesAndValues)
        {
            StringBuilder sb = new StringBuilder();
            
            // The user id always comes first, so for user "u7" and {"age":"30"} the plain text is
            // "externalrespondentid=u7;age=30;".
            sb.AppendFormat("{0}={1};", ExternalRespondentId, userId);

            // Pairs follow the dictionary's enumeration order; names and values are written as
            // given, without escaping.
            foreach (string key in variablesAndValues.Keys)
            {
                sb.AppendFormat("{0}={1};", key, variablesAndValues[key]);
            }

            return SecurityServices.EncryptStringRijndael(sb.ToString(), _companyAesKey);
        }
    }
}
