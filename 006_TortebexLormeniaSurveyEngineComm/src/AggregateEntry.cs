/*
 * Holds an interview's start day, channel and status, keeping only the start's calendar day, and
 * compares two entries field by field through a static Equals.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public class AggregateEntry
    {
        public DateTime InterviewStart { get; private set; }
        public SurveyChannels CurrentChannel { get; private set; }
        public string Status { get; set; }

        public AggregateEntry(DateTime interviewStart, SurveyChannels currentChannel, string status)
        {
            // Only year, month and day are kept, so starts at 09:00 and at 17:30 on the same day
            // store the same value and compare equal.
            InterviewStart = GetDayPrecision(interviewStart);
            CurrentChannel = currentChannel;
            Status = status;
        }

        private static DateTime GetDayPrecision(DateTime interviewStart)
        {
            return new DateTime(interviewStart.Year, interviewStart.Month, interviewStart.Day);
        }

        public static bool Equals(AggregateEntry entry1, AggregateEntry entry2)
        {
            return entry1.InterviewStart == entry2.InterviewStart && entry1.Status == entry2.Status &&
                   entry1.CurrentChannel == entry2.CurrentChannel;
        }
    }
}
