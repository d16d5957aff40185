/*
 * Marks a respondent as assigned or unassigned by writing a fixed marker or an empty string into
 * CapiInterviewerId, and reads that marker back.
 */
using Lormenia.SurveyEngine.Mobile.Data.Model;
using System;

namespace CoreLibrary.Data
{
    public static class RespondentExtention
    {
        private const string AssignedInterviewerId = "assigned";


        public static void Assign(this Respondent respondent)
        {
            respondent.CapiInterviewerId = AssignedInterviewerId;
        }


        public static void Unassign(this Respondent respondent)
        {
            respondent.CapiInterviewerId = "";
        }


        public static bool IsAssigned(this Respondent respondent)
        {
            // The comparison ignores case, so "ASSIGNED" counts as assigned; any other value,
            // including empty or null, reads as unassigned.
            return AssignedInterviewerId.Equals(respondent.CapiInterviewerId, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
