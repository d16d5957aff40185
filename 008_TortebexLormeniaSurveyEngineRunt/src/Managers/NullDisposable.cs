/*
 * An IDisposable whose Dispose does nothing, so it can be called any number of times.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class NullDisposable : IDisposable
    {
        #region Implementation of IDisposable

        public void Dispose()
        {
            
        }

        #endregion

    }
}
