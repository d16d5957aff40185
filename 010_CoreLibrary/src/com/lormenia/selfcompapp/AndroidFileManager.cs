/*
 * Returns the full text of a packaged asset file, opened through the application context's asset
 * manager; the reader and stream are closed after reading.
 */
using CoreLibrary.App;
using System.IO;

namespace com.lormenia.selfcompapp
{
    public class AndroidFileManager : FileManager
    {
        public override string ReadAssetFile(string filename)
        {
            using (StreamReader sr = new StreamReader(MainApplication.AppContext.Assets.Open(filename)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
