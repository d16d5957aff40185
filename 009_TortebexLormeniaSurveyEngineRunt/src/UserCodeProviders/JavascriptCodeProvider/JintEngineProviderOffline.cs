/*
 * Shares one engine per project, cache variant and package version across requests through the
 * survey engine cache. A lock on the interned key makes sure concurrent callers build it only
 * once. The cache entry depends on the script files and uses the package sliding expiration. Each
 * provider instance fetches the engine once and rebinds StandardCode to its own instance before
 * use. Scripts are parsed from disk each time an engine is built.
 */
using System.IO;
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using Jint;
using Jint.Native;
using Jint.Parser;
using Jint.Parser.Ast;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public class JintEngineProviderOffline : JintEngineProviderBase
	{
		public override Engine GetEngine()
		{
			if (_engine == null)
			{
				_engine = GetCachedOrCreateEngine();
			}
			return _engine;
		}

		private Engine GetCachedOrCreateEngine()
		{
			var engineCacheKey = GetEngineCacheKey();

			var cache = Locator.GetService<ISurveyEngineCache>();

			var engine = cache[engineCacheKey] as Engine;

			if (engine == null)
			{
				// Interning gives every thread with the same key the same lock object, so only one
				// of them builds the engine.
				lock (string.Intern(engineCacheKey))
				{
					// Another thread may have added the engine while this one waited for the lock.
					engine = cache[engineCacheKey] as Engine;
					if (engine == null)
					{
						engine = CreateEngine();
						cache.Add(
							engineCacheKey,
							engine,
							new CacheDependency(_jsFilePaths.ToArray(), null),
							slidingExpiration: LormeniaCfgSettings.SurveyPackageSlidingExpiration);
					}
				}
			}

			// A cached engine still holds the standard code of whoever used it before, so it is
			// rebound on every fetch, including cache hits.
			InitializeStandardCode(engine);

			return engine;
		}

		private string GetEngineCacheKey()
		{
			var surveyPackageCacheEntry = SurveyPackageCache.GetSurveyPackageCacheEntry(_formInfo.ProjectId, _formInfo.SurveyExecutionMode);
			// The package version is part of the key, so a new version misses the cache and builds
			// a fresh engine.
			return string.Format("{0}_{1}_{2}_JintEngine", _formInfo.ProjectId, surveyPackageCacheEntry.CacheVariant, surveyPackageCacheEntry.SurveyPackage.Version);
		}

		protected override Program GetProgram(string path)
		{
			var instructions = File.ReadAllText(path);
			return new JavaScriptParser().Parse(instructions);
		}
	}
}
