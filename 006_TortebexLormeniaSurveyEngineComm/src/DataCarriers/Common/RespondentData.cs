/*
 * Holds a respondent id and a Hashtable of values. The public side exposes the values as
 * DictionaryEntry arrays, while IRespondentData gets the live Hashtable. Serialization writes a
 * "__version" entry, which the protected constructor reads, taking 1 when it is absent.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	[Serializable]
	public class RespondentData : IRespondentData, ISerializable
	{

		#region Private members
		private int respondentId = 0;
		private Hashtable values = new Hashtable();
		#endregion

		
		#region ISerializable Members

		protected RespondentData( SerializationInfo info, StreamingContext context ) 
		{
			int version = 1;
			try
			{
				version = info.GetInt32("__version");
			}
			catch(System.Runtime.Serialization.SerializationException){}

			if( version >= 1 ) 
			{
				this.respondentId = info.GetInt32("respondentId");
				this.values = (Hashtable)info.GetValue("values", typeof(Hashtable));
			}
		}

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			info.AddValue("__version", 1);
			info.AddValue("respondentId", this.respondentId);
			info.AddValue("values", this.values);
		}

		#endregion

		public RespondentData()
		{
		}

		/// <summary>
		/// Casting the nullable RespondentId throws InvalidOperationException when it has no value.
		/// The Hashtable the source returns is kept by reference, without copying its entries.
		/// </summary>
		public RespondentData(IRespondentData respondentData)
		{
			this.respondentId = (int)respondentData.RespondentId;
			this.values = respondentData.Values;
		}

		public DictionaryEntry[] Values
		{
			// Returns a snapshot of the entries in Hashtable enumeration order, which is
			// unspecified.
			get { return (DictionaryEntry[])new ArrayList(this.values).ToArray(typeof(DictionaryEntry)); }
			set
			{
				// Clearing first makes the result hold only the given entries. A repeated key
				// makes Hashtable.Add throw ArgumentException partway, leaving the earlier entries
				// in place.
				this.values.Clear();
				foreach (DictionaryEntry dictionaryEntry in value)
				{
					this.values.Add(dictionaryEntry.Key, dictionaryEntry.Value);
				}
			}
		}

		public int RespondentId
		{
			get { return this.respondentId; }
			set { this.respondentId = value; }
		}

		#region IRespondentData explicit member implementations

		Hashtable IRespondentData.Values
		{
            get { return values; }
		}

		int? IRespondentData.RespondentId
		{
			get { return this.respondentId; }
            set { this.respondentId = (int)value; }
		}

		#endregion
	}
}
