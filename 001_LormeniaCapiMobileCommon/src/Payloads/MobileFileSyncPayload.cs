/*
 * Sync request for one folder, carrying a list of file stamps and an optional folder override.
 */
using System.Collections.Generic;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileFileSyncPayload
	{
		/// <summary>
		/// SynchronizationFileStamps isn't set here and starts as null.
		/// </summary>
		public MobileFileSyncPayload(string folderName) => FolderName = folderName;

		public string FolderName { get; set; }

		public List<MobileFileStamp> SynchronizationFileStamps { get; set; }

		public string CrypticFolderOverride { get; set; }
	}
}
