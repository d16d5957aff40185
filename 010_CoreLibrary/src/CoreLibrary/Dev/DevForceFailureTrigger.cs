namespace CoreLibrary.Dev
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;

    using CoreLibrary.App;

    /**
     * Class to handle the Dev force Failure triggers. 
     * Clients can call "SetForceFailure" to mark a particular failure.
     * For all failures, the attempts are wrapped in:
     *  if(DevForceFailureTrigger.Check(DevForceFailure.<XXXX>, DevForceFailure.<YYYYY>, ...))
     *  {
     *   //Continue doing what they are supposed to do
     *   ...
     *  }
     *  else
     *  {
     *   //process the failure from QC logger/reporters...
     *   ...
     *  }
     * 
     * Once this force failure process is used, all its record gets cleared.
     */
    public class DevForceFailureTrigger
    {
        private static DevForceFailureTrigger _devForceFailureHandler;
        private Dictionary<DevForceFailure, Boolean> _failureMap;

        //Keep the constants for reference
        private const Boolean ForceFailureRequired = true;
        private const Boolean ForceFailureNotRequired = false;

        public static DevForceFailureTrigger Instance
        {
            get
            {
                if (_devForceFailureHandler == null)
                {
                    _devForceFailureHandler = new DevForceFailureTrigger();
                }
                return _devForceFailureHandler;
            }
        }

        private DevForceFailureTrigger()
        {
            _failureMap = new Dictionary<DevForceFailure, Boolean>();
            Clear();
        }

        /**
         * Marks the Force Failure
         */
        public void SetForceFailure(DevForceFailure failure)
        {
            _failureMap[failure] = ForceFailureRequired;
        }

        /**
         * Clears all force failure marks
         */
        public void Clear()
        {
            _failureMap.Clear();
            foreach (DevForceFailure failure in Enum.GetValues(typeof(DevForceFailure)).Cast<DevForceFailure>())
            {
                _failureMap[failure] = ForceFailureNotRequired;
            }
        }

        /**
            * Client should use it in this way:
            * 	if(CheckDevError(...))
            * 	{
            * 		continue cycle
            * 	}
            * 	else
            * 	{
            * 		process error
            * 	}
        */ //Only works in DEBUG mode

        public static Boolean Check(params DevForceFailure[] failures)
        {
#if DEBUG
            foreach (DevForceFailure failure in failures)
            {
                Boolean mustFail = Instance.CheckForceFailure(failure);
                if (mustFail)
                {
                    return mustFail;
                }
            }

            return false;
#else
			return false;
#endif
        }

        public Boolean CheckForceFailure(DevForceFailure failure)
        {
            if (!_failureMap[failure])
            {
                return false;
            }

            switch (failure)
            {
                case DevForceFailure.SurveyInfoError:
                case DevForceFailure.SurveyResourcesError:
                case DevForceFailure.SurveyContentFilesError:
                case DevForceFailure.SurveyPackageError:
                case DevForceFailure.DownloadRespondentError:
                case DevForceFailure.SettingsError:
                case DevForceFailure.UploadRespondentError:
                    throw new SelfCompMobileSyncException("Force failure error exception: " + failure.ToString());

                case DevForceFailure.SurveyInfoNetwork:
                case DevForceFailure.SurveyResourcesNetwork:
                case DevForceFailure.SurveyContentFilesNetwork:
                case DevForceFailure.SurveyPackageNetwork:
                case DevForceFailure.DownloadRespondentNetwork:
                case DevForceFailure.SettingsNetwork:
                case DevForceFailure.UploadRespondentNetwork:
                case DevForceFailure.UploadImageNetwork:
                case DevForceFailure.UploadMediaFirstChunkNetwork:
                case DevForceFailure.UploadMediaLastChunkNetwork:
                    throw new SelfCompMobileHttpException("Force failure network exception: " + failure.ToString(),
                                                          HttpStatusCode.RequestTimeout);

                case DevForceFailure.CorruptedSurveyPackage:
                    throw new SelfCompMobileException("Force failure corrupted package exception: " + failure.ToString());

                //Checksum errors must be done Client side
                case DevForceFailure.UploadRespondentMobileInvalidChecksum:
                case DevForceFailure.UploadImageError:
                case DevForceFailure.UploadImageMobileInvalidChecksum:
                case DevForceFailure.UploadMediaFirstChunkError:
                case DevForceFailure.UploadMediaLastChunkError:
                case DevForceFailure.UploadMediaServerInvalidChecksum:
                case DevForceFailure.UploadMediaMobileInvalidChecksum:
                    return true;
            }


            return false;
        }

        public String[] GetForceFailureList()
        {
            IEnumerable<DevForceFailure> failures = Enum.GetValues(typeof(DevForceFailure)).Cast<DevForceFailure>();
            List<String> failureNames = new List<String>();
            foreach (DevForceFailure failure in failures)
            {
                failureNames.Add(failure.ToString());
            }
            return failureNames.ToArray();
        }

        public List<String> GetSelectedForceFailures()
        {
            List<String> selected = new List<String>();
            foreach (KeyValuePair<DevForceFailure, Boolean> pair in _failureMap)
            {
                if (pair.Value)
                {
                    selected.Add(pair.Key.ToString());
                }
            }

            return selected;
        }
    }
}
