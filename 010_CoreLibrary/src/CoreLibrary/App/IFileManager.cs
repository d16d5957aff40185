/*
 * File operations behind one interface: write, read, append from a stream, delete, unzip, copy,
 * file size and stamp lookup, typed deserialization with or without decompression, and asset
 * reading. Temp-file deletion takes a server info id and a file name rather than a path.
 */
using System.IO;
using Lormenia.Capi.Mobile.Common.Payloads;

namespace CoreLibrary.App
{
    public interface IFileManager
    {
        void WriteFile(string path, byte[] content);
        byte[] ReadFile(string path);
        void AppendFile(string path, Stream source);
        void DeleteTempFile(int serverInfoId, string filename);
        void DeleteFile(string path);

        void UnZipFile(string sourcePath, string destinationPath);
        MobileFileStamp GetLocalFileStamp(string path);

        T DeserializeFile<T>(string path);
        long GetFileSize(string path);

        T DeserializeAndDecompressFile<T>(string path);

        string ReadAssetFile(string filename);

        void CopyFile(string sourcePath, string targetPath);
    }
}
