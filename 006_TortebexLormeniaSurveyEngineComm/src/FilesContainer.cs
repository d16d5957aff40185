/*
 * Bundles three SynchronizationFileStamp arrays, for custom code, project custom code and
 * language, and serializes them under explicit keys with a version number. The writer stores
 * version 1, and the deserialization constructor reads a stream without a version as version 1, so
 * both paths agree on the key set. Adding a field means raising the written version and reading
 * that field only under a matching version check, as ContentFolderPackage does for its second
 * version.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    [Serializable]
    public sealed class FilesContainer : ISerializable
    {
        private SynchronizationFileStamp[] customCode;
        private SynchronizationFileStamp[] customCodeForProjectCustom;
        private SynchronizationFileStamp[] language;

        #region Constructors

        public FilesContainer()
        {
        }

        public FilesContainer(SynchronizationFileStamp[] customCode, SynchronizationFileStamp[] customCodeForProjectCustom, SynchronizationFileStamp[] language)
        {
            this.customCode = customCode;
            this.customCodeForProjectCustom = customCodeForProjectCustom;
            this.language = language;
        }

        /// <summary>
        /// Called by the formatter. GetInt32 throws SerializationException when "__version" is
        /// absent, and the catch keeps the default of 1.
        /// </summary>
        private FilesContainer(SerializationInfo info, StreamingContext context)
        {
            int version = 1;
            try
            {
                version = info.GetInt32("__version");
            }
            catch (SerializationException)
            {
            }

            if (version >= 1)
            {
                customCode = (SynchronizationFileStamp[])info.GetValue("customCode", typeof(SynchronizationFileStamp[]));
                customCodeForProjectCustom = (SynchronizationFileStamp[])info.GetValue("customCodeForProjectCustom", typeof(SynchronizationFileStamp[]));
                language = (SynchronizationFileStamp[])info.GetValue("language", typeof(SynchronizationFileStamp[]));
            }
        }
        #endregion

        #region Public members

        public SynchronizationFileStamp[] CustomCode
        {
            get { return customCode; }
            set { customCode = value; }
        }

        public SynchronizationFileStamp[] CustomCodeForProjectCustom
        {
            get { return customCodeForProjectCustom; }
            set { customCodeForProjectCustom = value; }
        }

        public SynchronizationFileStamp[] Language
        {
            get { return language; }
            set { language = value; }
        }
        #endregion // Public members

        /// <summary>
        /// The attribute demands serialization-formatter permission from callers, and each array is
        /// stored with an explicit SynchronizationFileStamp[] type, the same type requested when
        /// reading.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("__version", 1);
            info.AddValue("customCode", this.customCode, typeof(SynchronizationFileStamp[]));
            info.AddValue("customCodeForProjectCustom", this.customCodeForProjectCustom, typeof(SynchronizationFileStamp[]));
            info.AddValue("language", this.language, typeof(SynchronizationFileStamp[]));
        }
    }
}
