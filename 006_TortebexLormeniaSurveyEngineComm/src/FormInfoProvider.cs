/*
 * Stores the current IFormInfo in ContextDataProvider.Current under a fixed key. It also decides,
 * from a form's execution mode and its external quick-test key, whether that key authenticates the
 * request.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public static class FormInfoProvider
    {
        private const string Key = "Tortebex.Lormenia.FormInfoProvider";

        public static void SetCurrentFormInfo(IFormInfo formInfo)
        {
            ContextDataProvider.Current.SetData(Key, formInfo);
        }

        public static IFormInfo CurrentFormInfo
        {
            get { return ContextDataProvider.Current.GetData<IFormInfo>(Key); }
        }

        public static bool UseExternalQuickTestKeyAsAuthentication(IFormInfo formInfo)
        {
            return formInfo.SurveyExecutionMode == SurveyExecutionMode.ExternalQuickTest || UseEncryptedExternalQuicktestKey(formInfo);
        }

        /// <summary>
        /// Requires a non-empty key and QuickTest or Preview mode; e.g. Preview with a key gives
        /// true and Run with a key gives false. A null formInfo throws.
        /// </summary>
        public static bool UseEncryptedExternalQuicktestKey(IFormInfo formInfo)
        {
            return !string.IsNullOrEmpty(formInfo.ExternalQuickTestKey) && (formInfo.SurveyExecutionMode == SurveyExecutionMode.QuickTest
                || formInfo.SurveyExecutionMode == SurveyExecutionMode.Preview);
        }
    }
}
