/*
 * Declares the handler delegate for sync task events.
 */
using CoreLibrary.App;
using CoreLibrary.Sychronization.Http;

namespace CoreLibrary.Sychronization.Task
{
    public delegate void SyncTaskEventHandler(object sender, SyncTaskEventArgs args);
}
