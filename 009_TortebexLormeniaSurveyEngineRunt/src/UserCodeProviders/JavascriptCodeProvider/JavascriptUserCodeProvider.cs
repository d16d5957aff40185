/*
 * Builds an IUserCode for one form. It wraps the script support and web context in a
 * JavascriptStandardCode, then lists three script files: the shared languages and wrapper scripts
 * from the surveys root, and the survey's own GeneratorCode.js. An engine provider from the
 * service locator is initialized with these, and the returned JavascriptUserCode runs fragments
 * through that provider. The list order is the order in which the engine executes the scripts, so
 * the shared scripts are defined before the generated survey code runs.
 */
using System.Collections.Generic;
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Paths;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public class JavascriptUserCodeProvider
	{
		private readonly SurveyPathProvider _surveyPathProvider;

		public JavascriptUserCodeProvider()
		{
			_surveyPathProvider = new SurveyPathProvider();
		}

		public IUserCode Create(IScriptSupport scriptSupport, IFormInfo formInfo, IWebContext webContext)
		{
			var standardCode = new JavascriptStandardCode(scriptSupport, webContext);
			var includedFiles = GetIncludedJsFilePaths(formInfo);
			
			// Initialize must come before any GetEngine call, since engine creation reads the
			// standard code, file paths and form info stored here.
			var javascriptEngineProvider = Locator.GetService<IJintEngineProvider>();
			javascriptEngineProvider.Initialize(standardCode, includedFiles, formInfo);

			return new JavascriptUserCode(javascriptEngineProvider, scriptSupport.SurveyPackage.CodeFragments, formInfo);
		}

		private IEnumerable<string> GetIncludedJsFilePaths(IFormInfo formInfo)
		{
			var filePaths = new List<string>();

			// Deployment servers are searched only in Cluster execution mode, for both the root
			// folder and the survey folder.
			var inDeployment = formInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Cluster;
			var basePath = GetSurveysFolder(formInfo, inDeployment);

			var languagesJsFilePath = Path.Combine(basePath, "Tortebex.Lormenia.SurveyEngine.ScriptCode.Languages.js");
			filePaths.Add(languagesJsFilePath);

			var standardCodeWrappersJsFilePath = Path.Combine(basePath, "StandardCodeWrappers.js");
			filePaths.Add(standardCodeWrappersJsFilePath);

            var surveyCodePath = this.GetSurveyFolder(formInfo, inDeployment);
			var generatorCodeJsFile = Path.Combine(surveyCodePath, "GeneratorCode.js");
			filePaths.Add(generatorCodeJsFile);

			return filePaths;
		}

		private string GetSurveyFolder(IFormInfo formInfo, bool searchDeploymentServers)
		{
			// Surveys generated in memory read GeneratorCode.js from a temporary generation folder
			// instead of the deployed survey folder.
			if (formInfo.IsInMemoryGeneratedSurvey)
			{
				return GetQuickTestTempFolder(formInfo.ProjectId);
			}

			return _surveyPathProvider.GetSurveyFolder(formInfo.ProjectId, searchDeploymentServers, formInfo.SurveyExecutionMode);
		}

		private string GetSurveysFolder(IFormInfo formInfo, bool searchDeploymentServers)
		{
			var isTest = formInfo.SurveyExecutionMode.IsTest();
			// The test flag is passed both as itself and negated, along with whether the mode is
			// Interviewing.
			return _surveyPathProvider.GetSurveysRootFolder(searchDeploymentServers, isTest, !isTest, formInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Interviewing);
		}

		private string GetQuickTestTempFolder(string projectId)
		{
			// The folder name is taken from the user code assembly name for the ScriptTest cache
			// variant, whatever the form's own mode.
			var assemblyName = CacheVariantFunctions.UserCodeAssemblyName(projectId, DatabaseProviderMode.Instance.GetCacheVariant(LormeniaConstants.SurveyExecutionMode.ScriptTest));

			var parentFolder = Path.Combine(global::Lormenia.Configuration.LormeniaConfiguration.ConfirmData, "temp\\surveygeneration");
			var tempPath = Path.Combine(parentFolder, assemblyName);
			return tempPath;
		}
	}
}
