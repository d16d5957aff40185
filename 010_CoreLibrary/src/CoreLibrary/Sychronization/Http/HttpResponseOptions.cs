/*
 * Per-request settings read by ProcessResponse: log messages for success, errors, 204, 304, 401
 * and 408, the dictionary logged with them, and whether 303 counts as success.
 */
using System.Collections.Generic;

namespace CoreLibrary.Sychronization.Http
{
    public class HttpResponseOptions
    {
        public Dictionary<string, object> InfoDictionary { get; set; }
        public string SuccessMessage { get; set; }
        public string ErrorMessage { get; set; }

        public string NoContentMessage { get; set; }
        public string NotModifiedMessage { get; set; }

        public string UnauthorizedMessage { get; set; }
        /// <summary>
        /// Only code in the same assembly can set TimeoutMessage.
        /// </summary>
        public string TimeoutMessage { get; internal set; }

        public bool SeeOtherAsOk { get; set; }
    }
}
