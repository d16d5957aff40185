using System;
using Newtonsoft.Json;
using SQLite;
using Tortebex.Lormenia.Core.Common;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Lormenia.SurveyEngine.Mobile.API;
using System.Linq;
using System.Collections.Generic;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    /// <summary>
    /// BugReports specific data manager
    /// </summary>
    public class BugReportDataManager
    {
        private readonly SurveyEngineDatabaseManager _dbManager;

        public BugReportDataManager()
        {
            _dbManager = new SurveyEngineDatabaseManager();
        }

        public BugReportDataManager(SurveyEnginePathProvider pathProvider)
        {
            _dbManager = new SurveyEngineDatabaseManager(pathProvider);
        }

        /// <summary>
        /// Bug report data getter
        /// </summary>
        /// <param name="id">Bug report identifier</param>
        /// <returns>Bug report</returns>
        public BugReport GetBugReport(Guid id)
        {
            // A missing record gives null here, and null is passed on instead of unpacking.
            var bugReportModel = GetBugReportModel(id);
            if (bugReportModel == null) return null;
            return UnPackBugReport(bugReportModel.RawContent);
        }

        /// <summary>
        /// Packed bug report data getter
        /// </summary>
        /// <param name="id">Bug report identifier</param>
        /// <returns>Packed bug report</returns>
        public PackedBugReport GetPackedBugReport(Guid id)
        {
            return GetBugReportModel(id);
        }

        /// <summary>
        /// Add bug report data
        /// </summary>
        /// <param name="bugReport">Bug report data</param>
        public void AddBugReport(BugReport bugReport)
        {
            // The report's own id becomes the primary key, so adding a report whose id is already
            // stored makes the insert fail.
            var model = new PackedBugReport
            {
                Guid = bugReport.BugReportId.ToString(),
                RawContent = PackBugReport(bugReport)
            };
            _dbManager.Perform(connection => connection.Insert(model));
        }

        /// <summary>
        /// Remove bug report data
        /// </summary>
        /// <param name="id">Bug report identifier</param>
        public void RemoveBugReport(Guid id)
        {
            _dbManager.Perform(connection => connection.Delete<PackedBugReport>(id.ToString()));
        }

        /// <summary>
        /// All bug reports getter
        /// </summary>
        /// <returns>Bug report list</returns>
        public IList<BugReport> GetBugReports()
        {
            var bugReports = new List<BugReport>();
            // The connection is gone once Perform returns, so the rows are materialized and
            // unpacked inside the action; one unreadable record makes the whole call throw.
            _dbManager.Perform(connection => bugReports = connection.Table<PackedBugReport>().ToList()
                .Select(item => UnPackBugReport(item.RawContent)).ToList()
            );
            return bugReports;
        }

        /// <summary>
        /// All packed bug reports getter
        /// </summary>
        /// <returns>Packed bug report list</returns>
        public IList<PackedBugReport> GetPackedBugReports()
        {
            var bugReports = new List<PackedBugReport>();
            // The list is replaced inside the action; if the action throws, the empty list is
            // never returned because the exception propagates.
            _dbManager.Perform(connection => bugReports = connection.Table<PackedBugReport>().ToList());
            return bugReports;
        }

        /// <summary>
        /// Remove all bug reports data
        /// </summary>
        public void RemoveAllBugReport()
        {
            _dbManager.Perform(connection => connection.DeleteAll<PackedBugReport>());
        }

        private PackedBugReport GetBugReportModel(Guid id)
        {
            // This placeholder is always overwritten by Find, which yields null when no row has
            // the key, so callers must check for null.
            var model = new PackedBugReport();
            _dbManager.Perform(connection => model = connection.Find<PackedBugReport>(id.ToString()));
            return model;
        }

        /// <summary>
        /// Json serialize and gzip bug report data
        /// </summary>
        /// <param name="bugReport">Bug report data</param>
        /// <returns>Packed bug report binary</returns>
        public static byte[] PackBugReport(BugReport bugReport)
        {
            // Storage format is JSON passed through Zipper; UnPackBugReport must reverse it with
            // the matching UnZipper, so both sides change together.
            var json = JsonConvert.SerializeObject(bugReport);
            var zipper = new Zipper();
            return zipper.String2ByteArray(json);
        }

        /// <summary>
        /// UnGzip binary and de-serialize json data
        /// </summary>
        /// <param name="packedBinaryData">Packed bug report binary data</param>
        /// <returns>Bug report data</returns>
        public static BugReport UnPackBugReport(byte[] packedBinaryData)
        {
            var unZipper = new UnZipper();
            return JsonConvert.DeserializeObject<BugReport>(unZipper.ByteArray2String(packedBinaryData));
        }
    }
}
