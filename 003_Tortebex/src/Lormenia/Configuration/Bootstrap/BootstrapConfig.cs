/*
 * Reports whether the process runs in a container; the property always returns false.
 */
namespace Lormenia.Configuration.Bootstrap
{
    public static class BootstrapConfig
    {
        #region Environment Variables

        public static bool IsContainerEnvironment 
        { 
            get
            {
                return false;
            }
        }

        #endregion
    }
}
