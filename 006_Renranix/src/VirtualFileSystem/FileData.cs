/*
 * Holds one file of the virtual file system in memory (name, directory path, bytes and a numeric
 * index) and writes and reads it back through the .NET ISerializable mechanism. Instances are
 * built from a raw buffer, from a string, or from a file on disk, whose directory InitFromFile
 * makes relative to a root folder.
 */
using System;
using Path = System.IO.Path;
using File = System.IO.File;
using System.Runtime.Serialization;
using Renranix.Logging;
using UnityEngine;
using Utils.Logging;

namespace Renranix.VirtualFileSystem {
    [Serializable]
    public class FileData : ISerializable {
        public string name;     //The file name
        public string path;     //The file path
        public byte[] data;     //The file content
        /// <summary>
        /// Index used by FileSystem.GetFileDataWithIdx; only the string constructor sets it, and
        /// the others leave it at 0.
        /// </summary>
        public UInt64 idx;           //The file index

        private static ILogger logger = LoggerFactory.Get(typeof(FileData));

        /// <summary>
        /// Allocates a zero-filled buffer of size bytes; path stays null and idx stays 0.
        /// </summary>
        public FileData(string name, UInt32 size) {
            this.name = name;
            this.data = new byte[ size ];
        }

        /// <summary>
        /// Constructeur à partir d'un fichier
        /// </summary>
        /// <param name="fileFullPath">Le chemin du fichier</param>
        public FileData(string fileFullPath) {
            InitFromFile(fileFullPath, null);
        }

        public FileData(string fileFullPath, string rootFolder) {
            InitFromFile(fileFullPath, rootFolder);
        }

        public FileData(string content, string name, UInt64 idx) {
            this.name = name;
            this.idx = idx;
            this.path = null;
            // ASCII encoding turns each non-ASCII character into '?'.
            this.data = System.Text.Encoding.ASCII.GetBytes(content);
        }

        /// <summary>
        /// Example: fileFullPath /a/b/res/img/x.png with rootFolder /a/b/res/ gives name x.png and
        /// path /img; when rootFolder is null or not found in the directory, path is the whole
        /// directory.
        /// </summary>
        public void InitFromFile(string fileFullPath, string rootFolder) {
            //remove ending separator if exist
            if (rootFolder != null && rootFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                rootFolder = rootFolder.Remove(rootFolder.Length - 1);

            this.name = Path.GetFileName(fileFullPath);
            string dir = Path.GetDirectoryName(fileFullPath);
            // IndexOf matches rootFolder anywhere in dir, not only at its start.
            int idx = rootFolder != null ? dir.IndexOf(rootFolder) : -1;

            if (idx >= 0) {
                this.path = dir.Substring(idx + rootFolder.Length);
            }
            else {
                this.path = dir;
            }

            logger.Log("dir=" + dir + "   rootFolder" + rootFolder + "    idx=" + idx + "     path=" + this.path);

            using (System.IO.FileStream fs = File.OpenRead(fileFullPath)) {
                long length = fs.Length;
                // Files larger than Int32.MaxValue bytes are logged and skipped, leaving data
                // unset.
                if (length > Int32.MaxValue) {
                    logger.LogError("Huge file !!! (" + this.name + ")");
                    return;
                }
                this.data = new byte[length];
                fs.Read(this.data, 0, (int)length);
            }
        }

        /// <summary>
        /// The keys must stay identical to those written by GetObjectData.
        /// </summary>
        public FileData(SerializationInfo info, StreamingContext context) {
            this.name = info.GetString("#Name");
            this.path = info.GetString("#Path");
            this.idx  = info.GetUInt64("#Index");
            this.data = (byte[])info.GetValue("#Data", typeof(byte[]));
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("#Name", this.name);
            info.AddValue("#Path", this.path);
            info.AddValue("#Index", this.idx);
            info.AddValue("#Data", this.data, typeof(byte[]));
        }
    }
}
