/*
 * Keeps one message id with a question id and an ordered list of message texts. Adding appends to
 * the list and setting replaces it, and both overwrite the question id with the latest one.
 */
using System.Collections;


namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class ErrorMessage
	{
		private string messageId;
		private string questionId;
		private ArrayList messages = new ArrayList();

		public ErrorMessage(string messageId, string message, string questionId)
		{
			this.messageId = messageId;
			this.questionId = questionId;
			this.messages.Add(message);
		}

		public string MessageId
		{
			get { return this.messageId; }
		}

		public string QuestionId
		{
			get { return this.questionId; }
		}

		public string[] Messages
		{
			// Copies the texts into a new string array on every read, so changes to the result do
			// not affect the stored list.
			get{ return (string[]) messages.ToArray(typeof(string)); }
		}

		public void AddMessage(string message, string questionId)
		{
			this.questionId = questionId;
			this.messages.Add(message);
		}

        public void SetMessage(string message, string questionId)
        {
            this.questionId = questionId;
            this.messages.Clear();
            this.messages.Add(message);
        }
	}
}
