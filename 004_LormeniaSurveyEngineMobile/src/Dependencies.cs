/*
 * Registers the mobile survey engine's service implementations with the shared service locator,
 * then installs a survey package cache entry provider and a call-context data provider. Load does
 * this at most once until Clear is called: a lock and a flag keep repeated or concurrent calls
 * from registering again. Each registration hands the locator a factory lambda rather than a built
 * instance, and some are chained with UseSingleton or UseCallContext. Clear empties the locator
 * and resets the flag, so the next Load performs the whole sequence again.
 */
namespace Lormenia.SurveyEngine.Mobile
{
    using Lormenia.SurveyEngine.Mobile.Services;

    using Tortebex.Lormenia.Core.Common.Language;
    using Tortebex.Lormenia.Licensing;
    using Tortebex.Lormenia.SurveyEngine.Common;
    using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
    using Tortebex.Lormenia.SurveyEngine.Common.Paths;
    using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
    using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext;
    using Tortebex.Lormenia.SurveyEngine.Common.Services;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.GeolocationNodeRenderer;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.StrategyFactory;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.Rdg;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider;
    using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

    /// <summary>
    /// Static entry point that wires up dependencies, meant to run before anything resolves
    /// services from ServiceLocator.Locator.
    /// </summary>
    public static class Dependencies
    {
        /// <summary>
        /// A private object used only as the lock target, so no outside code can take the same
        /// lock.
        /// </summary>
        private static readonly object LockObject = new object();
        /// <summary>
        /// Becomes true only after every registration and both static assignments have completed.
        /// If any step throws, it stays false, and the next Load starts over from the first
        /// registration.
        /// </summary>
        private static bool _loaded;

