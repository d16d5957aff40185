/*
 * Maps custom code files to locations under base folders that subclasses supply, choosing a
 * ProjectCustomCode or CustomCode folder and an optional bin subfolder. GetFullCustomCodeFilename
 * routes a single file by its extension. GetCustomCodeFileNames lists the existing files of one
 * kind: configs plus binaries, or sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Contains path of application custom content files
	/// </summary>
	public abstract class PathsBase
	{
		/// <summary>
		/// Gets path for custom code content (survey folder)
		/// </summary>
		/// <returns>Path for project custom content</returns>
		public abstract string GetPath();

		/// <summary>
		/// isSource selects between the base for .cs and .js files and the base for configs and
		/// binaries.
		/// </summary>
		protected abstract string GetBasePath(bool isSource);

		/// <summary>
		/// Gets path for file inside custom content folder
		/// </summary>
		/// <param name="filename">Name of file</param>
		/// <returns>Path to file</returns>
		public string GetFullFilename(string filename)
		{
			return Path.Combine(GetPath(), filename);
		}

		private string GetCustomCodePath(bool isProjectCustomCode, bool isSource)
		{
			return Path.Combine(GetBasePath(isSource), isProjectCustomCode ? "ProjectCustomCode" : "CustomCode");
		}

		public string GetFullCustomCodeFilename(string filename, bool isProjectCustomCode)
		{
			var extension = (new FileInfo(filename)).Extension.ToLowerInvariant();
			// The extension is lowercased first, so a name ending in .JS counts as source.
			var isSource = extension == ".cs" || extension == ".js";
			var customCodePath = GetCustomCodePath(isProjectCustomCode, isSource);

			// A .config goes straight into the custom code folder, never bin, under the non-source
			// base. Example: app.config with isProjectCustomCode true gives
			// GetBasePath(false)/ProjectCustomCode/app.config.
			if (extension == ".config")
			{
				return Path.Combine(customCodePath, filename);
			}

			if ((extension == ".dll" || extension == ".pdb") || isSource)
			{
				if (IsBinFolderUsedForCustomCode(isProjectCustomCode, isSource))
					return Path.Combine(Path.Combine(customCodePath, "bin"), filename);
				else
					return Path.Combine(customCodePath, filename);
			}

			// Any other extension, including none, throws.
			throw new ArgumentException("Incorrect file extension " + extension);
		}

		protected abstract bool IsBinFolderUsedForCustomCode(bool isProjectCustomCode, bool isSource);

		public List<string> GetCustomCodeFileNames(bool isProjectCustomCode, bool isSource)
		{
			var customCodePath = GetCustomCodePath(isProjectCustomCode, isSource);

			List<string> fullFileNames = new List<string>();

			//get all .config file
			if (!isSource && Directory.Exists(customCodePath))
			{
				// Configs are listed only for the non-source call and come from the folder itself,
				// not bin, matching GetFullCustomCodeFilename.
				fullFileNames.AddRange(Directory.GetFiles(customCodePath, "*.config"));
			}

			var path = IsBinFolderUsedForCustomCode(isProjectCustomCode, isSource) ? Path.Combine(customCodePath, "bin") : customCodePath;

			fullFileNames.AddRange(GetCustomCodeFileNamesForPath(path, isSource));
			return fullFileNames;
		}

		private List<string> GetCustomCodeFileNamesForPath(string path, bool isSource)
		{
			if (!Directory.Exists(path))
			{
				return new List<string>();
			}

			if (isSource)
			{
				List<string> fullFileNames = new List<string>();
				fullFileNames.AddRange(Directory.GetFiles(path, "*.cs"));
				fullFileNames.AddRange(Directory.GetFiles(path, "*.js"));
				return fullFileNames;
			}
			else
			{
				List<string> fullFileNames = new List<string>();
				fullFileNames.AddRange(Directory.GetFiles(path, "*.dll"));
				fullFileNames.AddRange(Directory.GetFiles(path, "*.pdb"));
				// Directory.GetFiles with a three-letter extension pattern also matches longer
				// extensions, so the list is filtered again to exact .dll and .pdb endings; the
				// source list gets no such filter.
				return fullFileNames.Where(s => s.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".pdb", StringComparison.OrdinalIgnoreCase)).ToList();
			}
		}
	}
}
