/*
 * Loads resourcetexts.bin from the surveys root folder into ResourceCache on demand, and keeps a
 * file watcher that clears the cache when the file changes, so the next Fill reloads it. Loading
 * uses double-checked locking on IsFilled under one static lock. The watcher is created once and
 * re-armed after each reload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public static class ResourceManagerInitializer
    {
        private static readonly object LockObject = new object();
        private static IFileSystemWatcher _fileWatcher;

        public static void Fill()
        {
            CheckAndFill();
        }

        private static void CheckAndFill()
        {
            // The unlocked check keeps the already-filled path free of locking, and the second
            // check inside the lock stops threads that waited from reading the file again.
            if (!ResourceCache.IsFilled)
            {
                lock (LockObject)
                {
                    if (!ResourceCache.IsFilled)
                    {
                        string resourcetextsPath = Path.Combine(new SurveyPathProvider().GetSurveysRootFolder(), "resourcetexts.bin");

                        Hashtable textNLangId;
                        // If the file cannot be opened, FileStream throws out of Fill before
                        // ResourceCache.Fill runs.
                        using (Stream fRead = new FileStream(resourcetextsPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            textNLangId = ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>().Deserialize<Hashtable>(fRead);
                        }

                        Trace.WriteLineIf(TraceSwitches.SurveyEngineTraceSwitch.TraceInfo, string.Format(CultureInfo.InvariantCulture, "{0}, Filling ResourceCache from file resourcetexts.bin", DateTime.Now), "ResourceManager");
                        ResourceCache.Fill(textNLangId);

                        // start watching for changes in textfile
                        if (_fileWatcher == null)
                        {
                            _fileWatcher = ServiceLocator.Locator.GetService<IFileSystemWatcher>();
                            _fileWatcher.Initialize(Path.GetDirectoryName(resourcetextsPath), Path.GetFileName(resourcetextsPath));
                            _fileWatcher.IncludeSubdirectories = false;
                            _fileWatcher.Changed += OnResourceTextsFileChanged;
                        }

                        // Events are re-enabled on every reload because the change handler turns
                        // them off.
                        _fileWatcher.EnableRaisingEvents = true;
                    }
                }
            }
        }

        private static void OnResourceTextsFileChanged(string fileName)
        {
            Trace.WriteLineIf(TraceSwitches.SurveyEngineTraceSwitch.TraceInfo, string.Format(CultureInfo.InvariantCulture, "{0}, {1} changed. Clearing ResourceCache", DateTime.Now, fileName), "ResourceManager");
            
            // Further change events are ignored until the next fill re-enables them.
            _fileWatcher.EnableRaisingEvents = false;
            
            ResourceCache.Clear();
        }
    }
}
