/*
 * Loads the app's three asset JSON files into static fields and answers feature questions from
 * them. Initialize must run before any check, because every check dereferences Config or Brand,
 * and these stay null until Initialize has set them. Each file is deserialized with the same
 * camel-case settings. The Show and Is checks treat a null or empty string as "feature off", so
 * brand.json can disable a feature by leaving its value out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CoreLibrary.App.Configs
{
    public static class ConfigService
    {
        private const string BrandFile = "brand.json";
        private const string ConfigFile = "config.json";
        private const string VariableFile = "variable.json";
        private static ConfigInfo _config;
        private static BrandInfo _brand;
        private static VariableInfo _variable;

        public static ConfigInfo Config
        {
            get { return _config; }
        }

        public static BrandInfo Brand
        {
            get { return _brand; }
        }

        public static VariableInfo Variable
        {
            get { return _variable; }
        }

        public static void Initialize(IFileManager fileManager)
        {
            var serializerSettings = new JsonSerializerSettings()
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
            // Files are read in the order config, brand, variable; an exception while reading or
            // parsing one leaves the fields after it unset.
            _config = JsonConvert.DeserializeObject<ConfigInfo>(fileManager.ReadAssetFile(ConfigFile), serializerSettings);
            _brand = JsonConvert.DeserializeObject<BrandInfo>(fileManager.ReadAssetFile(BrandFile), serializerSettings);
            _variable = JsonConvert.DeserializeObject<VariableInfo>(fileManager.ReadAssetFile(VariableFile), serializerSettings);
        }

        public static bool IsLormeniaApp()
        {
            return Config.Id.Equals("Lormenia");
        }

        public static bool ShowTermsAndConditions()
        {
            return !string.IsNullOrEmpty(Brand.TermsAndConditionUrl);
        }

        public static bool ShowPrivacyPolicy()
        {
            return !string.IsNullOrEmpty(Brand.PolicyUrl);
        }

        public static bool ShowInformation()
        {
            return !string.IsNullOrEmpty(Brand.InformationUrl);
        }

        /// <summary>
        /// Needs both the host and the project id; DefaultSurveyToken is not checked, so it may be
        /// empty.
        /// </summary>
        public static bool IsDefaultSurveyValid()
        {
            return !string.IsNullOrEmpty(Brand.DefaultSurveyServerHost) && !string.IsNullOrEmpty(Brand.DefaultSurveyProjectId);
        }

        public static bool ShowContactSupport()
        {
            // A null SupportEmail counts as no contacts rather than throwing.
            return Brand.SupportVisibility && Brand.SupportEmail != null && Brand.SupportEmail.Count > 0;
        }

        public static bool IsBranchEnabled()
        {
            return !string.IsNullOrEmpty(Brand.DeepLinkBranchKey);
        }

        public static bool IsPromptForStoreRatingEnabled()
        {
            return Brand.EnableStoreRating;
        }
    }
}
