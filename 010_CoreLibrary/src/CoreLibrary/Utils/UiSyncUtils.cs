/*
 * Converts DeepLinkProgress steps into progress increments and sends them through MessageHub.Open
 * as deep link or package sync add-progress messages. AlreadyDownloaded steps expand into their
 * downloaded and extracted steps, so a skipped download still adds the same total. Steps without a
 * listed amount send nothing.
 */
using CoreLibrary.App;
using CoreLibrary.App.MessageSystem;

namespace CoreLibrary.Utils
{
    public class UiSyncUtils
    {

        /// <summary>
        /// If each listed step is reported once, the increments sum to 100: 5+8+7, four resource
        /// files at 9, content 10+5, package 10+5, respondent 8 and completed 6.
        /// </summary>
        public static void AddDeepLinkProgress(DeepLinkProgress progresStep)
        {
            int progress = 0;
            switch (progresStep)
            {
                case DeepLinkProgress.Start: progress = 5; break;
                case DeepLinkProgress.Settings: progress = 8; break;
                case DeepLinkProgress.SurveyInfo: progress = 7; break;
                case DeepLinkProgress.ResourceFileLanguageInfo: progress = 9; break;
                case DeepLinkProgress.ResourceFileResourceTexts: progress = 9; break;
                case DeepLinkProgress.ResourceFileMobileLayout: progress = 9; break;
                case DeepLinkProgress.ResourceFileScriptCodeLanguages: progress = 9; break;
                // Sends two messages, 10 and 5, through the recursive calls. This call's own
                // progress stays 0, so it sends nothing more.
                case DeepLinkProgress.ContentFilesAlreadyDownloaded:
                    AddDeepLinkProgress(DeepLinkProgress.ContentFilesDownloaded);
                    AddDeepLinkProgress(DeepLinkProgress.ContentFilesExtracted);
                    break;
                case DeepLinkProgress.ContentFilesDownloaded: progress = 10; break;
                case DeepLinkProgress.ContentFilesExtracted: progress = 5; break;
                case DeepLinkProgress.SurveyPackageAlreadyDownloaded:
                    AddDeepLinkProgress(DeepLinkProgress.SurveyPackageDownloaded);
                    AddDeepLinkProgress(DeepLinkProgress.SurveyPackageExtracted);
                    break;
                case DeepLinkProgress.SurveyPackageDownloaded: progress = 10; break;
                case DeepLinkProgress.SurveyPackageExtracted: progress = 5; break;
                case DeepLinkProgress.Respondent: progress = 8; break;
                case DeepLinkProgress.Completed: progress = 6; break;
            }

            if (progress > 0)
            {
                MessageHub.Open.Send(MessageFactory.CreateDeepLinkSyncAddProgress(progress));
            }
        }

        /// <summary>
        /// Only the four content and package steps count, at 25 each for 100 in total. Steps such
        /// as Start send nothing here.
        /// </summary>
        public static void AddPackageUpdateProgress(DeepLinkProgress progresStep)
        {
            int progress = 0;
            switch (progresStep)
            {
                case DeepLinkProgress.ContentFilesAlreadyDownloaded:
                    AddPackageUpdateProgress(DeepLinkProgress.ContentFilesDownloaded);
                    AddPackageUpdateProgress(DeepLinkProgress.ContentFilesExtracted);
                    break;
                case DeepLinkProgress.ContentFilesDownloaded: progress = 25; break;
                case DeepLinkProgress.ContentFilesExtracted: progress = 25; break;
                case DeepLinkProgress.SurveyPackageAlreadyDownloaded:
                    AddPackageUpdateProgress(DeepLinkProgress.SurveyPackageDownloaded);
                    AddPackageUpdateProgress(DeepLinkProgress.SurveyPackageExtracted);
                    break;
                case DeepLinkProgress.SurveyPackageDownloaded: progress = 25; break;
                case DeepLinkProgress.SurveyPackageExtracted: progress = 25; break;
            }

            if (progress > 0)
            {
                MessageHub.Open.Send(MessageFactory.CreatePackageSyncAddProgress(progress));
            }
        }
    }
}
