/*
 * Loads every file under a root folder into memory as FileData entries and answers lookups on them
 * by extension, name, relative path or index. The constructor walks the folder tree recursively
 * and builds each entry with the full root path, so each entry carries a path relative to it.
 * Lookups and AddFile work on the private list. The public array is filled from that list only
 * when the object is serialized, and the list is rebuilt from the array after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using Utils.Logging;
using Path = System.IO.Path;
using Renranix.Logging;

namespace Renranix.VirtualFileSystem
{
    [Serializable]
    public class FileSystem : ISerializable
    {
        /// <summary>
        /// Holds only the last segment of the root with its leading separator, for example /res for
        /// /a/b/res.
        /// </summary>
        public string rootFolder;
        public FileData[] files;

        [NonSerialized]
        private List<FileData> filesList;

        private static ILogger logger = LoggerFactory.Get(typeof(FileSystem));

        public FileSystem(string rootFolder) {
            //remove ending separator if exist
            if (rootFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                rootFolder = rootFolder.Remove(rootFolder.Length - 1);

            //'rootFolder' can be a sub folder of the global filesystem, so we need the complete path to retrieve the subdirs structure
            string dir = Path.GetDirectoryName(rootFolder);
            logger.Log("rootFolder=" + rootFolder + "   dir=" + dir);
            // Example: rootFolder /a/b/res gives dir /a/b and this.rootFolder /res; the full local
            // rootFolder, not the field, is passed to each FileData.
            this.rootFolder = rootFolder.Substring(dir.Length);
            logger.Log("this.rootFolder=" + this.rootFolder);
            List<string> pathsList = new List<string>(10);
            ScanFilesFromDir(rootFolder, pathsList);

            this.filesList = new List<FileData>(pathsList.Count);

            foreach (string path in pathsList) {
                logger.Log(path);
                FileData fd = new FileData(path, rootFolder);
                this.filesList.Add(fd);
            }
        }

        public void AddFile(FileData fd) {
            filesList.Add(fd);
        }

        /// <summary>
        /// Compares with the leading dot removed and case-sensitively: png matches x.png but not
        /// x.PNG, and a.tar.gz yields gz.
        /// </summary>
        public List<FileData> GetFileDatasForExtension(string fileExtension) {
            List<FileData> res = new List<FileData>(1);

            foreach (FileData fd in this.filesList) {
                string extension = Path.GetExtension(fd.name);
                if (extension.StartsWith("."))
                    extension = extension.Substring(1);
                if (extension == fileExtension) {
                    res.Add(fd);
                }
            }
            return res;
        }

        public List<FileData> GetFileDatasForName(string fileName) {
            List<FileData> res = new List<FileData>(1);

            foreach (FileData fd in this.filesList) {
                if (fd.name == fileName) {
                    res.Add(fd);
                }
            }
            return res;
        }

        /// <summary>
        /// fileFullPath must use the stored relative form, for example /img/x.png, because its
        /// directory is compared with fd.path; returns the first match or null.
        /// </summary>
        public FileData GetFileDatasForFullPath(string fileFullPath) {
            string fileName = Path.GetFileName(fileFullPath);
            string fileDir = Path.GetDirectoryName(fileFullPath);
            foreach (FileData fd in this.filesList) {
                if ((fd.name == fileName) && (fd.path == fileDir)) {
                    return fd;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry with that index or null; entries loaded from disk all have index
        /// 0.
        /// </summary>
        public FileData GetFileDataWithIdx(UInt64 idx) {
            foreach (FileData fd in this.filesList) {
                if (fd.idx == idx) {
                    return fd;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first: files of subdirectories are added before the files of dir itself.
        /// </summary>
        protected void ScanFilesFromDir(string dir, List<string> filePathsList) {
            foreach (string subdir in System.IO.Directory.GetDirectories(dir)) {
                ScanFilesFromDir(subdir, filePathsList);
            }
            foreach (string filepath in System.IO.Directory.GetFiles(dir)) {
                filePathsList.Add(filepath);
            }
        }

        public override string ToString() {
            string str = "";
            foreach (FileData fd in this.filesList) {
                // Shows only the first byte of each file.
                str += fd.idx + "   " + fd.name + "  " + fd.path + " \t\t" + fd.data[0].ToString("X") + "\n";   //X: hex uppercase
            }
            return str;
        }

        //ISerializable

        public FileSystem(SerializationInfo info, StreamingContext context) {
            this.rootFolder = info.GetString("#RootFolder");
            this.files = (FileData[])info.GetValue("#Files", typeof(FileData[]));
        }

        // The entries inside the array are filled in only once the whole graph is read.
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context) {
            this.filesList = new List<FileData>(this.files);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("#RootFolder", rootFolder);
            // The array is refreshed from the list here, so entries added with AddFile are written
            // too.
            this.files = this.filesList.ToArray();
            info.AddValue("#Files", files, typeof(FileData[]));
        }
    }
}
