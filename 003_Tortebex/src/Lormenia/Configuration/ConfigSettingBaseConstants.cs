/*
 * Holds two process-wide values typed as object, which every caller reads and sets through static
 * properties.
 */
namespace Lormenia.Configuration
{
    public abstract class ConfigSettingBaseConstants
    {
        #region Protected constants

        public static object RootPath { get; set; }
        public static object InstallationId { get; set; }

        #endregion
    }
}
