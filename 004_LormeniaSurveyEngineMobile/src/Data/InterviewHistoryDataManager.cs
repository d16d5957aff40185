/*
 * Stores and reads the interview history of each response, one row per step, through the project
 * connection that the base class's Perform supplies. Rows are grouped by ResponseId and ordered by
 * SequenceNumber. GetMaxSequenceNumber gives the highest step so far, or -1 when the response has
 * none. SetInvalidForBackTo clears the ValidForBackTo flag on one step, and DeleteInterviewHistory
 * drops every row of a response.
 */
using System.Collections.Generic;
using System.Linq;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using SQLite;

namespace Lormenia.SurveyEngine.Mobile.Data
{
    public class InterviewHistoryDataManager : DatabaseManager
    {
        public InterviewHistoryDataManager()
        {
        }

        public InterviewHistoryDataManager(SurveyEnginePathProvider pathProvider) : base(pathProvider)
        {
        }

        public void InsertInterviewHistory(string projectId, InterviewHistory interviewHistory)
        {
            Perform(projectId, connection =>
            {
                connection.Insert(interviewHistory);
            });
        }

        /// <summary>
        /// Returns the rows of one response in ascending SequenceNumber order. If the lambda never
        /// assigns a result, the empty list built first is what comes back.
        /// </summary>
        public IList<InterviewHistory> GetInterviewHistory(string projectId, int responseId)
        {
            var result = new List<InterviewHistory>();

            Perform(projectId, connection =>
                {
                    result = connection.Table<InterviewHistory>().Where(r => r.ResponseId == responseId)
                        .OrderBy(r => r.SequenceNumber)
                        .ToList();
                });

            return result;
        }

        public int GetMaxSequenceNumber(string projectId, int responseId)
        {
            // -1 means the response has no history yet. For example, steps 0, 1 and 2 give 2, and
            // no rows give -1.
            var result = -1;

			Perform(projectId, connection =>
			{
			    // SQL MAX over zero rows yields NULL rather than a number, so the existence check
			    // keeps that case out of the int scalar and leaves the -1 in place.
			    if (IsInterviewHistoryCreatedForResponse(connection, responseId))
			    {
					result = connection.ExecuteScalar<int>("SELECT MAX(SequenceNumber) FROM InterviewHistory WHERE ResponseId = ?", responseId);
			    }
			});
            
            return result;
        }

        private bool IsInterviewHistoryCreatedForResponse(SQLiteConnection connection, int responseId)
        {
            var hasActiveResponse = connection.Table<InterviewHistory>().Any(r => r.ResponseId == responseId);

            return hasActiveResponse;
        }

        public void DeleteInterviewHistory(string projectId, int responseId)
        {
            Perform(projectId, 
                connection =>
				{
					connection.Execute("DELETE FROM InterviewHistory WHERE ResponseId = ?", responseId);
				});
        }

        public void SetInvalidForBackTo(string projectId, int responseId, int sequenceNumber, string questionId)
        {
            Perform(projectId,
                connection =>
                {
                    // The flag is cleared only on the row that matches the response, the sequence
                    // number and the question together. Other steps of the same response keep
                    // their flag.
                    connection.Execute("UPDATE InterviewHistory SET ValidForBackTo = ? WHERE ResponseId = ? and SequenceNumber= ? AND QuestionId = ?", false, responseId, sequenceNumber, questionId);
                });
        }
    }
}
