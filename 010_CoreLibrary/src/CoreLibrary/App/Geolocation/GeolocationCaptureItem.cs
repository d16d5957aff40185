/*
 * Tracks one question's GPS capture, counting elapsed time in timer ticks and keeping the best
 * accuracy seen so far. Callers call CheckNeedRefinement on each tick to decide whether to keep
 * refining, and CheckBetterAccuracy on each reading. ResetTime restarts the clock but keeps the
 * best accuracy.
 */
using CoreLibrary.App.Logging;
using CoreLibrary.Data.Model;

namespace CoreLibrary.App.Geolocation
{
    public class GeolocationCaptureItem
    {
        private int _currentTime;
        private string _questionId;
        private float _lastAccuracy;

        public string QuestionId
        {
            get
            {
                return _questionId;
            }
        }

        public GeolocationCaptureItem(string questionId)
        {
            _questionId = questionId;
            _currentTime = 0;
            _lastAccuracy = float.MaxValue;
        }

        /// <summary>
        /// Adds one tick before testing, so the first call already counts one tick. Refinement
        /// stops at MaxTimeout whatever the accuracy. It stops earlier once MinTimout has passed
        /// and the best accuracy is at or below PreferredAccuracy, so lower values mean better
        /// accuracy.
        /// </summary>
        public bool CheckNeedRefinement()
        {
            _currentTime = _currentTime + GeolocationSettings.TimerTick;

            if (_currentTime >= GeolocationSettings.MaxTimeout)
            {
                ConsoleLogger.Info("[GPS] Max timeout reached - QID: " + _questionId + ", CurrentTime: " + _currentTime + ", LastAccuracy: " + _lastAccuracy);
                return false; //Max timeout reached
            }
            else if (_currentTime >= GeolocationSettings.MinTimout && _lastAccuracy <= GeolocationSettings.PreferredAccuracy)
            {
                ConsoleLogger.Info("[GPS] Min timeout Reached with preferred accuracy - QID: " + _questionId + ", CurrentTime: " + _currentTime + ", LastAccuracy: " + _lastAccuracy);
                return false; //Min timeout reached with preferred accuracy
            }

            return true;
        }

        /// <summary>
        /// Because _lastAccuracy starts at float.MaxValue, the first finite reading is always
        /// accepted; an equal reading also counts as better.
        /// </summary>
        public bool CheckBetterAccuracy(float newAccuracy)
        {
            if (newAccuracy <= _lastAccuracy)
            {
                _lastAccuracy = newAccuracy;
                return true;
            }

            return false;
        }
        public void ResetTime()
        {
            _currentTime = 0;
        }
    }
}
