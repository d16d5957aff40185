/*
 * Implements IFileSystemWatcher without watching anything: Initialize does nothing and the
 * properties only hold what is set, so nothing in this class ever invokes Changed.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class DummyFileSystemWatcher : IFileSystemWatcher
    {
        public void Initialize(string path, string filter)
        {}

        public bool IncludeSubdirectories { get; set; }

        public bool EnableRaisingEvents { get; set; }

        public Action<string> Changed { get; set; }
    }
}
