/*
 * Sets up the survey engine's shared service registrations for Android. Initialize loads the
 * Android dependencies, stores the survey package sliding expiration, and registers the rendering
 * factory and channel provider in the Locator. It then initializes the SQLite connection provider.
 * RegisterOverrides adds the host app's own providers to the same Locator.
 */
using System;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Services;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory;

namespace Lormenia.SurveyEngine.Platform.Android
{
    public static class SurveyEngineInitializer
    {
        public static void Initialize(TimeSpan surveyPackageSlidingExpiration, SurveyChannels channel)
        {
            //Use configuration from Android related code
            Dependencies.Load();

            LormeniaCfgSettings.SurveyPackageSlidingExpiration = surveyPackageSlidingExpiration;
            
            //RegisterSingleton Instance
            Locator.Register<IRenderingStrategyFactory>(() => new RenderingStrategyFactory(new GeolocationScriptStrategy())).UseSingleton();
            // The rendering factory above is registered as a singleton built with the Android
            // geolocation script strategy. This provider is registered without UseSingleton, and
            // each instance it creates reports the channel captured from this call.
            Locator.Register<ISurveyChannelOverrideProvider>(() => new SurveyChannelOverrideProvider(channel));
            
            SqliteConnectionProvider.Initiailize();
        }

        /// <summary>
        /// Register data providers that allow to retrieve data from csdb model and send the responses to websurveyEndpoint
        /// </summary>
        /// <param name="deviceVariablesProvider">Provider that will be used to resolve dynamic context variables</param>
        public static void RegisterOverrides(IDeviceVariablesProvider deviceVariablesProvider,
            IOfflineSurveyDescriptionProvider offlineSurveyDescriptionProvider = null, 
            IOfflineInfoProvider offlineInfoProvider = null,
            IOfflineAppNotifications offlineAppNotifications = null,
            IOfflineAppScriptingActions offlineAppScriptingActions = null
        )
        {
            // A null argument is skipped, so this call registers nothing for that interface. Each
            // lambda returns the same captured instance, so every resolve yields that object
            // whether or not UseSingleton is applied.
            if (deviceVariablesProvider != null)
            {
                Locator.Register(() => deviceVariablesProvider);
            }

            if (offlineSurveyDescriptionProvider != null)
            {
                Locator.Register(() => offlineSurveyDescriptionProvider);
            }

            if (offlineInfoProvider != null)
            {
                Locator.Register(() => offlineInfoProvider).UseSingleton();
            }

            if (offlineAppNotifications != null)
            {
                Locator.Register(() => offlineAppNotifications).UseSingleton();
            }

            if (offlineAppScriptingActions != null)
            {
                Locator.Register(() => offlineAppScriptingActions).UseSingleton();
            }
        }
    }
}
