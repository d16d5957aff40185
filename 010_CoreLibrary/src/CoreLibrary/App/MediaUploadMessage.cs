/*
 * Media upload warnings: no image, or an image size problem.
 */
namespace CoreLibrary.App
{
    public enum MediaUploadMessage
    {
        NoImageWarning,
        ImageSizeWarning
    }
}
