/*
 * Stores values under string keys built from project id, variant and a numeric id, with an
 * optional index that maps a secondary value to that numeric id. New ids come either from an
 * interlocked in-memory counter or, when a counter file is given, from a file under the configured
 * data folder. That file is read and rewritten under an interned lock string, so the sequence
 * carries on after the table is dropped from the cache. Lookups return null, or -1 for an id, when
 * nothing is stored.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using Lormenia.Configuration;
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.DataAccessInMemory
{
	public sealed partial class InMemoryTable
	{
		#region Private Members

        private readonly string projectId;

        private readonly CacheVariant cacheVariant;

        private readonly string primaryKeyFile;

		/// <summary>
		/// Synchronized wrappers make single reads and writes thread-safe; the private Update adds
		/// a lock so a value and its index entry are written together.
		/// </summary>
		private readonly Hashtable table = Hashtable.Synchronized(new Hashtable());

		private readonly Hashtable index = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Starts at 0, so the first id handed out is 1.
		/// </summary>
		private int inMemoryPrimaryKeyCounter = 0;

		#endregion

        #region Construction

        public InMemoryTable(string projectId, CacheVariant cacheVariant, string primaryKeyFile)
        {
            this.projectId = projectId;
            this.cacheVariant = cacheVariant;
            this.primaryKeyFile = primaryKeyFile;
        }

        #endregion

        #region Public Methods

        public object GetValue(int primaryKeyId)
		{
			// The Hashtable indexer gives null for an id that was never stored.
			return table[GetPrimaryKey(projectId, cacheVariant, primaryKeyId)];
		}

		public object GetValueFromIndex(object indexKeyId)
		{
			int primaryKeyId = GetPrimaryKeyFromIndex(indexKeyId);

			// -1 is the "not indexed" sentinel from GetPrimaryKeyFromIndex.
			if (primaryKeyId == -1)
				return null;

			else
				return GetValue(primaryKeyId);
		}

		public int GetPrimaryKeyFromIndex(object indexKeyId)
		{
			// The key is formatted the same way as a table key but is looked up in the separate
			// index table.
			string indexKey = GetPrimaryKey(projectId, cacheVariant, indexKeyId);

			if (!index.ContainsKey(indexKey))
				return -1;

			else
				return (int)index[indexKey];
		}
        
		public int Add(object value)
		{
			return Add(value, null);
		}

        public int Add(object value, object indexValue)
		{
			int primaryKeyId = GetNewPrimaryKey();

            // Without an index value, only the table entry is written.
            string indexKey = indexValue == null ? null : GetPrimaryKey(projectId, cacheVariant, indexValue);

			Update(GetPrimaryKey(projectId, cacheVariant, primaryKeyId), value, indexKey, primaryKeyId);

            return primaryKeyId;
		}

		public void Update(int primaryKeyId, object value)
		{
			Update(primaryKeyId, value, null);
		}

		public void Update(int primaryKeyId, object value, object indexValue)
		{
            // A new index value adds a mapping to this id; any earlier index entry pointing at the
            // same id is left in place.
            var indexKey = indexValue == null ? null : GetPrimaryKey(projectId, cacheVariant, indexValue);

			Update(GetPrimaryKey(projectId, cacheVariant, primaryKeyId), value, indexKey, primaryKeyId);
		}

        #endregion

        #region Private Methods

        private void Update(string primaryKey, object value, string indexKey, int primaryKeyId)
		{
			// Locking on the type object serializes writes across all InMemoryTable instances, not
			// just this one.
			lock (typeof(InMemoryTable))
			{
				table[primaryKey] = value;

				if (indexKey != null)
					index[indexKey] = primaryKeyId;
			}
		}

        /// <summary>
        /// Object ids are converted with the configured NumberFormatInfo. For example, project "P"
        /// with id 7 gives "P_" + the variant's text + "7".
        /// </summary>
        private static string GetPrimaryKey(string projectId, CacheVariant cacheVariant, object primaryKeyId)
        {
            return projectId
                       + "_"
                       +
                       cacheVariant
                       +
                       Convert.ToString(primaryKeyId, NumberFormat.NumberFormatInfo)
                ;
        }

        /// <summary>
        /// Int ids use plain ToString, so they have the same "project_variant" prefix as the object
        /// overload.
        /// </summary>
        private static string GetPrimaryKey(string projectId, CacheVariant cacheVariant, int primaryKeyId)
        {
            return projectId 
                + "_" 
                + 
                cacheVariant 
                + 
                primaryKeyId.ToString()
                ;
        }

        /// <summary>
        /// Tables that share a counter file share the lock, so ids from one file are never handed
        /// out twice.
        /// </summary>
        private string GetLockString()
        {
            // Example: project "P", variant V and file "responses\maxResponseId.txt" intern the
            // string "InMemoryTable_P_V_responses\maxResponseId.txt".
            return string.Intern(string.Format(System.Globalization.CultureInfo.InvariantCulture, "InMemoryTable_{0}_{1}_{2}", projectId, cacheVariant, primaryKeyFile));
        }

        public int GetNewPrimaryKey()
		{
			// The in-memory counter restarts at 0 whenever a new table instance is created.
			if (primaryKeyFile == null)
				return Interlocked.Increment(ref inMemoryPrimaryKeyCounter);

			else
			{
                // Resolves to data root, then "surveys", the deployment folder for the variant,
                // the project, and the file's own subfolder, such as "respondents".
                var directory = Path.Combine(
                                    LormeniaConfiguration.ConfirmData, 
                                    "surveys", 
                                    CacheVariantFunctions.DeploymentFolderName(cacheVariant), 
                                    projectId,
                                    Path.GetDirectoryName(primaryKeyFile)
                );

                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

                string path = Path.Combine(directory, Path.GetFileName(primaryKeyFile));

				lock (GetLockString())
				{
					int primaryKey;
					
                    // The file's first line must parse as an integer; empty or non-numeric content
                    // throws.
                    if (File.Exists(path))
					{
						using (var sr = new StreamReader(path, false))
							primaryKey = Int32.Parse(sr.ReadLine(), CultureInfo.InvariantCulture);
					}
					
                    else
						primaryKey = 0;

					// Example: a file holding "41" yields 42, and "42" is written back. A missing
					// file yields 1.
					primaryKey++;

                    // The file is overwritten inside the lock, so the next caller reads the value
                    // just handed out.
                    using (var sw = new StreamWriter(path, false))
                        sw.Write(primaryKey.ToString(CultureInfo.InvariantCulture));

					return primaryKey;
				}
			}
		}

        #endregion

    }
}
