/*
 * Wraps a delegate whose result is turned into text only on the first ToString call; later calls
 * reuse that text.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    /// <summary>
    /// Defers calculation until it is actually used
    /// </summary>
    public class DeferredBufferElement
    {
        private readonly Func<object> _obj;

        public DeferredBufferElement(Func<object> obj)
        {
            _obj = obj;
        }

        private string _val;
        
        public override string ToString()
        {
            // The value is cached once computed, so the delegate runs again only while the cached
            // string is still null.
            return _val ?? (_val = _obj().ToString());
        }
    }
}
