/*
 * Holds the outcome of one deep-link sync step: either success with fail type None, or failure
 * with a fail type given directly or derived from an HTTP status code. A constructor sets both
 * fields once, and two getters read them.
 */
using System.Net;
using CoreLibrary.App;

namespace CoreLibrary.Sychronization.DeepLink
{
    public class DeepLinkResult
    {
        private bool _isSuccess;
        private DeepLinkFailType _failType;

        public bool IsSuccess
        {
            get { return _isSuccess; }
        }

        public DeepLinkFailType FailType
        {
            get { return _failType; }
        }

        public DeepLinkResult()
        {
            _isSuccess = true;
            _failType = DeepLinkFailType.None;
        }

        public DeepLinkResult(DeepLinkFailType failType)
        {
            _isSuccess = false;
            _failType = failType;
        }

        public DeepLinkResult(HttpStatusCode responseCode)
        {
            // Only 408, 502 and 503 become ConnectionFailure. Every other code, even 200, becomes
            // GeneralError, and this constructor always marks the result as failed.
            switch (responseCode)
            {
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                    _failType = DeepLinkFailType.ConnectionFailure;
                    break;
                default:
                    _failType = DeepLinkFailType.GeneralError;
                    break;
            }

            _isSuccess = false;
        }
    }
}
