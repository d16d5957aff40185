/*
 * Indexes ErrorMessage objects first by language id and then by message id, using the base
 * hashtable for languages and a ListDictionary for each language. Adding a message id that already
 * exists for a language appends the text to the existing ErrorMessage instead of creating a new
 * one, so repeated failures accumulate.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class ErrorMessageDictionary : DictionaryBase
	{
		public ErrorMessageDictionary()
		{
			
		}

		public ErrorMessage Add(int langId, string messageId, string message, string questionId)
		{
			ListDictionary listDictionary = InnerHashtable[langId] as ListDictionary;

			if (listDictionary == null)
			{
				listDictionary = new ListDictionary();
				this.InnerHashtable[langId] = listDictionary;
			}

            ErrorMessage errorMessage = listDictionary[messageId] as ErrorMessage;
            if (errorMessage == null)
            {
                errorMessage = new ErrorMessage(messageId, message, questionId);
            }
            else
            {
                errorMessage.AddMessage(message, questionId);
            }

			listDictionary[messageId] = errorMessage;
	
			return errorMessage;
		}

		public void ClearErrorMessages(int langId)
		{
			// Empties that language's messages but keeps its ListDictionary in place; an unknown
			// language is ignored.
			ListDictionary listDictionary = InnerHashtable[langId] as ListDictionary;

			if (listDictionary != null) 
				listDictionary.Clear();
		}

		/// <summary>
		/// Returns an empty array, never null, for a language with no entries.
		/// </summary>
		public ErrorMessage[] GetErrorMessages(int langId)
		{
			ErrorMessage[] messages;
			ListDictionary listDictionary = InnerHashtable[langId] as ListDictionary;

			if (listDictionary != null)
			{
                messages = new ErrorMessage[listDictionary.Count];
				listDictionary.Values.CopyTo(messages,0);
			}
			else
				messages = new ErrorMessage[0];

			return messages;
		}

		public ErrorMessage this[int langId, string messageId]
		{
			get
			{
				ListDictionary listDictionary = this.InnerHashtable[langId] as ListDictionary;

				if (listDictionary != null)
					return (ErrorMessage)listDictionary[messageId];

				return null;
			}
		}
	}
}
