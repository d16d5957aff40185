/*
 * Wraps a folder name, its SynchronizationFileStamp list and an override name, and controls its
 * own binary serialization through a version number written with the data. Writing always emits
 * version 2 with all three values, and reading accepts both version 1 and version 2 streams.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	[Serializable]
	public sealed class ContentFolderPackage : ISerializable
	{
		private SynchronizationFileStamp[] synchronizationFileStamps;
		private string folderName;

	    public ContentFolderPackage()
	    {
	    }

	    public ContentFolderPackage(string folderName)
		{
			this.folderName = folderName;
		}

		/// <summary>
		/// Deserialization constructor. A stream with no "__version" entry makes GetInt32 throw
		/// SerializationException, which is swallowed so that the data is read as version 1.
		/// </summary>
		private ContentFolderPackage(SerializationInfo info, StreamingContext context)
		{
		    int version = 1;
		    try {
		        version = info.GetInt32("__version");
		    } catch(SerializationException) {}

		    if (version >= 1) {
			    folderName = info.GetString("folderName");
                synchronizationFileStamps = (SynchronizationFileStamp[])info.GetValue("synchronizationFileStamps", typeof(SynchronizationFileStamp[]));
            }
            // Only version 2 streams carry the override; for version 1 data it stays null.
            if (version >= 2) {
                CrypticFolderOverride = info.GetString("crypticFolderOverride");
            }
		}
    	
		#region Public members

		public string FolderName
		{
			get { return folderName; }
			set { folderName = value; }
		}

		public SynchronizationFileStamp[] SynchronizationFileStamps
		{
			get { return synchronizationFileStamps; }
			set { synchronizationFileStamps = value; }
		}

	    public string CrypticFolderOverride
	    {
	        get; set;
	    }

		#endregion // Public members

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("__version", 2);
            info.AddValue("folderName", folderName);
            info.AddValue("synchronizationFileStamps", this.synchronizationFileStamps);
            info.AddValue("crypticFolderOverride", this.CrypticFolderOverride);
        }
	}
}
