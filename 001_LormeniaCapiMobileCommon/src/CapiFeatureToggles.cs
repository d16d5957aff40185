/*
 * Holds string keys for feature toggles, the kind of value a FeatureToggles list carries.
 */
namespace Lormenia.Capi.Mobile.Common
{
	public class CapiFeatureToggles
	{
		public const string MediaUpload = "mediaUpload";
		public const string UnassignRespondents = "unassignRespondents";
	}
}
