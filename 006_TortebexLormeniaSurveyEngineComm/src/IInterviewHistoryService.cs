/*
 * Stores, reads and clears interview history per project and database type. Every method takes a
 * project ID and a DatabaseType. Most then key on an integer response ID, while deleting response
 * history and adding a single entry key on a row Guid instead. Batch entries carry question IDs,
 * loop and call-block context, a sequence number and a Direction, and GetMaxSequenceNumber returns
 * the int that this sequence numbering uses.
 */
using System;
using Tortebex.Lormenia.Authoring.InterviewHistory;
using static Tortebex.Lormenia.LormeniaConstants;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IInterviewHistoryService
    {
        void AddInterviewHistoryEntries(string projectId, DatabaseType databaseType, int responseId, string[] questionIds, string loopContext, string callBlockState, int sequenceNumber, Direction direction);
        InterviewHistoryCollection GetInterviewHistory(string projectId, DatabaseType databaseType, int responseId);
        int GetMaxSequenceNumber(string projectId, DatabaseType databaseType, int responseId);
        void DeleteHistoryEntries(string projectId, DatabaseType databaseType, int responseId);
        void SetEntriesInvalidForBackTo(string projectId, DatabaseType databaseType, int responseId);
        void DeleteResponseHistory(string projectId, DatabaseType databaseType, Guid rowGuid);
        void AddInterviewHistoryEntry(string projectId, DatabaseType databaseType, Guid rowGuid, InterviewHistoryEntry interviewHistoryEntry);
    }
}
