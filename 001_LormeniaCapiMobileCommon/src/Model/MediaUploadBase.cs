/*
 * Carries one chunk of a media upload, with its upload id, index, last-chunk flag, checksum and
 * project.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MediaUploadBase
	{
		public string UploadId { get; set; }
		public int ChunkIndex { get; set; }
		public bool IsLastChunk { get; set; }
		public byte[] RawContent { get; set; }
		public string Checksum { get; set; }
		public string ProjectId { get; set; }
	}
}
