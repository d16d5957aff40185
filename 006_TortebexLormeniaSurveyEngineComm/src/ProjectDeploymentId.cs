/*
 * Identifies a deployed project by id, test flag and survey package version, and can also carry
 * file contents. It uses custom serialization with a version number: GetObjectData always writes
 * version 2 and all four fields, and the deserialization constructor reads the three first-version
 * fields, adding file contents only when the stored version is 2 or more. Data written without a
 * version number therefore still loads, with FileContents left null.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    [Serializable]
    public sealed class ProjectDeploymentId : ISerializable
    {
        private string projectId;
        private bool isTest;
        private int surveyPackageVersion;
        private byte[] fileContents;

        public ProjectDeploymentId()
        {
        }

        /// <summary>
        /// File contents are not set here and stay null until FileContents is assigned.
        /// </summary>
        public ProjectDeploymentId(string projectId, bool isTest, int surveyPackageVersion)
        {
            this.projectId = projectId;
            this.isTest = isTest;
            this.surveyPackageVersion = surveyPackageVersion;
        }

        private ProjectDeploymentId(SerializationInfo info, StreamingContext context)
        {
            // Data with no "__version" entry is treated as version 1; GetInt32 throws
            // SerializationException for a missing name, which the empty catch absorbs.
            var version = 1;
            try
            {
                version = info.GetInt32("__version");
            }
            catch (SerializationException)
            {
            }

            if (version >= 1)
            {
                projectId = info.GetString("projectId");
                isTest = info.GetBoolean("isTest");
                surveyPackageVersion = info.GetInt32("surveyPackageVersion");
            }

            // Reading "fileContents" only from version 2 on avoids asking for a member that older
            // data lacks, which would throw.
            if (version >= 2)
            {
                fileContents = (byte[])info.GetValue("fileContents", typeof(byte[]));
            }
        }

        public byte[] FileContents
        {
            get { return fileContents; }
            set { fileContents = value; }
        }

        public string ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public bool IsTest
        {
            get { return isTest; }
            set { isTest = value; }
        }

        public int SurveyPackageVersion
        {
            get { return surveyPackageVersion; }
            set { surveyPackageVersion = value; }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Raising this number requires a matching version check in the deserialization
            // constructor, or the newly written fields will never be read back.
            info.AddValue("__version", 2);
            info.AddValue("projectId", projectId);
            info.AddValue("isTest", isTest);
            info.AddValue("surveyPackageVersion", surveyPackageVersion);
            info.AddValue("fileContents", fileContents);
        }
    }
}
