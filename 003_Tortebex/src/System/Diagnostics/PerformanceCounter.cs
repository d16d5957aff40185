/*
 * Counter type whose constructor, Increment, IncrementBy and Decrement do nothing, so calls record
 * no values.
 */
namespace System.Diagnostics
{
    public class PerformanceCounter
    {
        public PerformanceCounter(string perfCntCategory, string perfCntCacheSurveypackageCount, string instanceName, bool b)
        {

        }

        public void Increment()
        {
        }

        public void IncrementBy(long round)
        {
        }

        public void Decrement()
        {
        }
    }
}
