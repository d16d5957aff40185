/*
 * Holds one response's answer values and control values in memory, reachable through a lazily
 * created shared Instance. Load swaps in both tables and marks the cache loaded, and Clear empties
 * whichever tables are current and marks it unloaded.
 */
using Lormenia.SurveyEngine.Mobile.Data;

namespace Lormenia.SurveyEngine.Mobile.API
{
    public class ResponseCacheService
    {
        private static ResponseCacheService _instance;

        public static ResponseCacheService Instance => _instance ?? (_instance = new ResponseCacheService());
        public HashtableWithChangedList Values { get; private set; }

        public HashtableWithChangedList ControlValues { get; private set; }

        private bool _loaded = false;
        public bool IsLoaded { get { return _loaded; } }

        public ResponseCacheService()
        {
            Values = new HashtableWithChangedList();
            ControlValues = new HashtableWithChangedList();
        }

        public void Load(HashtableWithChangedList response, HashtableWithChangedList control)
        {
            // The caller's tables are stored by reference, so a later Clear also empties the
            // objects passed here, and a null argument makes Clear throw.
            Values = response;
            ControlValues = control;
            _loaded = true;
        }

        public void Clear()
        {
            Values.Clear();
            ControlValues.Clear();
            _loaded = false;
        }
    }
}
