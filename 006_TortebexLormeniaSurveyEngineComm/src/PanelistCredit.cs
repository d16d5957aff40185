/*
 * Settable carrier for a panelist credit together with its transaction details: ids, section and
 * survey, amount, comment, pending flag, type, visibility, source, task and modification info.
 * Custom field names and values are held in two separate arrays, and nothing in this class checks
 * that their lengths match.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class PanelistCredit
    {
        public int CreditId { get; set; }
        public int PanelistId { get; set; }
        public int SecondaryPanelistId { get; set; }
        public int PanelistTransactionId { get; set; }
        public string SectionId { get; set; }
        public string SurveyId { get; set; }
        public int Credit { get; set; }
        public string Comment { get; set; }
        public DateTime Created { get; set; }
        public bool Pending { get; set; }
        public string[] CustomFieldNames { get; set; }
        public string[] CustomFieldValues { get; set; }
        public int TransactionType { get; set; }
        public bool TransactionIsHidden { get; set; }
        public DateTime TransactionModified { get; set; }
        public string TransactionModifiedBy { get; set; }
        public int TransactionSourceType { get; set; }
        public int TransactionTaskId { get; set; }
    }
}
