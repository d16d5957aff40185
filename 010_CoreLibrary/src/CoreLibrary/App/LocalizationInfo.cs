/*
 * One language entry with per-platform language codes, LangLabel and LangLormeniaCode,
 * deserialized from JSON by BaseStringService.
 */
namespace CoreLibrary.App
{
    public class LocalizationInfo
    {
        public string LangCodeAndroid { get; set; }
        public string LangCodeWin { get; set; }
        public string LangCodeIos { get; set; }
        public string LangLabel { get; set; }
        public string LangLormeniaCode { get; set; }
    }
}
