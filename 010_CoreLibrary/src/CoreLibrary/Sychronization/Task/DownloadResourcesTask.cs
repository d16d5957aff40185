/*
 * Downloads four fixed resource files in a set order, each through its own DownloadResourceTask,
 * and adds a progress step after each one. The run ends at the first file whose nested deep link
 * result ProcessNestedDeepLinkError rejects, so later files are neither downloaded nor reported.
 */
using CoreLibrary.App;
using CoreLibrary.Utils;

namespace CoreLibrary.Sychronization.Task
{
    public class DownloadResourcesTask : BaseSelfCompleteSyncTask
    {
        protected override bool CheckProcess()
        {
            return true;
        }

        protected override void ProcessSync()
        {
            if (!DownloadResourceFile("languageinfo.bin"))
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ResourceFileLanguageInfo);

            if (!DownloadResourceFile("resourcetexts.bin"))
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ResourceFileResourceTexts);

            if (!DownloadResourceFile("mobilelayout.bin"))
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ResourceFileMobileLayout);

            if (!DownloadResourceFile("Tortebex.Lormenia.SurveyEngine.ScriptCode.Languages.js"))
                return;

            UiSyncUtils.AddDeepLinkProgress(DeepLinkProgress.ResourceFileScriptCodeLanguages);
        }

        /// <summary>
        /// Returns whatever ProcessNestedDeepLinkError gives for the nested task's DeepLinkResult.
        /// False stops ProcessSync before the next file.
        /// </summary>
        private bool DownloadResourceFile(string fileName)
        {
            var syncTask = new DownloadResourceTask
            {
                ServerInfoId = ServerInfoId,
                FileName = fileName
            };
            syncTask.Sync();
            
            return ProcessNestedDeepLinkError(syncTask.DeepLinkResult);
        }
    }
}
