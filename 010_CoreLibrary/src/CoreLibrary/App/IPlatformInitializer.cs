/*
 * Platform setup hooks: root and asset folder paths, service initialization, registration of
 * system scheduled jobs and asset copying.
 */
namespace CoreLibrary.App
{
    public interface IPlatformInitializer
    {
        string GetRoot();
        string GetAssetFolderUrl();
        void InitializeServices();
        void RegisterSystemScheduledJobs();
        void CopyAssetToPath(string assetName, string destinationFolder, string newFilename = null);
        void InitializeConfigurableServices();
    }
}
