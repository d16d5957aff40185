/*
 * Keeps a per-respondent interview history service, created through the service locator's main
 * factory, and mostly forwards reads, writes and deletes to it. Its own logic filters the history.
 * Entries valid for going back are kept, the final page can be dropped, and duplicates can be
 * removed, keeping the first occurrence. Replacing history deletes the stored rows and re-adds the
 * given entries, and only the SQL provider supports it.
 */
using System;
using Tortebex.Lormenia.Authoring.InterviewHistory;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class InterviewHistoryManager
    {
        /// <summary>
        /// Kept so ReplaceInterviewHistory can decide whether replacement is supported.
        /// </summary>
        private readonly InterviewHistoryProvider _interviewHistoryProvider;
        private readonly IInterviewHistoryService _interviewHistoryService;

        public InterviewHistoryManager(InterviewHistoryProvider interviewHistoryProvider, int respondentId)
        {
            _interviewHistoryProvider = interviewHistoryProvider;
            // The respondent id is used only here, passed to the factory's Create, so later calls
            // rely on whatever binding the created service holds.
            _interviewHistoryService = ServiceLocator.Locator.GetService<IInterviewHistoryFactory>(ServiceFactoriesNames.MainFactory)
                .Create(interviewHistoryProvider, respondentId);
        }

        public InterviewHistoryCollection GetInterviewHistory(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
        {
            return _interviewHistoryService.GetInterviewHistory(projectId, databaseType, responseId);
        }

        /// <summary>
        /// Returns a new collection of the entries whose IsValidForBackTo is set, in their original
        /// order, and leaves the service's result unchanged.
        /// </summary>
        public InterviewHistoryCollection GetInterviewHistoryWithValidBackTo(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
        {
            InterviewHistoryCollection interviewHistoryCollection = new InterviewHistoryCollection();
            foreach(InterviewHistoryEntry entry in GetInterviewHistory(projectId, databaseType, responseId))
            {
                if(entry.IsValidForBackTo)
                {
                    interviewHistoryCollection.Add(entry);
                }
            }

            return interviewHistoryCollection;
        }

        /// <summary>
        /// Filters in stages. Only valid entries are kept, then the last page may be removed, then
        /// duplicates may be removed, each stage working on the previous stage's output.
        /// </summary>
        public InterviewHistoryCollection GetInterviewHistoryWithValidBackTo(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId, InterviewHistoryEntryType entryType)
        {
            InterviewHistoryCollection ihCollection = new InterviewHistoryCollection();
			foreach(InterviewHistoryEntry entry in GetInterviewHistory(projectId, databaseType, responseId))
            {
                if(entry.IsValidForBackTo)
                {
                    ihCollection.Add(entry);
                }
            }

            if(entryType == InterviewHistoryEntryType.All)
            {
                return ihCollection;
            }

            // An empty collection skips removal, so no index is read.
            if(entryType == InterviewHistoryEntryType.ExcludeLastPage || entryType == InterviewHistoryEntryType.UniqueOnlyExcludeLastPage)
            {
                if(ihCollection.Count > 0)
                {
                    // Only the trailing run that shares the final sequence number is removed. For
                    // example, sequence numbers 1,3,2,3,3 become 1,3,2, because the loop stops at
                    // the 2 and the earlier 3 stays.
                    int lastSequenceNumber = ihCollection[ihCollection.Count - 1].SequenceNumber;
                    for(int i = ihCollection.Count - 1; i >= 0 && ihCollection[i].SequenceNumber == lastSequenceNumber; i--)
                    {
                        ihCollection.RemoveAt(i);
                    }
                }
            }

            if(entryType == InterviewHistoryEntryType.ExcludeLastPage)
            {
                return ihCollection;
            }

            // For UniqueOnlyExcludeLastPage, duplicates are removed after the last page is already
            // gone.
            if(entryType == InterviewHistoryEntryType.UniqueOnlyExcludeLastPage || entryType == InterviewHistoryEntryType.UniqueOnly)
            {
                InterviewHistoryCollection ihUniqueCollection = new InterviewHistoryCollection();

                foreach(InterviewHistoryEntry entry in ihCollection)
                {
                    // Linear search per entry, so the first entry with a given key wins and later
                    // ones are dropped.
                    if(!CollectionContains(ihUniqueCollection, entry))
                    {
                        ihUniqueCollection.Add(entry);
                    }
                }

                return ihUniqueCollection;
            }

            // Reached for any entry type that none of the branches above handles.
            throw new ArgumentException("Unknown InterviewHistoryEntryType");
        }

        private static bool CollectionContains(InterviewHistoryCollection collection, InterviewHistoryEntry item)
        {
            string itemCompareString = GetHistoryCompareString(item);
            foreach(InterviewHistoryEntry entry in collection)
            {
                if(GetHistoryCompareString(entry) == itemCompareString)
                {
                    return true;
                }
            }

            return false;
        }
        
        private static string GetHistoryCompareString(InterviewHistoryEntry entry)
        {
            // The key is built only from the question id and call block state, joined by a
            // separator. For example, Q1 with state A gives "Q1_:_A". No other entry fields are
            // compared.
            return entry.QuestionId + "_:_" + entry.CallBlockState;
        }

        public void SetEntriesInvalidForBackTo(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
        {
            _interviewHistoryService.SetEntriesInvalidForBackTo(projectId, databaseType, responseId);
        }

        public void ReplaceInterviewHistory(string projectId, LormeniaConstants.DatabaseType databaseType, Guid rowGuid, InterviewHistoryCollection interviewHistoryCollection)
        {
            if(_interviewHistoryProvider == InterviewHistoryProvider.InterviewHistorySql)
            {
                // A null or empty collection leaves the stored history untouched rather than
                // clearing it.
                if (interviewHistoryCollection != null && interviewHistoryCollection.Count > 0)
                {
                    // The delete runs first so the stored history ends up matching the given
                    // collection. It is keyed by the row guid, not a response id.
                    _interviewHistoryService.DeleteResponseHistory(projectId, databaseType, rowGuid);
                    foreach(InterviewHistoryEntry entry in interviewHistoryCollection)
                    {
                        _interviewHistoryService.AddInterviewHistoryEntry(projectId, databaseType, rowGuid, entry);
                    }
                }
            }
            else
            {
                // The provider check comes before the null check, so other providers throw even
                // for an empty collection.
                throw new NotImplementedException();
            }
        }

        public void AddInterviewHistoryEntries(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId, string[] questionIds, string loopContext, int sequenceNumber, Direction direction, string callBlockState)
        {
            // An empty array returns without calling the service at all.
            if(questionIds.Length == 0)
            {
                return;
            }
            // The service takes callBlockState before sequenceNumber, an order different from this
            // method's parameters.
            _interviewHistoryService.AddInterviewHistoryEntries(projectId, databaseType, responseId, questionIds, loopContext, callBlockState, sequenceNumber, direction);
        }
        
        /// <summary>
        /// Forwarded unchanged to the service.
        /// </summary>
        public int GetMaxSequenceNumber(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
        {
            return _interviewHistoryService.GetMaxSequenceNumber(projectId, databaseType, responseId);
        }

        /// <summary>
        /// Forwarded unchanged to the service, keyed by the response id.
        /// </summary>
        public void DeleteHistoryEntries(string projectId, LormeniaConstants.DatabaseType databaseType, int responseId)
        {
            _interviewHistoryService.DeleteHistoryEntries(projectId, databaseType, responseId);
        }
    }
}
