namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Resolves resource paths to file URLs under a local directory.
    /// </summary>
    public class OfflineRendererPaths : RendererPathsBase
    {
        private readonly string _currentDirectory;

        public OfflineRendererPaths(string currentDirectory)
        {
            _currentDirectory = currentDirectory;
        }

        protected virtual string WebRoot
        {
            // Backslashes become forward slashes, so a Windows-style directory still forms a valid
            // file URL, and the result is URL-path encoded.
            get { return HttpUtil.UrlPathEncode("file:///" + _currentDirectory.Replace('\\', '/')); }
        }

        protected override string ResolvePath(string path)
        {
            return WebRoot + path;
        }

        public override string Wix
        {
            get { return ResolvePath("/"); }
        }

        public override string Skins
        {
            get { return DefaultClientUtil + "skins/"; }
        }
    }
}
