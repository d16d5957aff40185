/*
 * Implements the interview history base's file operations against the survey engine cache. Each
 * file name is a cache key holding a StringBuilder: readers get a snapshot of its text, and
 * writers write straight into it. The encryption hooks return their input unchanged, so history is
 * kept as plain text in memory.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.IO;
using System.Text;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess;
using Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
    public class InterviewHistoryInMemory : InterviewHistoryBase
    {
        public InterviewHistoryInMemory(int respondentId)
            : base(respondentId)
        {
        }

        private static ISurveyEngineCache Cache => ServiceLocator.Locator.GetService<ISurveyEngineCache>(string.Empty);

        public override void DeleteHistoryEntries(string projectId, DatabaseType databaseType, int responseId)
        {
            // The cache key is the same file name the base class derives from project, database
            // type and respondent.
            string filename = InterviewHistoryBase.GetFilename(projectId, databaseType, RespondentId);
            Cache.Remove(filename);
        }

        protected override string DecryptString(string str)
        {
            return str;
        }

        protected override string EncryptString(string str)
        {
            return str;
        }

        private StringBuilder GetStringBuilderFromCache(string filename)
        {
            // Fast path: an existing builder is returned without taking the lock.
            if (Cache[filename] != null)
                return Cache[filename] as StringBuilder;

            var sb = new StringBuilder();

            lock (filename)
            {
                if (Cache[filename] == null)
                    Cache.Insert(filename, sb, null, null, LormeniaCfgSettings.SurveyPackageSlidingExpiration == TimeSpan.Zero ? (TimeSpan?)null : (LormeniaCfgSettings.SurveyPackageSlidingExpiration + LormeniaCfgSettings.SurveyPackageSlidingExpiration), CacheItemPriority.NotRemovable, null);
            }

            return sb;
        }

        protected override TextReader GetTextReader(string filename)
        {
            // The reader works on a copy of the current text; writes made after this call are not
            // visible through it.
            return new StringReader(GetStringBuilderFromCache(filename).ToString());
        }

        protected override TextWriter GetTextWriter(string filename, bool append)
        {
            // For a non-append write, removing the entry first makes the lookup below start a
            // fresh, empty builder.
            if (!append)
                Cache.Remove(filename);

            // The StringWriter appends directly into the cached builder, so nothing has to be
            // copied back into the cache.
            return new StringWriter(GetStringBuilderFromCache(filename));
        }

        protected override bool FileExists(string filename)
        {
            // A builder that is present but empty still counts as an existing file.
            return Cache[filename] != null;
        }

        protected override void DeleteFile(string filename)
        {
            Cache.Remove(filename);
        }

    }
}
