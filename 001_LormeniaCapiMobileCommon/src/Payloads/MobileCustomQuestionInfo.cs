/*
 * Locates a custom question by its id, company folder and folder path.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileCustomQuestionInfo
	{
		public string Id { get; set; }
		public string CrypticCompanyFolderName { get; set; }
		public string FolderPath { get; set; }
	}
}
