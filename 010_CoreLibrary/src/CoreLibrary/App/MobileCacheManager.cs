/*
 * Queues cache clears as keys made of the server id and a project id or resource file name, joined
 * with a slash. ProcessCache later applies them to a survey engine cache manager. Both sets are
 * guarded by the instance lock, so adds can come from other threads while processing runs. Each
 * key is removed when applied, so a clear happens once, and repeated adds collapse into one key.
 */
using System.Collections.Generic;
using Lormenia.SurveyEngine.Mobile.API;

namespace CoreLibrary.App
{
    /// <summary>
    /// Sync tasks record which survey engine caches their downloads made stale; the survey screen
    /// clears them the next time it opens a survey of that server.
    /// </summary>
    public class MobileCacheManager
    {
        private readonly HashSet<string> _projectsToClear = new HashSet<string>();
        private readonly HashSet<string> _resourcesToClear = new HashSet<string>();

        public void AddClearProjectCache(int serverInfoId, string projectId)
        {
            lock (this)
            {
                // Example: server 3 and project P1 give the key "3/P1".
                _projectsToClear.Add(serverInfoId + "/" + projectId);
            }
        }

        public void AddClearResourceCache(int serverInfoId, string fileName)
        {
            lock (this)
            {
                _resourcesToClear.Add(serverInfoId + "/" + fileName);
            }
        }

        public void ProcessCache(SurveyEngineCacheManager cacheManager, int serverInfoId, string projectId)
        {
            lock (this)
            {
                // Remove is true only when the key was queued, so the project cache is cleared
                // just for the project being opened.
                if (_projectsToClear.Remove(serverInfoId + "/" + projectId))
                {
                    cacheManager.ClearProjectCache(projectId);
                }

                // Resource clears are per server, not per project, so any survey of this server
                // that opens applies them. Only these four file names are checked, and keys for
                // other names stay in the set.
                if (_resourcesToClear.Remove(serverInfoId + "/" + ResourceFiles.LanguageInfo))
                {
                    cacheManager.ClearLanguageInfo();
                }

                if (_resourcesToClear.Remove(serverInfoId + "/" + ResourceFiles.ResourceTexts))
                {
                    cacheManager.ClearResourceCache();
                }

                if (_resourcesToClear.Remove(serverInfoId + "/" + ResourceFiles.MobileLayout))
                {
                    cacheManager.ClearMobileLayoutCache();
                }

                if (_resourcesToClear.Remove(serverInfoId + "/" + ResourceFiles.ScriptCodeLanguages))
                {
                    cacheManager.ClearScriptCodeLanguages();
                }
            }
        }
    }
}
