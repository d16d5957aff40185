/*
 * Holds one process-wide flag, AggregateSqlStatistics, which any code may set or read through a
 * static property.
 */
namespace Lormenia.Configuration
{
    #region Using directives

    #endregion

    public class ConfigSettings
    {
        #region Api

        public static bool AggregateSqlStatistics { get; set; }

        #endregion

        #region Private


        #endregion
    }
}
