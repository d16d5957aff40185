/*
 * Keys for values kept in device preferences. Changing a value orphans whatever was stored under
 * the old string.
 */
namespace CoreLibrary.App
{
    public static class DevicePrefKeys
    {
        // stored in Device Pref
        public const string CellularData = "devprefkeys_cellulardata";
        public const string CurrentAppLanguage = "devprefkeys_currentapplanguage";
        public const string LastSurveyEngineVersion = "devprefkeys_lastsurveyengineversion";
        public const string LastDatabaseSchemaVersion = "devprefkeys_lastdatabaseschemaversion";
        /// <summary>
        /// Unlike its siblings, this key ends in _2; the full string, suffix included, is the key.
        /// </summary>
        public const string DeviceId = "devprefkeys_deviceId_2";
        public const string HasBeenLaunched = "devprefkeys_hasbeenlaunched";
    }
}
