using System.Data;

namespace Tortebex.Lormenia.Core.Common.Language
{
    /// <summary>
    /// Gets Language information from storage and puts it into DataTable
    /// </summary>
    public interface ILanguageInfoProvider
    {
        /// <summary>
        /// Load Language Info into DataTable
        /// </summary>
        /// <returns>DataTable with Language Legend</returns>
        DataTable LoadLanguageInfo();
    }
}
