/*
 * Supplies fixed operating-system name strings as compile-time constants.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class CapiDeviceOs
    {
        public const string Windows = "Windows";
        public const string iOS = "iOS";
        public const string Android = "Android";
    }
}
