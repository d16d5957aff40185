/*
 * Names the core store SelfCompMobileCoreDatabase and defines its twelve tables: preferences,
 * surveys with their files and entries, server info, deep-link tokens, respondent templates,
 * upload records, device variables and alarms.
 */
using CoreLibrary.Data.Model;
using SQLite;
using Lormenia.SurveyEngine.Mobile.Data.Model;

namespace CoreLibrary.Data
{
    public class CoreDatabaseManager : BaseDatabaseManager
    {
        #region Constant properties

        public const string Name = "SelfCompMobileCoreDatabase";

        #endregion

        #region Implementation of BaseDatabaseManager

        protected override string GetDatabaseFileName()
        {
            return Name;
        }

        /// <summary>
        /// CreateDatabase calls this under the shared lock. In sqlite-net, CreateTable creates a
        /// missing table and adds missing columns to an existing one, so running it on an existing
        /// file keeps its rows.
        /// </summary>
        protected override void CreateDatabaseTables(SQLiteConnection connection)
        {
            connection.CreateTable<AppPref>();
            connection.CreateTable<DevelopmentPref>();
            connection.CreateTable<MobileSurvey>();
            connection.CreateTable<ServerInfo>();
            connection.CreateTable<MobileSurveyFile>();            
            connection.CreateTable<DeepLinkToken>();
            connection.CreateTable<MobileSurveyEntry>();
            connection.CreateTable<RespondentTemplate>();
            connection.CreateTable<UploadFailedRespondent>();
            connection.CreateTable<UserDeviceVariable>();
            connection.CreateTable<UploadIncompleteRespondent>();
            connection.CreateTable<SurveyAlarm>();
        }

        #endregion
    }
}
