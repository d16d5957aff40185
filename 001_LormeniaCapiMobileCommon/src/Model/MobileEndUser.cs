/*
 * Holds end-user credentials and a list id; SecurityUtil turns this object into encrypted JSON and
 * can read it back.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Model
{
	[Serializable]
	public class MobileEndUser
	{
		public MobileEndUser()
		{
		}

		/// <summary>
		/// UserId is not set here and stays 0.
		/// </summary>
		public MobileEndUser(string username, string password, int endUserListId)
		{
			Username = username;
			Password = password;
			EndUserListId = endUserListId;
		}

		public int UserId { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public int EndUserListId { get; set; }
	}
}
