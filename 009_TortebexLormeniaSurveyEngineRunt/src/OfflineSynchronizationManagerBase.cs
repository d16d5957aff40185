using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Tortebex.Lormenia.SurveyEngine.Common;
using Path = System.IO.Path;
using FileInfo = System.IO.FileInfo;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// Contains info about files of application
	/// </summary>
	public abstract class OfflineSynchronizationManagerBase
	{
		/// <summary>
		/// Supplies the base paths; custom code lists are read through it.
		/// </summary>
		protected abstract PathsBase Paths { get; }

		/// <summary>
		/// Returns if file with specified name exist
		/// </summary>
		/// <param name="filename">Name of file</param>
		/// <returns>true if file exist</returns>
		protected abstract bool FileExists(string filename);

		/// <summary>
		/// Gets file updated data
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		protected abstract DateTime GetLastWriteTimeUtc(string path);

		/// <summary>
		/// Gets files by the search pattern in the specified directory
		/// </summary>
		/// <param name="path">The directory</param>
		/// <param name="searchPattern">The search pattern</param>
		/// <returns>Files</returns>
		protected abstract string[] GetFilesForDirectory(string path, string searchPattern);

		/// <summary>
		/// Gets files in the specified directory
		/// </summary>
		/// <param name="path">The directory</param>
		/// <returns>Files</returns>
		protected abstract string[] GetFilesForDirectory(string path);

		/// <summary>
		/// Gets direct subfolders names for a base folder defined by name.
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="fullPath"></param>
		/// <returns>names or/and full paths for subfolders</returns>
		protected abstract string[] GetSubfolderNames(string folder, bool fullPath);

		/// <summary>
		/// Chacks directory for existance
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		protected abstract bool DirectoryExists(string path);

		/// <summary>
		/// Opens the specified file, reads the bytes into a buffer, and then closes the file.
		/// </summary>
		/// <param name="path">The fully qualified file path.</param>
		/// <returns>Byte array that contains the contents of the file.</returns>
		public abstract byte[] ReadAllBytes(string path);

		/// <summary>
		/// Gets content path for a project
		/// </summary>
		/// <param name="crypticFolder">folder where survey content are located</param>
		/// <returns>Content path</returns>
		public abstract string GetContentPath(string crypticFolder);

		/// <summary>
		/// Gets buffer hash value
		/// </summary>
		/// <param name="buffer">The buffer</param>
		/// <returns>Hash string</returns>
		public string GetHashBuffer(byte[] buffer)
		{
			// Hashes at most the first 4096 bytes. For example, a 10000-byte buffer hashes only
			// bytes 0 to 4095, so buffers that differ only after that give the same result. A null
			// buffer throws on Length.
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] bufferForHash;
			// for performance some amount of data from buffer start only
			if (buffer.Length > 4096)
			{
				bufferForHash = new byte[4096];
				Buffer.BlockCopy(buffer, 0, bufferForHash, 0, 4096);
			}
			else
				bufferForHash = buffer;
			byte[] hashBuffer = md5.ComputeHash(bufferForHash);

			// The result is uppercase hex pairs joined by dashes, such as "0A-1B-…".
			return BitConverter.ToString(hashBuffer);
		}

		/// <summary>
		/// Get the ProjectDeploymentId for a project in the survey folder
		/// </summary>
		/// <param name="projectDeploymentId">Used to identify the deployment to get updates for.</param>
		/// <returns>Updated ProjectDeploymentId based on files found on the Server</returns>
		public ProjectDeploymentId GetUpdatedProjectDeploymentId(ProjectDeploymentId projectDeploymentId)
		{
			return GetUpdatedProjectDeploymentId(projectDeploymentId, false);
		}

		/// <summary>
		/// Get the ProjectDeploymentId for a project in the survey/debugsurvey folder
		/// </summary>
		/// <param name="projectDeploymentId"></param>
		/// <param name="isDebug"></param>
		/// <returns></returns>
		public ProjectDeploymentId GetUpdatedProjectDeploymentId(ProjectDeploymentId projectDeploymentId, bool isDebug)
		{
			string projectPath = Paths.GetPath();
			if (isDebug)
			{
				// Replace is case-sensitive and changes every "surveys" in the path, not just one
				// folder name.
				projectPath = projectPath.Replace("surveys", "debugsurveys");
			}

			// The search pattern comes from the deployment id; the true flag is passed as is.
			string[] files = GetFilesForDirectory(projectPath, ProjectDeploymentIdUtils.GetProjectDeploymentIdFilename(projectDeploymentId, true));

			// A package version of -1 marks a project with no matching survey file.
			if (files.Length == 0)
			{
				// no files that match - meaning no survey code
				return new ProjectDeploymentId(projectDeploymentId.ProjectId, projectDeploymentId.IsTest, -1);
			}

			if (files.Length == 1)
			{
				return ProjectDeploymentIdUtils.GetProjectDeploymentId(Path.GetFileName(files[0]));
			}

			// if there are more than one file added - we expect, that there is a new survey just being deployed
			// so we need to find the latest one
			ProjectDeploymentId latestProjectDeploymentId = null;
			// The highest SurveyPackageVersion wins. On a tie, the first file in enumeration order
			// is kept.
			foreach (var file in files)
			{
				ProjectDeploymentId foundProjectDeploymentId = ProjectDeploymentIdUtils.GetProjectDeploymentId(Path.GetFileName(file));

				if (latestProjectDeploymentId == null || foundProjectDeploymentId.SurveyPackageVersion > latestProjectDeploymentId.SurveyPackageVersion)
				{
					latestProjectDeploymentId = foundProjectDeploymentId;
				}
			}

			return latestProjectDeploymentId;
		}

		/// <summary>
		/// Returns full filename for filename inside custom content folder
		/// </summary>
		/// <param name="folderName">name of folder</param>
		/// <param name="filename">name of file</param>
		/// <param name="crypticFolder">folder where survey content are located</param>
		/// <returns>full filename</returns>
		public string GetFullContentFilename(string folderName, string filename, string crypticFolder)
		{
			string str = Path.Combine(GetContentPath(crypticFolder), folderName);
			return Path.Combine(str, filename);
		}

		/// <summary>
		/// Gets SynchronizationFileStamp info about specified content file
		/// </summary>
		/// <param name="folderName">Name of folder</param>
		/// <param name="filename">Name of file</param>
		/// <param name="crypticFolder">Folder where survey content are located</param>
		/// <returns>Content file synchronization stamp</returns>
		public SynchronizationFileStamp GetContentSyncFileStamp(string folderName, string filename, string crypticFolder)
		{
			string fullFilename = GetFullContentFilename(folderName, filename, crypticFolder);

			DateTime updatedUtc;

			// A missing file is stamped DateTime.MinValue with exists set to false, so callers can
			// tell it apart from a real timestamp.
			bool fileExists = FileExists(fullFilename);
			if (fileExists)
				updatedUtc = GetLastWriteTimeUtc(fullFilename);
			else
				updatedUtc = DateTime.MinValue;

			return new SynchronizationFileStamp(filename, updatedUtc, fileExists);
		}

		/// <summary>
		/// Gets file stamps per each file in the custom folder
		/// </summary>
		/// <param name="folderName">Name of folder</param>
		/// <param name="crypticFolder">folder where survey content are located</param>
		/// <returns>File stamps</returns>
		public virtual SynchronizationFileStamp[] GetContentSyncFileStamps(string folderName, string crypticFolder)
		{
			// Only crypticFolder is null-checked. folderName is passed straight to Path.Combine.
			if (crypticFolder == null)
			{
				throw new ArgumentNullException("crypticFolder");
			}

			List<string> fullFilenames = new List<string>();

			string projectPath = Path.Combine(GetContentPath(crypticFolder), folderName);
			if (DirectoryExists(projectPath))
			{
				fullFilenames.AddRange(GetFilesForDirectory(projectPath)); // full paths there
			}
			else
			{
				// Returns null, not an empty array, when the folder is absent. Callers must handle
				// both cases.
				return null;
			}

			return CreateContentSyncFileStamps(fullFilenames);
		}

		/// <summary>
		/// Recursively gets names of all subfolders.
		/// </summary>
		/// <param name="crypticFolder"></param>
		/// <param name="basePath">Relative to project folder</param>
		public IEnumerable<string> GetSubfolders(string basePath, string crypticFolder, bool recursive)
		{
			List<string> result = new List<string>();

			string path = Path.Combine(GetContentPath(crypticFolder), basePath);

			// Names are bare folder names, depth-first, with each parent before its children.
			// Nested names carry no parent path, so the same name can appear more than once.
			foreach (var foldername in GetSubfolderNames(path, false))
			{
				result.Add(foldername);
				if (recursive)
				{
					// The recursion path stays relative to the content path, because GetSubfolders
					// combines it with the content path again.
					path = Path.Combine(basePath, foldername);
					result.AddRange(GetSubfolders(path, crypticFolder, true));
				}
			}

			return result;
		}

		/// <summary>
		/// Returns array of the synchronization file stamps for each filename in list.
		/// </summary>
		/// <param name="fileNames"></param>
		/// <returns></returns>
		public SynchronizationFileStamp[] CreateContentSyncFileStamps(List<string> fileNames)
		{
			List<SynchronizationFileStamp> fileStamps = new List<SynchronizationFileStamp>();
			foreach (string fullFileName in fileNames)
			{
				DateTime updatedUtc;
				// FileInfo is used only to take the file name. The stamp holds names, not full
				// paths.
				FileInfo fileInfo = new FileInfo(fullFileName);

				bool fileExists = FileExists(fullFileName);
				if (fileExists)
					updatedUtc = GetLastWriteTimeUtc(fullFileName);
				else
					updatedUtc = DateTime.MinValue;

				fileStamps.Add(new SynchronizationFileStamp(fileInfo.Name, updatedUtc, fileExists));
			}
			return fileStamps.ToArray();
		}

		protected SynchronizationFileStamp GetSyncFileStampFromFullname(string fullFilename)
		{
			bool fileExists = FileExists(fullFilename);

			DateTime updatedUtc;
			if (fileExists)
				updatedUtc = GetLastWriteTimeUtc(fullFilename);
			else
				updatedUtc = DateTime.MinValue;

			return new SynchronizationFileStamp((new FileInfo(fullFilename)).Name, updatedUtc, fileExists);
		}

		/// <summary>
		/// Gets file stamps of all the custom code files for them
		/// </summary>
		/// <param name="isProjectCustomCode">if project custom code items are requested </param>
		/// <returns>File stamps</returns>
		public SynchronizationFileStamp[] GetCustomCodeFileStamps(bool isProjectCustomCode)
		{
			// Binary and config files are listed first, then source files.
			List<string> fullFileNames = Paths.GetCustomCodeFileNames(isProjectCustomCode, false);
			fullFileNames.AddRange(Paths.GetCustomCodeFileNames(isProjectCustomCode, true));
			return GetFileStampsFromFullFileNames(fullFileNames);
		}

		private SynchronizationFileStamp[] GetFileStampsFromFullFileNames(List<string> fullFileNames)
		{
			List<SynchronizationFileStamp> fileStamps = new List<SynchronizationFileStamp>();
			foreach (string fullFileName in fullFileNames)
			{
				fileStamps.Add(GetSyncFileStampFromFullname(fullFileName));
			}
			return fileStamps.ToArray();
		}

		/// <summary>
		/// Returns SynchronizationFileStamp object for file with specified name in project custom content folder
		/// </summary>
		/// <param name="filename">Name of file</param>
		/// <returns>Stamp of file</returns>
		public SynchronizationFileStamp GetSyncFileStamp(string filename)
		{
			string fullFilename = Paths.GetFullFilename(filename);
			return GetSyncFileStampFromFullname(fullFilename);
		}
	}
}
