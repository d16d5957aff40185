/*
 * Settable holder for a project id, test flag, zip file name and an array of synchronization
 * infos. The three-argument constructor leaves ZipFilename null until it is assigned, and it
 * stores the caller's array reference rather than a copy, so later changes to that array's
 * elements show up here.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public sealed class ProjectSynchronizationInfo
    {
        private string projectId;
        private bool isTest;
        private string zipFilename;
        private SynchronizationInfo[] synchronizationInfos;

        public ProjectSynchronizationInfo()
        {
        }

        public ProjectSynchronizationInfo(string projectId, bool isTest, SynchronizationInfo[] synchronizationInformation)
        {
            this.projectId = projectId;
            this.isTest = isTest;
            synchronizationInfos = synchronizationInformation;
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

        public string ZipFilename
        {
            get { return zipFilename; }
            set { zipFilename = value; }
        }

        public SynchronizationInfo[] SynchronizationInfos
        {
            get { return synchronizationInfos; }
            set { synchronizationInfos = value; }
        }
    }
}
