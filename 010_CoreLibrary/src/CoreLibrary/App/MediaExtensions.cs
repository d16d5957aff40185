/*
 * File extensions for recorded media: .mp4 for video and .m4a for audio.
 */
namespace CoreLibrary.App
{
    public static class MediaExtensions
    {
        public const string VideoFileExtension = ".mp4";
        public const string AudioFileExtension = ".m4a";
    }
}
