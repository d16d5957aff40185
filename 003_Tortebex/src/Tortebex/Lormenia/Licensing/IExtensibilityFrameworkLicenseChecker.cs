namespace Tortebex.Lormenia.Licensing
{
	/// <summary>
	/// Tells whether the extensibility framework is licensed and how far.
	/// </summary>
	public interface IExtensibilityFrameworkLicenseChecker
	{
		bool IsExtensibilityFrameworkLicensed();

		int GetExtensionLimit();

		bool IsQuestionExtensionEnabled(string projectId);
	}
}
