/*
 * File helper implementing IFileManager. Nearly every operation runs through Perform, which
 * serializes work on the same path string with a per-path lock object kept in a dictionary. The
 * only exception is the existence check in GetLocalFileStamp. Locks are keyed by the exact path
 * text, so two spellings of one file get separate locks. Beyond plain reads, writes and deletes,
 * it extracts zip archives with a containment check and deserializes plain or
 * UnZipper-decompressed files through MobileUtils.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Lormenia.Capi.Mobile.Common.Payloads;
using Tortebex.Lormenia.Core.Common;
using CoreLibrary.Utils;

namespace CoreLibrary.App
{
    public abstract class FileManager: IFileManager
    {
        /// <summary>
        /// Maps each path string to its lock object. Entries are added on first use and never
        /// removed, and keys are compared as exact, case-sensitive strings.
        /// </summary>
        private Dictionary<String, Object> _lockMap;

        public abstract String ReadAssetFile(String filename);

        public FileManager()
        {
            _lockMap = new Dictionary<string, object>();
        }

        /// <summary>
        /// Uses two locks. The map lock guards only the lookup or insert, so actions on different
        /// paths run concurrently while actions on the same path run one at a time. Exceptions from
        /// the action propagate after the path lock is released.
        /// </summary>
        private void Perform(String path, Action action)
        {
            Object pathLock;
            lock (_lockMap)
            {
                if (!_lockMap.ContainsKey(path))
                {
                    _lockMap[path] = new Object();
                }
                pathLock = _lockMap[path];
            }

            lock (pathLock)
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Creates the parent folder, then overwrites any existing file. The path therefore needs a
        /// directory component.
        /// </summary>
        public void WriteFile(String path, Byte[] content)
        {
            Perform(path, () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, content);
            });
        }

        /// <summary>
        /// The result is captured from inside the locked action. A missing file throws
        /// FileNotFoundException.
        /// </summary>
        public Byte[] ReadFile(String path)
        {
            Byte[] data = null;

            Perform(path, () =>
            {
                data = File.ReadAllBytes(path);
            });

            return data;
        }

        /// <summary>
        /// Copies from the source stream's current position to its end. The target file is created
        /// if absent, but its folder is not.
        /// </summary>
        public void AppendFile(String path, Stream source)
        {
            Perform(path, () =>
            {
                using (var fileStream = new FileStream(path, FileMode.Append, FileAccess.Write))
                {
                    source.CopyTo(fileStream);
                }
            });
        }

        /// <summary>
        /// Only the source path is locked. File.Copy is called without overwrite, so an existing
        /// target throws IOException.
        /// </summary>
        public void CopyFile(String sourcePath, String targetPath)
        {
            Perform(sourcePath, () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                File.Copy(sourcePath, targetPath);
            });
        }

        /// <summary>
        /// Resolves the temp folder through MultiServerManager's path provider for the given server
        /// id.
        /// </summary>
        public void DeleteTempFile(int serverInfoId, string filename)
        {
            string tempFilePath = Path.Combine(MultiServerManager.Instance.GetPathProvider(serverInfoId).Temp, filename);
            DeleteFile(tempFilePath);
        }

        /// <summary>
        /// File.Delete does nothing when the file is already absent.
        /// </summary>
        public void DeleteFile(String path)
        {
            Perform(path, () =>
            {
                File.Delete(path);
            });
        }

        /// <summary>
        /// Returns 0 for a missing file rather than throwing.
        /// </summary>
        public Int64 GetFileSize(string path)
        {
            Int64 size = 0;

            Perform(path, () =>
            {
                if (File.Exists(path))
                {
                    size = new FileInfo(path).Length;
                }
            });

            return size;
        }

        /// <summary>
        /// Locks on the archive path. The destination is normalized to a full path ending in a
        /// separator, so the StartsWith check cannot accept a sibling folder such as out2 for out.
        /// An entry resolving outside the destination throws IOException, and entries processed
        /// before it remain extracted.
        /// </summary>
        public virtual void UnZipFile(string sourcePath, string destinationPath)
        {
            Perform(sourcePath, () =>
            {
                using (ZipArchive archive = ZipFile.OpenRead(sourcePath))
                {
                    var destinationRoot = Path.GetFullPath(destinationPath);
                    if (!destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                    {
                        destinationRoot += Path.DirectorySeparatorChar;
                    }

                    foreach (var entry in archive.Entries)
                    {
                        var filepath = Path.GetFullPath(Path.Combine(destinationRoot, entry.FullName));
                        if (!filepath.StartsWith(destinationRoot, StringComparison.Ordinal))
                        {
                            throw new IOException("Archive entry is outside the destination folder: " + entry.FullName);
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(filepath));

                        // Existing files are overwritten. Directory entries have an empty Name.
                        if (!String.IsNullOrEmpty(entry.Name))
                        {
                            entry.ExtractToFile(filepath, true);
                        }
                    }
                }

            });
        }

        /// <summary>
        /// Opens the file read-only under the path lock. A missing file throws.
        /// </summary>
        public T DeserializeFile<T>(String path)
        {
            T deserialized = default(T);

            Perform(path, () =>
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    deserialized = MobileUtils.DeserializeObject<T>(fs);
                }
            });

            return deserialized;
        }

        /// <summary>
        /// Reads the whole file into memory, passes it through UnZipper.ByteArray2ByteArray and
        /// deserializes the result from a memory stream.
        /// </summary>
        public T DeserializeAndDecompressFile<T>(string path)
        {
            string filePath = path;
            var deserialized = default(T);

            Perform(path, () =>
            {
                using (var mem = new MemoryStream(new UnZipper().ByteArray2ByteArray(File.ReadAllBytes(filePath))))
                {
                    deserialized = MobileUtils.DeserializeObject<T>(mem);
                }
            });

            return deserialized;
        }

        /// <summary>
        /// The existence check runs outside the lock. A missing file gives FileExists false and
        /// ModificationTime DateTime.MinValue, and a present file reports its UTC last-write time.
        /// </summary>
        public MobileFileStamp GetLocalFileStamp(String path)
        {
            Boolean exist = false;
            DateTime fileModificationDate = DateTime.MinValue;

            if (File.Exists(path))
            {
                exist = true;
                Perform(path, () =>
                {
                    fileModificationDate = File.GetLastWriteTimeUtc(path);
                });
            }

            return new MobileFileStamp
            {
                FileExists = exist,
                Name = Path.GetFileName(path),
                ModificationTime = fileModificationDate
            };
        }
    }
}
