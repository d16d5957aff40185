/*
 * Carries the project, respondent and language details for a self-completion link. Encrypt
 * serializes every public property to JSON with Json.NET, then encrypts that text with Rijndael
 * under the configured AES key.
 */
#region Using Directives
using global::System;
using Lormenia.Configuration;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Framework.Common;
using Newtonsoft.Json;
#endregion

namespace Tortebex.Lormenia.SurveyEngine.Common;

public class SelfCompletionToken
{
    #region Properties

    public string ProjectId { get; set; }

    public int? RespondentId { get; set; }

    public string RespondentSid { get; set; }

    public bool AllowMultiCompletes { get; set; } 
   
    public int LanguageId { get; set; }
    #endregion

    public string Encrypt()
    {
        return CryptographyLib.EncryptStringRijndael(JsonConvert.SerializeObject(this), LormeniaConfiguration.AesKey);
    }
}
