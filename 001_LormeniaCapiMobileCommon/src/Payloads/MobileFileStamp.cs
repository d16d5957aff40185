/*
 * Names a file together with its modification time and whether it exists. Lists of these make up
 * the file stamps in MobileFileSyncPayload.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileFileStamp
	{
		public MobileFileStamp()
		{
		}

		public MobileFileStamp(string name, DateTime modificationTime, bool fileExists)
		{
			Name = name;
			ModificationTime = modificationTime;
			FileExists = fileExists;
		}

		public bool FileExists { get; set; }
		public DateTime ModificationTime { get; set; }
		public string Name { get; set; }
	}
}
