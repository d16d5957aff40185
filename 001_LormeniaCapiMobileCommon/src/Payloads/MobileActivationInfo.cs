/*
 * Activation result naming the user, console, content upload folder, end-user list, company and a
 * version number.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileActivationInfo
	{
		/// <summary>
		/// Version isn't set by this constructor and stays 0.
		/// </summary>
		public MobileActivationInfo(string username, string consoleName, string contentUploadCrypticFolder,
			int endUserListId, int companyId)
		{
			Username = username;
			ConsoleName = consoleName;
			ContentUploadCrypticFolder = contentUploadCrypticFolder;
			EndUserListId = endUserListId;
			CompanyId = companyId;
		}

		/// <summary>
		/// Leaves every property at its default value.
		/// </summary>
		public MobileActivationInfo()
		{
		}

		public string Username { get; set; }
		public string ConsoleName { get; set; }
		public string ContentUploadCrypticFolder { get; set; }
		public int EndUserListId { get; set; }
		public int Version { get; set; }
		public int CompanyId { get; set; }
	}
}
