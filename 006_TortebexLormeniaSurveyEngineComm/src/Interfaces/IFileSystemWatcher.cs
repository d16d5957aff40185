/*
 * Wraps file watching behind Initialize with a path and filter, settable flags, and an
 * Action<string> change callback.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
	public interface IFileSystemWatcher
	{
		void Initialize(string path, string filter);
		bool IncludeSubdirectories { get; set; }
		bool EnableRaisingEvents { get; set; }
		Action<string> Changed { get; set; }
	}
}
