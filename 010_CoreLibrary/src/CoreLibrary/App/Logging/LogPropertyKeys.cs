/*
 * Names the property keys used by EventLogger.LogBuilder, plus the two lists that control how a
 * Property dictionary is flattened.
 */
using System.Collections.Generic;

namespace CoreLibrary.App.Logging
{
    public static class LogPropertyKeys
    {
        public const string Property = "Property";
        public const string ErrorType = "ErrorType";

        public const string AppFamily = "AppFamily";
        public const string DeviceId = "DeviceId";
        public const string DeviceEncrypted = "DeviceEncrypted ";
        public const string ProjectId = "ProjectId";
        public const string ServerHost = "ServerHost";
        public const string Rowguid = "Rowguid";
        public const string MediaId = "MediaId";

        /// <summary>
        /// Keys here are lifted out of a Property dictionary into their own top-level properties.
        /// </summary>
        public static List<string> KeysToInclude = new List<string>() {
            ProjectId,
            ServerHost,
            Rowguid,
            MediaId
        };

        /// <summary>
        /// Keys here are dropped from the flattened text; the list is empty, so nothing is dropped.
        /// </summary>
        public static List<string> KeysToIgnore = new List<string>()
        {

        };
    }
}
