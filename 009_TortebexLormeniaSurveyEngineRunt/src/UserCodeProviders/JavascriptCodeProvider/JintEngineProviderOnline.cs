/*
 * Builds a new engine for each provider instance but caches every parsed script Program in the
 * survey engine cache, keyed by file path. Each cached Program has a file dependency, so editing a
 * script removes it and the next request reparses the file.
 */
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;
using Jint;
using Jint.Native;
using Jint.Parser;
using Jint.Parser.Ast;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public class JintEngineProviderOnline : JintEngineProviderBase
	{
		protected override Program GetProgram(string path)
		{
			var cache = Locator.GetService<ISurveyEngineCache>();
			var program = cache[path] as Program;
			if (program == null)
			{
				// Locking on the interned path lets only one thread parse a given file, and the
				// second check avoids reparsing after the wait.
				lock (string.Intern(path))
				{
					program = cache[path] as Program;
					if (program == null)
					{
						var instructions = File.ReadAllText(path);
						program = new JavaScriptParser().Parse(instructions);
						cache.Add(path, program, new CacheDependency(path));
					}
				}
			}
			return program;
		}

		public override Engine GetEngine()
		{
			// The engine is created on first use and kept for the life of this provider.
			return _engine ?? (_engine = CreateEngine());
		}
	}
}
