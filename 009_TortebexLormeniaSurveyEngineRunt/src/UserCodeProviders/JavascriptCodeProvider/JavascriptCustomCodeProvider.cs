/*
 * Finds custom code assembly files under a base directory and loads the ones that a plain-text
 * list names as usable from JavaScript. Global libraries are every .dll in the CustomCode folder.
 * Project and company libraries come from the semicolon list in the appSettings "assemblies" entry
 * of a per-project or per-company .config file under ProjectCustomCode, and are resolved into that
 * folder's bin subfolder. Each group is filtered against the js_ccl_assemblies.config lines in its
 * own folder, duplicate paths are removed, and each file is loaded from its bytes. When the base
 * directory is missing, every lookup yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public class JavascriptCustomCodeProvider
	{
		private const string JavascriptCustomCodeAssembliesConfigName = "js_ccl_assemblies.config";

		private readonly ICustomCodePathProvider _customCodePathProvider;

		public JavascriptCustomCodeProvider(ICustomCodePathProvider customCodePathProvider)
		{
			_customCodePathProvider = customCodePathProvider;
		}

		private string GetBasePath()
		{
			var basePath = _customCodePathProvider.GetCustomCodeBasePath();
			// A null result means there is no custom code at all, and each caller checks for null
			// before building any path.
			return Directory.Exists(basePath) ? basePath : null;
		}

		public string[] GetJavascriptCompatibleCustomCodeLibraryNames(bool isProjectCustomCode)
		{
			var basePath = GetBasePath();
			if (basePath != null)
			{
				// The list file sits inside the CustomCode or ProjectCustomCode folder itself.
				// Each line is one file name that is compared exactly with Path.GetFileName, so a
				// line "Foo.dll" matches "...\bin\Foo.dll", but " Foo.dll" does not.
				var jsAssembliesConfigPath = Path.Combine(GetCustomCodeFolder(basePath, isProjectCustomCode), JavascriptCustomCodeAssembliesConfigName);
				if (File.Exists(jsAssembliesConfigPath))
				{
					return File.ReadAllLines(jsAssembliesConfigPath);
				}
			}
			// An empty array makes the caller's Any() check false, so that whole group is skipped.
			return Enumerable.Empty<string>().ToArray();
		}

	    private static string GetCustomCodeFolder(string rootPath, bool isProjectCustomCode)
	    {
	        return isProjectCustomCode ? Path.Combine(rootPath, "ProjectCustomCode") : Path.Combine(rootPath, "CustomCode");
	    }

	    /// <summary>
	    /// Global assemblies are gathered first, then project, then company. Project and company
	    /// assemblies are both filtered by the single ProjectCustomCode list, and that order
	    /// carries through to the type registration that follows.
	    /// </summary>
	    public Assembly[] GetCustomCodeAssemblies(string projectId, int companyId)
		{
            var assemblies = new List<string>();

            var jsCompatibleGlobalAssemblies = GetJavascriptCompatibleCustomCodeLibraryNames(isProjectCustomCode: false);
		    // The folder is only scanned when the list names at least one library.
		    if (jsCompatibleGlobalAssemblies.Any())
		    {
		        assemblies.AddRange(FilterAssemblies(jsCompatibleGlobalAssemblies, GetGlobalCustomCodeAssemblies()));
            }
            var jsCompatibleProjectCustomCodeAssemblies = GetJavascriptCompatibleCustomCodeLibraryNames(isProjectCustomCode: true);
            if (jsCompatibleProjectCustomCodeAssemblies.Any())
            {
                assemblies.AddRange(FilterAssemblies(jsCompatibleProjectCustomCodeAssemblies, GetProjectSpecificCustomCodeAssemblies(projectId)));
                assemblies.AddRange(FilterAssemblies(jsCompatibleProjectCustomCodeAssemblies, GetCompanySpecificCustomCodeAssemblies(companyId)));
            }

		    // Distinct compares path strings exactly, so a file reached through two configs is
		    // loaded once. Files that fail to load come back as null and are dropped here.
		    return assemblies.Distinct().Select(TryLoadAssembly).Where(assembly => assembly != null).ToArray();
		}

		private Assembly TryLoadAssembly(string path)
		{
			var assemblyName = string.Empty;
			try
			{
				// The name is set before the read so the trace can say which file failed. Loading
				// from the bytes means the assembly is not bound to the file path.
				assemblyName = Path.GetFileName(path);
				var bytes = File.ReadAllBytes(path);
				return Assembly.Load(bytes);
			}
			catch (Exception e)
			{
				Trace.WriteLineIf(TraceSwitches.UserCodeProviderSwitch.Enabled, string.Format("Cannot load assembly: {0}\n{1}", assemblyName, e), "JavascriptCustomCodeProvider");
			}
			return null;
		}


        private IEnumerable<string> FilterAssemblies(IEnumerable<string> jsCompatibleAssemblies, IEnumerable<string> assemblies)
        {
            // Contains is an exact, case-sensitive match of each candidate's file name against the
            // list lines.
            return assemblies.Where(customCode => jsCompatibleAssemblies.Contains(Path.GetFileName(customCode)));
        }

        /// <summary>
        /// This is virtual so a subclass can supply project assembly paths from somewhere other
        /// than the config file.
        /// </summary>
        protected virtual IEnumerable<string> GetProjectSpecificCustomCodeAssemblies(string projectId)
        {
            var basePath = GetBasePath();
            if (basePath != null)
            {
                // The config file is named after the project id, for example "P123.config" inside
                // ProjectCustomCode.
                var configFilePath = Path.Combine(GetCustomCodeFolder(basePath, isProjectCustomCode: true), projectId + ".config");
                return GetCustomCodeAssemblies(configFilePath).ToList();
            }
            return Enumerable.Empty<string>();
        }

        protected virtual IEnumerable<string> GetCompanySpecificCustomCodeAssemblies(int companyId)
        {
            var basePath = GetBasePath();
            if (basePath != null)
            {
                // For company 42 the config file is "Company_42.config" in the same
                // ProjectCustomCode folder as the project configs.
                var configFilePath = Path.Combine(GetCustomCodeFolder(basePath, isProjectCustomCode: true), "Company_" + companyId + ".config");
                return GetCustomCodeAssemblies(configFilePath).ToList();
            }
            return Enumerable.Empty<string>();
        }

        protected virtual IEnumerable<string> GetGlobalCustomCodeAssemblies()
        {
            var basePath = GetBasePath();
            if (basePath != null)
            {
                var path = GetCustomCodeFolder(basePath, isProjectCustomCode: false);
                return GetAssembliesFromPath(path).ToList();
            }
            return Enumerable.Empty<string>();
        }

        protected IEnumerable<string> GetAssembliesFromPath(string path)
        {
            if (!Directory.Exists(path))
                yield break;

            // A "*.dll" pattern in Directory.GetFiles also matches longer extensions such as
            // ".dllx". The EndsWith filter keeps only names that really end in ".dll".
            foreach (var file in Directory.GetFiles(path, "*.dll").Where(file => file.EndsWith(".dll")))
                yield return file;
        }

        private IEnumerable<string> GetCustomCodeAssemblies(string configFilePath)
        {
            // A missing config means no assemblies for that project or company, and it is not an
            // error.
            if (!File.Exists(configFilePath))
                yield break;

            var assembliesFromConfig = GetAssembliesFromConfig(configFilePath);
            if (!string.IsNullOrEmpty(assembliesFromConfig))
            {
                // Names in the config are relative to a bin folder beside the config file. For
                // example, "A.dll;B.dll" becomes ...\ProjectCustomCode\bin\A.dll and
                // ...\bin\B.dll.
                var binPath = Path.Combine(Path.GetDirectoryName(configFilePath), "bin");
                foreach (var assemblyName in assembliesFromConfig.Split(';'))
                    yield return Path.Combine(binPath, assemblyName);
            }
        }

        private static string GetAssembliesFromConfig(string configFile)
        {
            var doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named by the
            // config.
            doc.XmlResolver = null;
            doc.Load(configFile);
            // The value is the value attribute of the first add element under any appSettings
            // element whose key is "assemblies".
            return doc.SelectSingleNode("//appSettings/add[@key='assemblies']").Attributes["value"].Value;
        }
	}
}
