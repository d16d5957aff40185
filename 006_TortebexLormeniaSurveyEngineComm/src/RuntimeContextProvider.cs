/*
 * Stores and reads the current IRuntimeContext through ContextDataProvider.Current under one fixed
 * key, so CurrentContext returns whatever the latest SetCurrentContext call placed in that data
 * store.
 */
using System.Diagnostics;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public static class RuntimeContextProvider
    {
        private const string Key = "Tortebex.Lormenia.RuntimeContextProvider";

        public static void SetCurrentContext(IRuntimeContext contextObject)
        {
            ContextDataProvider.Current.SetData(Key, contextObject);
        }

        public static IRuntimeContext CurrentContext
        {
            [DebuggerStepThrough]
            get { return ContextDataProvider.Current.GetData<IRuntimeContext>(Key); }
        }
    }
}
