/*
 * Describes one server entry: HasRole answers false for every role, and GetSettingValue returns
 * null for any path.
 */
namespace Lormenia.Configuration
{
    #region Using directives

    #endregion

    public class LormeniaServer
    {
        #region Api

        public bool HasRole(LormeniaConfigurationConstants.ConfigRole authoring)
        {
            return false;
        }

        public string GetSettingValue(object rootPath)
        {
            return null;
        }

        #endregion
    }
}
