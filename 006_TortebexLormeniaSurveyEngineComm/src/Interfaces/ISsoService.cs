/*
 * Reads generic Sso parameters and decrypts them into a Hashtable with an initialization vector,
 * either from a company id or from a key string. ValidateGenericSsoParams then checks the
 * decrypted result.
 */
using System.Collections;
using Lormenia.Extensibility.Sdk.SurveyEngine;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface ISsoService
	{
		bool IsGenericSsoUser();
		int GetGenericSsoCompanyParameterValue();
		string GetGenericSsoKeyParameterValue();
		string GetGenericSsoInitializationVectorParameterValue();
		Hashtable DecryptGenericSsoParams(int companyId, string encryptedParams, string initializationVector);
    bool ValidateGenericSsoParams(Hashtable decryptedParams);
    Hashtable GetDecryptedSsoParameters();
    /// <summary>
    /// Overloads DecryptGenericSsoParams with a key string and external id in place of the company
    /// id.
    /// </summary>
    Hashtable DecryptGenericSsoParams(string companyAesKey, string externalSid, string initializationVector);
	}
}
