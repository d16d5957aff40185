/*
 * Implements ISsoService with members that each throw NotImplementedException. No generic SSO user
 * check, parameter lookup, decryption or validation can run through it.
 */
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using System.Collections;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummySsoService : ISsoService
    {
        public bool IsGenericSsoUser()
        {
            throw new System.NotImplementedException();
        }

        public int GetGenericSsoCompanyParameterValue()
        {
            throw new System.NotImplementedException();
        }

        public string GetGenericSsoKeyParameterValue()
        {
            throw new System.NotImplementedException();
        }

        public string GetGenericSsoInitializationVectorParameterValue()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Neither DecryptGenericSsoParams overload decrypts anything; both throw before the
        /// encrypted text, key or initialization vector is read.
        /// </summary>
        public Hashtable DecryptGenericSsoParams(int companyId, string encryptedParams, string initializationVector)
        {
            throw new System.NotImplementedException();
        }

        public bool ValidateGenericSsoParams(Hashtable decryptedParams)
        {
            throw new System.NotImplementedException();
        }

        public Hashtable GetDecryptedSsoParameters()
        {
            throw new System.NotImplementedException();
        }

        public Hashtable DecryptGenericSsoParams(string companyAesKey, string externalSid, string initializationVector)
        {
            throw new System.NotImplementedException();
        }
    }
}
