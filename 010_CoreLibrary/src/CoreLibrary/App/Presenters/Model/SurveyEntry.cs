using System.IO;
using System.Linq;
using CoreLibrary.App.Configs;
using CoreLibrary.Data;
using CoreLibrary.Data.Model;

namespace CoreLibrary.App.Presenters.Model
{
    /// <summary>
    /// What a survey tile shows: a live survey entry read together with its survey.
    /// </summary>
    public class SurveyEntry
    {
        private readonly MobileSurvey _survey;
        private readonly MobileSurveyEntry _entry;

        public SurveyEntry(MobileSurvey survey, MobileSurveyEntry entry)
        {
            _survey = survey;
            _entry = entry;
        }

        public int Id => _entry.Id;

        public int ServerInfoId => _entry.ServerInfoId;

        public string ProjectId => _entry.ProjectId;

        public string Name => _survey.SurveyName;

        /// <summary>
        /// A description the local user set wins over the one synced from the server.
        /// </summary>
        public string Description => string.IsNullOrEmpty(_entry.SurveyDescriptionOverride) ? _entry.SurveyDescription : _entry.SurveyDescriptionOverride;

        public string SurveyAdminCode => _entry.SurveyAdminCode(_survey);

        public bool IsClosed => _survey.IsClosed;

        public bool DisallowPauseAndResume => _survey.DisallowPauseAndResume;

        /// <summary>
        /// The server holds a newer package than the one downloaded.
        /// </summary>
        public bool IsSurveyUpdateAvailable => _survey.ServerVersion > _survey.Version;

        public bool IsUnlimitedCompletion => _entry.IsUnlimitedCompletion(_survey);

        public int MaxCompletionCount => _survey.MaxCompletionCount;

        public int CompletionCount => _entry.GetCompletedRespondentsCount();

        public bool ShowCompletedCount => !ConfigService.Brand.HideCompletedCount;

        /// <summary>
        /// The survey's downloaded content file named "logo", if it has one.
        /// </summary>
        public string LogoFilePath
        {
            get
            {
                var logo = new MobileSurveyFileDataManager().GetSurveyFiles(ServerInfoId, ProjectId)
                    .FirstOrDefault(file => Path.GetFileNameWithoutExtension(file.FileName) == "logo");
                if (logo == null)
                {
                    return null;
                }

                string crypticFolder = string.IsNullOrEmpty(logo.CrypticFolderOverride) ? _survey.FileLibraryCrypticFolder : logo.CrypticFolderOverride;
                return Path.Combine(MultiServerManager.Instance.GetPathProvider(ServerInfoId).FileLibrary, crypticFolder.ToLower(), logo.FolderName, logo.FileName);
            }
        }

        /// <summary>
        /// A survey being synced or not yet extracted reads as downloading or not downloaded;
        /// otherwise the entry's respondents decide.
        /// </summary>
        public SurveyProgressStatus Status
        {
            get
            {
                if (SyncStatusManager.Instance.GetSyncingStatus(ServerInfoId, ProjectId)
                    || _survey.SyncStatus == SurveySyncStatus.Downloading || _survey.SyncStatus == SurveySyncStatus.Extracting)
                {
                    return SurveyProgressStatus.Downloading;
                }

                if (_survey.SyncStatus != SurveySyncStatus.Ready)
                {
                    return SurveyProgressStatus.NotDownloaded;
                }

                if (_entry.IsRespondentInProgress())
                {
                    return SurveyProgressStatus.InProgress;
                }

                if (!_entry.IsUnlimitedCompletion(_survey) && _entry.IsMaxCompletionReached(_survey))
                {
                    return SurveyProgressStatus.Complete;
                }

                return SurveyProgressStatus.NotStarted;
            }
        }
    }
}
