namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	/// <summary>
	/// The resources get_resource.aspx serves to client components, by its r parameter.
	/// </summary>
	internal enum WixResource
	{
		ListItems = 1,

		HierarchyNodes = 2,

		SmartBanner = 3,

		AppVersion = 4
	}
}
