/*
 * Carries one response: its id, the respondent id, and two Hashtables of response values and
 * response control values. The public properties hand the tables out as DictionaryEntry arrays and
 * replace their contents entry by entry. The explicit IResponseSetData members return the live
 * tables, so edits through the interface change this object. Serialization writes "__version" 1,
 * and the protected constructor reads the same keys, treating a missing version as 1.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
    public class ResponseSetData : IResponseSetData, ISerializable
	{
		#region Private members
		private int responseId = 0;
		private int respondentId = 0;
        private Hashtable responseValues = new Hashtable();
        private Hashtable responseControlValues = new Hashtable();
		#endregion

		
		#region ISerializable Members
        
		protected ResponseSetData( SerializationInfo info, StreamingContext context ) 
		{
			int version = 1;
			try
			{
				version = info.GetInt32("__version");
			}
			catch(System.Runtime.Serialization.SerializationException){}

			if( version >= 1 ) 
			{
				this.responseId = info.GetInt32("responseId");
				this.respondentId = info.GetInt32("respondentId");
                this.responseValues = (Hashtable)info.GetValue("responseValues", typeof(Hashtable));
                this.responseControlValues = (Hashtable)info.GetValue("responseControlValues", typeof(Hashtable));
			}
		}

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			info.AddValue("__version", 1);
			info.AddValue("responseId", this.responseId);
			info.AddValue("respondentId", this.respondentId);
            info.AddValue("responseValues", this.responseValues);
            info.AddValue("responseControlValues", this.responseControlValues);
 		}

		#endregion

		public ResponseSetData()
		{
		}

		/// <summary>
		/// Takes both Hashtables by reference without copying their entries, so this object shares
		/// whatever tables the source returns. Later edits through either side are seen by both.
		/// </summary>
		public ResponseSetData( IResponseSetData responseSetData )
		{
			this.responseId = responseSetData.ResponseId;
			this.respondentId = responseSetData.RespondentId;
            this.responseValues = responseSetData.ResponseValues;
			this.responseControlValues = responseSetData.ResponseControlValues;
		}

		public int ResponseId
		{
			get { return this.responseId; }
			set { this.responseId = value; }
		}

		public int RespondentId
		{
			get { return this.respondentId; }
			set { this.respondentId = value; }
		}

        public DictionaryEntry[] ResponseValues
        {
            // Each call builds a new array from the current entries, in the Hashtable's
            // unspecified enumeration order. Changing the array does not change the table.
            get { return (DictionaryEntry[])new ArrayList(this.responseValues).ToArray(typeof(DictionaryEntry)); }
            set
            {
                // Clearing first makes the setter a full replacement. A duplicate key in the input
                // makes Hashtable.Add throw ArgumentException after the earlier entries were
                // added, leaving a partial table.
                this.responseValues.Clear();
                foreach (DictionaryEntry dictionaryEntry in value)
                {
                    this.responseValues.Add(dictionaryEntry.Key, dictionaryEntry.Value);
                }
            }
        }

        public DictionaryEntry[] ResponseControlValues
        {
            // Same snapshot behavior as ResponseValues, over the control values table.
            get { return (DictionaryEntry[])new ArrayList(this.responseControlValues).ToArray(typeof(DictionaryEntry)); }
            set
            {
                this.responseControlValues.Clear();
                foreach (DictionaryEntry dictionaryEntry in value)
                {
                    this.responseControlValues.Add( dictionaryEntry.Key, dictionaryEntry.Value );
                }
            }
        }

		#region IResponseSetData explicit member implementations

		int IResponseSetData.ResponseId
		{
			get { return this.responseId; }
			set { this.responseId = value; }
		}

		int IResponseSetData.RespondentId

		{
			get { return this.respondentId; }
			set { this.respondentId = value; }
		}

		Hashtable IResponseSetData.ResponseValues
		{
            // Returns the live table rather than a copy, unlike the public DictionaryEntry array
            // property.
            get { return this.responseValues; }
		}

        Hashtable IResponseSetData.ResponseControlValues
		{
			get { return this.responseControlValues; }
		}

		#endregion
	}
}
