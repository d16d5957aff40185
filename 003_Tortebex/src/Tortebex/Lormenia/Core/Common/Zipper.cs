/*
 * Creates zip archives from files on disk, and zlib-compresses byte arrays and UTF-16 strings;
 * UnZipper performs the matching decompression and decoding.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.Zlib;

namespace Tortebex.Lormenia.Core.Common
{
    public partial class Zipper
    {
        public static void ZipFile(string destinationZipFile, string sourceFile, bool includePathInformation) { ZipFiles(destinationZipFile, new[] { sourceFile }, includePathInformation); }

        /// <summary>
        /// Writes the files into a new zip archive, each under its file name, or under its full
        /// directory path when includePathInformation is set.
        /// </summary>
        public static void ZipFiles(string destinationZipFile, IEnumerable<string> sourceFiles, bool includePathInformation)
        {
            using (var zip = new Ionic.Zip.ZipFile())
            {
                foreach (var sourceFile in sourceFiles)
                {
                    // An empty directory name places the entry at the archive root; otherwise the
                    // entry sits under its source directory path.
                    zip.AddFile(sourceFile, includePathInformation ? Path.GetDirectoryName(sourceFile) : string.Empty);
                }
                // Nothing is written to disk until Save, after all files have been added.
                zip.Save(destinationZipFile);
            }
        }

        public byte[] ByteArray2ByteArray(byte[] uncompressed)
        {
            return ZlibStream.CompressBuffer(uncompressed);
        }

        public byte[] String2ByteArray(string uncompressed)
        {
            // Encoding.Unicode produces UTF-16 bytes, the same encoding that
            // UnZipper.ByteArray2String uses to read them back.
            var data = Encoding.Unicode.GetBytes(uncompressed);
            return ByteArray2ByteArray(data);
        }
    }
}
