/*
 * Describes the per-app settings that ConfigService reads from config.json, split into Android,
 * iOS and shared sections as nested types.
 */
namespace CoreLibrary.App.Configs
{
    public class ConfigInfo
    {
        /// <summary>
        /// ConfigService.IsLormeniaApp compares this value exactly and case-sensitively, so a null
        /// Id makes that check throw.
        /// </summary>
        public string Id { get; set; }

        public AndroidInfo Android { get; set; }

        public IosInfo Ios { get; set; }

        public CommonInfo Common { get; set; }

        public class AndroidInfo
        {
            public string AppName { get; set; }
            
            public string PackageName { get; set; }
        }

        public class IosInfo
        {
            public string AppName { get; set; }

            public string BundleId { get; set; }
        }

        public class CommonInfo
        {
            public string SplashBackgroundColor { get; set; }
        }
    }
}
