/*
 * Declares a class with no members.
 */
namespace Lormenia.Capi.Mobile.Common
{
	public class SelfCompFeatureToggles
	{
	}
}
