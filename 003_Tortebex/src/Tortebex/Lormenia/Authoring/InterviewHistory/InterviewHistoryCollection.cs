/*
 * Typed list of interview history entries built on CollectionBase's untyped inner list; Add
 * refuses any entry whose ResponseId differs from the entry at index 0.
 */
using System;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.InterviewHistory
{
	/// <summary>
    /// A collection of <see cref="InterviewHistoryEntry"/>ies.
	/// </summary>
	/// <remarks>
    /// This class is used by <see cref="IUnsubmittedResponse"/>.
	/// </remarks>
	[Serializable()]
	[WSIgnore]
	public sealed class InterviewHistoryCollection : System.Collections.CollectionBase
    {
        ///<exclude/>
        public InterviewHistoryCollection()
        {
        }

        ///<exclude/>
        public int Add(InterviewHistoryEntry interviewHistoryEntry)
        {
            // An empty list accepts any response id; after that, entry 0 sets the id each added
            // entry must match, so if the first entry has 7, adding one with 8 throws.
            if (this.InnerList.Count > 0 && ((InterviewHistoryEntry) this.InnerList[0]).ResponseId != interviewHistoryEntry.ResponseId)
            {
                throw new ArgumentException("An interview history collection can only contain entries with the same responseId", "interviewHistoryEntry");
            }
            // Returns the index the entry was stored at, as ArrayList.Add does.
            return this.InnerList.Add(interviewHistoryEntry);
        }

        ///<exclude/>
        public InterviewHistoryEntry this[int index]
		{
			get { return (InterviewHistoryEntry) this.InnerList[index]; }
			set { this.InnerList[index] = value; }
		}

        ///<exclude/>
        public void CopyTo( InterviewHistoryEntry[] array, int index )
		{
			this.InnerList.CopyTo(array, index);
		}

        ///<exclude/>
        public void Remove( InterviewHistoryEntry interviewHistoryEntry )
		{
			this.InnerList.Remove( interviewHistoryEntry );
		}

        ///<exclude/>
        public void Insert( int index, InterviewHistoryEntry value )
		{
			// Insert and the indexer setter write straight to the inner list, without the response
			// id comparison that Add makes.
			this.InnerList.Insert( index, value );
		}

        ///<exclude/>
        public int IndexOf( InterviewHistoryEntry value )
		{
			return( this.InnerList.IndexOf(value) );
		}

        ///<exclude/>
        public bool Contains( InterviewHistoryEntry value )
		{
			return( this.InnerList.Contains(value) );
		}
	}
}
