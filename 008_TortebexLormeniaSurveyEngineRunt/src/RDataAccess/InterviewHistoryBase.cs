/*
 * Keeps a per-respondent interview history as a tab-separated text file: an encrypted header line,
 * then one encrypted line per entry. Subclasses supply the storage, encryption and deletion.
 * Writers append entries and record the highest sequence number in a static cache shared by all
 * instances, keyed first by project and database type and then by respondent. Readers parse the
 * file back into entries, and SetEntriesInvalidForBackTo rewrites it to mark entries a back-to
 * step may no longer return to. Every public method that touches the file or the cache locks on
 * one interned string per project and database type.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.SurveyEngine.Common;
using global::Lormenia.Configuration;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess
{
	public abstract class InterviewHistoryBase: IInterviewHistoryService
	{
		private const string FileHeader = "questionid\tloopcontext\tsequencenumber\ttimestamp\tvalidforbackto\tdirection";
		protected readonly int RespondentId;
		/// <summary>
		/// Maps a project cache key to a Hashtable that maps the respondent ID, as an
		/// invariant-culture string, to the highest sequence number seen; -1 is stored when the
		/// file held only its header.
		/// </summary>
		private static readonly Hashtable SequenceNumberCache = new Hashtable();

		public abstract void DeleteHistoryEntries(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId);
		protected abstract string DecryptString(string str);
		protected abstract string EncryptString(string str);
		protected abstract TextReader GetTextReader(string filename);
		protected abstract TextWriter GetTextWriter(string filename, bool append);
		protected abstract bool FileExists(string filename);
		protected abstract void DeleteFile(string filename);

		protected InterviewHistoryBase(int respondentId)
		{
			RespondentId = respondentId;
		}

		private static string GetProjectCacheKey(string projectId, LormeniaConstants.DatabaseType databaseType)
		{
			return projectId + '_' + databaseType.ToString();
		}

		/// <summary>
		/// Reads the file for a respondent only the first time; after that the cache is trusted. If
		/// the file is missing nothing is stored, so GetMaxSequenceNumber keeps returning -1 until
		/// an entry is written.
		/// </summary>
		private void InitSequenceNumberCache(string projectId, LormeniaConstants.DatabaseType databaseType, int respondentId)
		{
			var projKey = GetProjectCacheKey(projectId, databaseType);
			var projectSequenceCache = SequenceNumberCache[projKey] as Hashtable;
			if (projectSequenceCache == null)
			{
				projectSequenceCache = new Hashtable();
				SequenceNumberCache[projKey] = projectSequenceCache;
			}
			var respIdStr = respondentId.ToString(CultureInfo.InvariantCulture);
			if (!projectSequenceCache.ContainsKey(respIdStr))
			{
				var filename = GetFilename(projectId, databaseType, respondentId);
				if (!FileExists(filename)) return;
				using (var tr = GetTextReader(filename))
				{
					var maxSequenceNumber = -1;
					tr.ReadLine();
					while (tr.Peek() >= 0)
					{
						// Each line is encrypted on its own, so it is decrypted before splitting.
						// Column 2 holds the sequence number.
						var readLine = DecryptString(tr.ReadLine());
						var sequenceNumber = int.Parse(readLine.Split('\t')[2], CultureInfo.InvariantCulture);
						if (sequenceNumber > maxSequenceNumber)
							maxSequenceNumber = sequenceNumber;
					}
					projectSequenceCache[respIdStr] = maxSequenceNumber;
				}
			}
		}

		private static string GetLockString(string projectId, LormeniaConstants.DatabaseType databaseType)
		{
			// Interning makes equal keys the same string object, so every instance working on the
			// same project and database type locks on one monitor, shared across all respondents
			// of that project.
			return String.Intern(String.Format(CultureInfo.InvariantCulture, "InterviewHistoryReaderWriter_{0}_{1}", projectId, databaseType));
		}

		private static string GetFilePath(string projectId, LormeniaConstants.DatabaseType databaseType)
		{
			// Yields ConfirmData\surveys\wi\<projectId>\responses\ for live data, with witest in
			// place of wi for the test database.
			return Path.Combine(
				LormeniaConfiguration.ConfirmData + @"\surveys",
				string.Format(@"{0}\{1}\responses\",
					databaseType == LormeniaConstants.DatabaseType.Test ? "witest" : "wi",
					projectId));
		}

		protected static string GetFilename(string projectId, LormeniaConstants.DatabaseType databaseType, int respondentId)
		{
			return Path.Combine(GetFilePath(projectId, databaseType),
				"history_" + respondentId + ".txt");
		}

		/// <summary>
		/// Finds the latest earlier entry that matches the last entry's question, loop context and
		/// call-block state and is still valid for back-to. It then rewrites the file, marking
		/// every entry with a higher sequence number invalid. Example: Q1 (1), Q2 (2), Q1 (3);
		/// scanning back, Q2 is skipped and Q1 at 1 matches, so entries 2 and 3 become invalid.
		/// With fewer than two entries, or no match, the file is left as it is.
		/// </summary>
		public void SetEntriesInvalidForBackTo(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			lock (GetLockString(projectId, databaseType))
			{
				var historyFilename = GetFilename(projectId, databaseType, RespondentId);
				if (!FileExists(historyFilename)) return;
				// GetInterviewHistory takes the same lock, but Monitor locks are reentrant on one
				// thread, so this nested call does not block.
				var historyCollection = GetInterviewHistory(projectId, databaseType, responseId);
				if (historyCollection.Count <= 1) return;
				var lastQuestion = historyCollection[historyCollection.Count - 1];
				int earliestSequenceNrValidForBackTo = -1;
				for (int index = historyCollection.Count - 2; index >= 0; index--)
				{
					var entry = historyCollection[index];
					if (entry.IsValidForBackTo == false || entry.QuestionId != lastQuestion.QuestionId || entry.LoopContext != lastQuestion.LoopContext || entry.CallBlockState != lastQuestion.CallBlockState)
						continue;
					earliestSequenceNrValidForBackTo = entry.SequenceNumber;
					break;
				}
				if (earliestSequenceNrValidForBackTo <= -1) return;
				// Opening with append false truncates the file, so the header is written again
				// before the entries. A null loop context is written as the literal null, which
				// the reader maps back to null.
				using (var tw = GetTextWriter(historyFilename, false))
				{
					tw.WriteLine(EncryptString(FileHeader));
					foreach (InterviewHistoryEntry entry in historyCollection)
					{
						if (entry.SequenceNumber > earliestSequenceNrValidForBackTo)
							entry.IsValidForBackTo = false;
						tw.WriteLine(EncryptString(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", entry.QuestionId, entry.LoopContext ?? "null", entry.SequenceNumber, entry.Timestamp, entry.IsValidForBackTo, entry.Direction.ToString(), entry.CallBlockState)));
					}
				}
			}
		}

		public void DeleteResponseHistory(string projectId, LormeniaConstants.DatabaseType databaseType, Guid rowGuid)
		{
		}

		public void AddInterviewHistoryEntry(string projectId, LormeniaConstants.DatabaseType databaseType, Guid rowGuid, InterviewHistoryEntry interviewHistoryEntry)
		{
		}

		public InterviewHistoryCollection GetInterviewHistory(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			lock (GetLockString(projectId, databaseType))
			{
				var retCollection = new InterviewHistoryCollection();
				var historyFilename = GetFilename(projectId, databaseType, RespondentId);
				if (FileExists(historyFilename))
				{
					using (var tr = GetTextReader(historyFilename))
					{
						tr.ReadLine();
						while (tr.Peek() >= 0)
						{
							// questionid,loopcontext,sequencenumber,timestamp,validforbackto,direction [,callblockstate]
							var readLine = DecryptString(tr.ReadLine());
							var elements = readLine.Split('\t');
							// Seven columns carry a call-block state; any other count, such as the
							// six the header names, gives a null call-block state. An empty or
							// literal null loop context becomes null, and the timestamp is parsed
							// in the invariant culture it was written in.
							if (elements.Length == 7)
							{
								retCollection.Add(new InterviewHistoryEntry(responseId, elements[0], elements[1].Length == 0 || elements[1] == "null" ? null : elements[1], int.Parse(elements[2], CultureInfo.InvariantCulture), DateTime.Parse(elements[3], CultureInfo.InvariantCulture), bool.Parse(elements[4]), (Direction)Enum.Parse(typeof(Direction), elements[5]), elements[6]));
							}
							else
							{
								retCollection.Add(new InterviewHistoryEntry(responseId, elements[0], elements[1].Length == 0 || elements[1] == "null" ? null : elements[1], int.Parse(elements[2], CultureInfo.InvariantCulture), DateTime.Parse(elements[3], CultureInfo.InvariantCulture), bool.Parse(elements[4]), (Direction)Enum.Parse(typeof(Direction), elements[5]), null));
							}
						}
					}
				}
				return retCollection;
			}
		}

		/// <summary>
		/// Only raises the cached maximum, so writing a lower sequence number never lowers it.
		/// </summary>
		private static void UpdateMaxSequenceNumber(string projectId, LormeniaConstants.DatabaseType databaseType, int respondentId, int sequenceNumber)
		{
			var projKey = GetProjectCacheKey(projectId, databaseType);
			var projectSequenceCache = SequenceNumberCache[projKey] as Hashtable;
			if (projectSequenceCache == null)
			{
				projectSequenceCache = new Hashtable();
				SequenceNumberCache[projKey] = projectSequenceCache;
			}
			var respIdStr = respondentId.ToString(CultureInfo.InvariantCulture);
			var currentCache = projectSequenceCache[respIdStr];
			if (currentCache != null)
			{
				if (sequenceNumber > (int) currentCache)
					projectSequenceCache[respIdStr] = sequenceNumber;
			}
			else
				projectSequenceCache[respIdStr] = sequenceNumber;
		}

		public int GetMaxSequenceNumber(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
		{
			lock (GetLockString(projectId, databaseType))
			{
				// -1 means no entry has been written yet.
				InitSequenceNumberCache(projectId, databaseType, RespondentId);
				var projectSequenceCache = SequenceNumberCache[GetProjectCacheKey(projectId, databaseType)] as Hashtable;
				var maxSequenceNumber = projectSequenceCache == null ? null : projectSequenceCache[RespondentId.ToString(CultureInfo.InvariantCulture)];
				return maxSequenceNumber == null ? -1 : (int) maxSequenceNumber;
			}
		}

		public void AddInterviewHistoryEntries(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId, string[] questionIds, string loopContext, string callBlockState, int sequenceNumber, Direction direction)
		{
			lock (GetLockString(projectId, databaseType))
			{
				// The cache must be loaded from the file before the new number is merged. If
				// UpdateMaxSequenceNumber ran first, the key would exist, InitSequenceNumberCache
				// would skip the file, and a higher number already on disk would be lost.
				InitSequenceNumberCache(projectId, databaseType, RespondentId);
				UpdateMaxSequenceNumber(projectId, databaseType, RespondentId, sequenceNumber);
				var filename = GetFilename(projectId, databaseType, RespondentId);
				// Checked before the writer is opened, so the header goes only into a file that
				// did not exist yet.
				var firstTime = !FileExists(filename);
				Directory.CreateDirectory(Path.GetDirectoryName(filename));
				using (var tw = GetTextWriter(filename, true))
				{
					// QUESTIONID    LOOPCONTEXT    SEQUENCENUMBER    TIMESTAMP    VALIDFORBACKTO    DIRECTION [    CALLBLOCKSTATE]
				
					var timestamp = DateTime.Now;
					if (firstTime)
						tw.WriteLine(EncryptString(FileHeader));
					// All question IDs in one call share the same timestamp, sequence number, loop
					// context and direction; each ID's back-to validity comes from NodeInfo.
					foreach (var questionId in questionIds)
					{
						tw.WriteLine(EncryptString(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", questionId, loopContext ?? "null", sequenceNumber, timestamp, new NodeInfo(questionId).IsValidForBackTo, direction.ToString(), callBlockState)));
					}
				}
			}
		}

	}

	/// <summary>
	/// Question IDs that start with Internal_, compared case-sensitively, are never valid back-to
	/// targets; all other IDs are.
	/// </summary>
	public class NodeInfo
	{
		private readonly string nodeId;

		public NodeInfo(string nodeId)
		{
			this.nodeId = nodeId;
		}

		private bool IsInternal
		{
			get { return nodeId.StartsWith("Internal_", StringComparison.Ordinal); }
		}

		public bool IsValidForBackTo
		{
			get { return !IsInternal; }
		}
	}
}