        /// <summary>
        /// Idempotent: the first call registers everything, and later calls return at once until
        /// Clear resets the flag.
        /// </summary>
        public static void Load()
        {
            // The whole registration sequence runs under the lock, so a second caller waits until
            // the first has finished and then sees the flag set.
            lock (LockObject)
            {
                // The flag is checked inside the lock, so two threads calling at the same time
                // cannot both get past it and register twice.
                if (_loaded)
                    return;

                // Each Register call is given a lambda, so no service object is built here.
                // Registrations with no UseSingleton or UseCallContext in the chain keep the
                // locator's default handling.
                ServiceLocator.Locator.Register<IExternalDatabaseRuntimeService>(() => new DummyExternalDatabaseService());
                ServiceLocator.Locator.Register<IFusionEnterpriseService>(() => new DummyFusionEnterpriseService());
                ServiceLocator.Locator.Register<ISsoService>(() => new DummySsoService());
                ServiceLocator.Locator.Register<ILoggingService>(() => new DummyLoggingService());
                ServiceLocator.Locator.Register<ISurveyRouterService>(() => new DummySurveyRouterService());
                ServiceLocator.Locator.Register<IPanelService>(() => new DummyPanelService());
                ServiceLocator.Locator.Register<IPasswordValidationService>(() => new DummyPasswordValidationService());
                ServiceLocator.Locator.Register<IHttpContextService>(() => new DummyHttpContextService());
                ServiceLocator.Locator.Register<IExtensibilityFrameworkLicenseChecker>(() => new DummyExtensibilityFrameworkLicenseChecker());
                // The language service is built with a file-based language info provider and null
                // as its second constructor argument.
                ServiceLocator.Locator.Register<ILanguageService>(() => new LanguageService(new FileBasedLanguageInfoProvider(), null));
                // This registration is chained with UseCallContext, unlike the plain registrations
                // above it.
                ServiceLocator.Locator.Register<IExternalListCacheService>(() => new DummyExternalListCacheService()).UseCallContext();
                ServiceLocator.Locator.Register<ISurveyInfoService>(() => new DummySurveyInfoService());
                ServiceLocator.Locator.Register<IPdfService>(() => new PdfService());
                ServiceLocator.Locator.Register<ISurveyDataService>(() => new DummySurveyDataService());
                // This registration is chained with UseSingleton.
                ServiceLocator.Locator.Register<ISurveyLinkService>(() => new SurveyLinkService()).UseSingleton();
                ServiceLocator.Locator.Register<IEmailService>(() => new EmailService()).UseSingleton();
                ServiceLocator.Locator.Register<IRdgService>(() => new RdgService());
                ServiceLocator.Locator.Register<IInitialRequestService>(() => new DummyInitialRequestService()).UseSingleton();
                ServiceLocator.Locator.Register<IDatabaseProviderService>(() => new DatabaseProviderService()).UseCallContext();
                ServiceLocator.Locator.Register<ISurveyMonitorLogger>(() => new DummySurveyMonitorLogger()).UseSingleton();
                ServiceLocator.Locator.Register<IPdiHitStatusLogger>(() => new DummyPdiHitStatusLogger()).UseSingleton();
                // The interface is written with its full namespace, which binds this registration
                // to the Common.Interfaces type whatever other imported names exist.
                ServiceLocator.Locator.Register<Tortebex.Lormenia.SurveyEngine.Common.Interfaces.ISurveyEngineLogger>(() => new DummySurveyEngineLogger()).UseSingleton();
                ServiceLocator.Locator.Register<ISurveyDatabaseConnectionChecker>(() => new DummySurveyDatabaseConnectionChecker()).UseCallContext();
                ServiceLocator.Locator.Register<IDefaultDateCultureInfoProvider>(() => new DefaultDateCultureInfoProvider()).UseSingleton();
                ServiceLocator.Locator.Register<ISurveyConfigProvider>(() => new DummySurveyConfigProvider()).UseSingleton();
                ServiceLocator.Locator.Register<IWebContext>(() => new OfflineWebContext());
                ServiceLocator.Locator.Register<ISurveyRespondentsCreator>(() => new DummySurveyRespondentsCreator());
                ServiceLocator.Locator.Register<IInterviewHistoryFactory>(() => new InterviewHistoryFactory()).UseSingleton();
                ServiceLocator.Locator.Register<IPanelFactory>(() => new DummyPanelFactory()).UseSingleton();
                ServiceLocator.Locator.Register<IRendererFactory>(() => new RendererFactory()).UseSingleton();
                ServiceLocator.Locator.Register<IReviewingManagerFactory>(() => new DummyReviewingManagerFactory()).UseSingleton();
                ServiceLocator.Locator.Register<IUserCodeFactory>(() => new UserCodeFactory()).UseSingleton();
                // Every time this factory lambda runs, it builds the rendering strategy factory
                // around a new GeolocationScriptStrategy.
                ServiceLocator.Locator.Register<IRenderingStrategyFactory>(() => new RenderingStrategyFactory(new GeolocationScriptStrategy())).UseSingleton();
                // The Services prefix selects the mobile project's deserializer from the
                // Lormenia.SurveyEngine.Mobile.Services namespace.
                ServiceLocator.Locator.Register<ISurveyPackageDeserializer>(() => new Services.SurveyPackageDeserializer()).UseSingleton();
                ServiceLocator.Locator.Register<ISurveyEngineCache>(() => new SurveyEngineCache()).UseSingleton();
                ServiceLocator.Locator.Register<IHttpUtility>(() => new MobileHttpUtility()).UseSingleton();
                ServiceLocator.Locator.Register<IRendererPaths>(() => new RendererPaths()).UseSingleton();
                ServiceLocator.Locator.Register<ICustomCodePathProvider>(() => new Services.JavascriptCustomCodeProvider()).UseSingleton();
                ServiceLocator.Locator.Register<ISurveyImageUrlProvider>(() => new Services.SurveyImageUrlProvider()).UseSingleton();
                ServiceLocator.Locator.Register<ISurveyComponentUrlProvider>(() => new Services.SurveyComponentUrlProvider()).UseSingleton();
                ServiceLocator.Locator.Register<IRespondentAssignmentManager>(() => new DummyRespondentAssignmentManager()).UseSingleton();
                ServiceLocator.Locator.Register<IFileSystemWatcher>(() => new DummyFileSystemWatcher());
                ServiceLocator.Locator.Register<ISurveyMediaCaptureUrlProvider>(() => new Services.SurveyMediaCaptureUrlProvider());
                ServiceLocator.Locator.Register<ISmartBannerDataAccess>(() => new DummySmartBannerDataAccess());
                ServiceLocator.Locator.Register<IExceptionLogger>(() => new DummyExceptionLogger());
                ServiceLocator.Locator.Register<ISurveyPathProvider>(() => new SurveyPathProvider()).UseSingleton();
                ServiceLocator.Locator.Register<IJintEngineProvider>(() => new JintEngineProviderOffline());
                ServiceLocator.Locator.Register<IHierarchyApiService>(() => new DummyHierarchyApiService());
                ServiceLocator.Locator.Register<IMessageBrokerPublisher>(() => new DefaultMessageBrokerPublisher()).UseSingleton();
                ServiceLocator.Locator.Register<ICustomQuestionRuntimeLinksProvider>(() => new MobileCustomQuestionRuntimeLinksProvider()).UseSingleton();
                ServiceLocator.Locator.Register<IDeviceVariablesProvider>(() => new DefaultDeviceVariablesProvider());
                ServiceLocator.Locator.Register<IOfflineSurveyDescriptionProvider>(() => new DefaultOfflineSurveyDescriptionProvider()).UseSingleton();
                ServiceLocator.Locator.Register<IOfflineInfoProvider>(() => new DefaultOfflineInfoProvider()).UseSingleton();
                ServiceLocator.Locator.Register<IOfflineAppNotifications>(() => new DefaultOfflineAppNotifications()).UseSingleton();
                ServiceLocator.Locator.Register<IOfflineAppScriptingActions>(() => new DefaultOfflineAppScriptingActions()).UseSingleton();
                // The mobile resource manager wraps a newly created runtime ResourceManager. The
                // full name picks the Runtime.Managers type.
                ServiceLocator.Locator.Register<IResourceManager>(() => new MobileResourceManager(new Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ResourceManager())).UseSingleton();

                // This is a static setter on SurveyPackageCache, separate from the locator, so
                // ServiceLocator.Locator.Clear has no effect on it.
                SurveyPackageCache.SetSurveyPackageCacheEntryProvider(new PackageCacheEntryProvider());

                // The static current context-data provider is replaced by the mobile call-context
                // implementation. This happens on every effective Load, after all locator
                // registrations.
                ContextDataProvider.Current = new Services.CallContextDataProvider();
                // The flag is set last, so a completed Load is recorded only once every step above
                // has run without throwing.
                _loaded = true;
            }
        }

        /// <summary>
        /// Clear does not take LockObject. It leaves the SurveyPackageCache provider and
        /// ContextDataProvider.Current as they are, and the next Load assigns both again.
        /// </summary>
        public static void Clear()
        {
            ServiceLocator.Locator.Clear();
            // With the flag reset, the next Load call goes through the full registration sequence
            // against the emptied locator.
            _loaded = false;
        }
    }
}
