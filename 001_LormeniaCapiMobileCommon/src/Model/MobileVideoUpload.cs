/*
 * Video upload chunk; it adds nothing to MediaUploadBase's fields.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileVideoUpload : MediaUploadBase
	{
	}
}
