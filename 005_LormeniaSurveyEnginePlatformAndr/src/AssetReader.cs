using System.IO;
using Android.Content;
using Lormenia.SurveyEngine.Mobile.Handlers;

namespace Lormenia.SurveyEngine.Platform.Android
{
    internal class AssetReader : IAssetReader
    {
        private readonly Context _context;

        private const string AssetPrefix = "file:///android_asset/";

        public AssetReader(Context context)
        {
            _context = context;
        }

        private static string NormalizePath(string assetPath)
        {
            if (!assetPath.StartsWith(AssetPrefix))
            {
                return assetPath;
            }

            return assetPath.Replace(AssetPrefix, "");
        }

        public Stream GetAssetStream(string assetPath)
        {
            assetPath = NormalizePath(assetPath);

            try
            {
                return _context.Assets.Open(assetPath);
            }
            catch
            {
                return null;
            }
        }

        public string ReadAllText(string assetPath)
        {
            try
            {
                // A null stream from GetAssetStream makes the StreamReader constructor throw, so a
                // missing asset ends in the catch and yields an empty string.
                using (var stream = new StreamReader(GetAssetStream(assetPath)))
                {
                    return stream.ReadToEnd();
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
