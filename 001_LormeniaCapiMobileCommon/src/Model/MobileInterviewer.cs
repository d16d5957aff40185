/*
 * Interviewer record stored in a local SQLite table keyed by InterviewerId. It holds login
 * details, a salt, an access token and a login flag.
 */
using SQLite;

namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileInterviewer
	{
		public MobileInterviewer(int interviewerId, string username, string firstName, string lastName)
		{
			InterviewerId = interviewerId;
			Username = username;
			FirstName = firstName;
			LastName = lastName;
		}

		/// <summary>
		/// sqlite-net needs a parameterless constructor to build objects from rows.
		/// </summary>
		public MobileInterviewer()
		{
		}
		/// <summary>
		/// Primary key, so two stored records can't share one InterviewerId.
		/// </summary>
		[PrimaryKey]
		public int InterviewerId { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public string Salt { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string AccessToken { get; set; }
		public bool IsLoggedIn { get; set; }
	}
}
