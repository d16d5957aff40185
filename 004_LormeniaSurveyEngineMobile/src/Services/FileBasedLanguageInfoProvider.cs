/*
 * Opens a fixed file under the current surveys root as read-only and turns its bytes into a
 * DataTable using the package deserializer from the service locator. Each call reads the file
 * again.
 */
using System.Data;
using System.IO;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.Core.Common.Language;
using Tortebex.Lormenia.SurveyEngine.Common;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    /// <summary>
    /// Reads the language legend from languageinfo.bin, which the app downloads into the surveys
    /// root folder.
    /// </summary>
    public class FileBasedLanguageInfoProvider : ILanguageInfoProvider
    {
        public DataTable LoadLanguageInfo()
        {
            var languageInfoPath = Path.Combine(SurveyEnginePathProvider.Current.SurveysRoot, "languageinfo.bin");

            // FileMode.Open throws when the file is absent, and the using block closes the stream
            // once the table has been returned.
            using (Stream stream = new FileStream(languageInfoPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>().Deserialize<DataTable>(stream);
            }
        }
    }
}
