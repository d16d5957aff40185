/*
 * Sync task states, numbered from 1: Ready, InQueue, Progress, Finished and Errored.
 */
namespace CoreLibrary.App
{
    public enum SyncTaskStatus
    {
        Ready = 1,
        InQueue = 2,
        Progress = 3,
        Finished = 4,
        Errored = 5
    }
}
