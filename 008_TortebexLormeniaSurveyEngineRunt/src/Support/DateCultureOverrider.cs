/*
 * Swaps the date culture on the current runtime context for the lifetime of a using block and puts
 * the previous culture back on Dispose.
 */
using System;
using System.Globalization;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    internal class DateCultureOverrider : IDisposable
    {
        private readonly CultureInfo _previousDateCulture;
        private readonly IRuntimeContext _runtimeContext;

        public DateCultureOverrider(CultureInfo newCultureInfo)
        {
            // The context is captured here so that Dispose restores the same one.
            _runtimeContext = RuntimeContextProvider.CurrentContext;
            _previousDateCulture = _runtimeContext.DateCultureInfo;

            _runtimeContext.DateCultureInfo = newCultureInfo;
        }

        public void Dispose()
        {
            _runtimeContext.DateCultureInfo = _previousDateCulture;
        }
    }
}
