/*
 * Writes a resized, rotated image and a thumbnail from one source file.
 */
namespace CoreLibrary.MediaUpload
{
    public interface IImageResizer
    {
        void ResizeAndRotate(string sourceFilePath, string targetFilePath, string thumbTargetFilePath, int maxWidth, int maxHeight, int thumbSize, bool loadFullImageInMemory = false);
    }
}
