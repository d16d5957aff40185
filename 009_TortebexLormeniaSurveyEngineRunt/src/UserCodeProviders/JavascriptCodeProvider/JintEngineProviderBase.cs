/*
 * Holds the engine setup shared by the offline and online providers. Initialize stores the
 * standard code, script paths and form info, which CreateEngine reads later, so it has to run
 * first. CreateEngine picks the time zone from the survey info, installs the type converter and
 * the StandardCode global, registers each JavaScript-compatible custom code type under its simple
 * name, and then executes every script file in order. Subclasses decide through GetEngine and
 * GetProgram what is cached and for how long.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Jint;
using Jint.Native;
using Jint.Parser;
using Jint.Parser.Ast;
using Jint.Runtime.Interop;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public abstract class JintEngineProviderBase : IJintEngineProvider
	{
		private const string TraceCategory = "JavascriptUserCode";

		protected JavascriptStandardCode _standardCodeInstance;
		protected IEnumerable<string> _jsFilePaths;
		protected IFormInfo _formInfo;
		protected Engine _engine;

		public abstract Engine GetEngine();
		protected abstract Program GetProgram(string path);

		public void Initialize(JavascriptStandardCode standardCode, IEnumerable<string> includedFiles, IFormInfo formInfo)
		{
			_standardCodeInstance = standardCode;
			_jsFilePaths = includedFiles;
			_formInfo = formInfo;
		}

		protected SurveyInfo SurveyInfo
		{
			// The survey package cache is looked up again on every access.
			get { return SurveyPackageCache.GetSurveyPackageCacheEntry(_formInfo.ProjectId, _formInfo.SurveyExecutionMode).SurveyPackage.SurveyInfo; }
		}

		protected IEnumerable<Type> GetCustomCodeTypes()
		{
			var provider = new JavascriptCustomCodeProvider(Locator.GetService<ICustomCodePathProvider>());
			var assemblies = provider.GetCustomCodeAssemblies(_formInfo.ProjectId, SurveyInfo.CompanyId);

			var types = new Dictionary<string, Type>();
			foreach (var assembly in assemblies)
			{
				try
				{
					// Types are keyed by simple name, and assemblies arrive global, then project,
					// then company. A later type with the same name therefore replaces an earlier
					// one. An assembly whose GetTypes throws adds no types at all.
					foreach (var type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(JavascriptCustomCode))))
					{
						types[type.Name] = type;
					}
				}
				catch
				{
					Trace.WriteLineIf(TraceSwitches.UserCodeProviderSwitch.Enabled, "Cannot load CCL types from " + assembly.FullName, TraceCategory);
				}
			}

			return types.Values;
		}

		protected Engine CreateEngine()
		{
			// The survey setting chooses between the server's local zone and UTC for JavaScript
			// date handling.
			var targetTimeZone = SurveyInfo.UseLocalTimeInJavascriptEngine ? TimeZoneInfo.Local : TimeZoneInfo.Utc;
			var engine = new Engine(options =>
													{
														options.LocalTimeZone(targetTimeZone);
													});

			engine.ClrTypeConverter = new CustomJintTypeConverter(engine);
			InitializeStandardCode(engine);
			// This is called on the custom code type rather than on this engine, passing the
			// current standard code instance.
			JavascriptCustomCode.SetSurvey(_standardCodeInstance);

			foreach (var type in GetCustomCodeTypes())
			{
				engine.SetValue(type.Name, TypeReference.CreateTypeReference(engine, type));
			}

			// Scripts run after the globals are set, so they can refer to StandardCode and the
			// custom types while executing.
			foreach (var filePath in _jsFilePaths)
			{
				var program = GetProgram(filePath);
				engine.Execute(program);
			}

			return engine;
		}

		protected void InitializeStandardCode(Engine engine)
		{
			// This replaces any previous StandardCode global, so an existing engine can be rebound
			// to a new instance.
			engine.SetValue("StandardCode", _standardCodeInstance);
		}
	}
}
