/*
 * Builds a temporary folder tree with two a.txt files and one b.obj, adds one in-memory file under
 * index 7, and checks each FileSystem lookup against it.
 */
using System.IO;
using System.Linq;
using System.Text;
using Renranix.VirtualFileSystem;
using Xunit;

namespace Tests.Selvirio
{
    public class FileSystemTests
    {
        [Fact]
        public void LookupsByExtensionNameFullPathAndIndex()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "model");
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "root a");
            File.WriteAllText(Path.Combine(root, "sub", "a.txt"), "sub a");
            File.WriteAllText(Path.Combine(root, "sub", "b.obj"), "sub b");

            // The root path has a trailing separator; rootFolder is then the last folder name
            // after a slash, and file paths are relative to it.
            var fs = new FileSystem(root + Path.DirectorySeparatorChar);
            fs.AddFile(new FileData("{}", "meta.json", 7));

            Assert.Equal("/model", fs.rootFolder);
            Assert.Equal(new[] { "a.txt", "a.txt" }, fs.GetFileDatasForExtension("txt").Select(f => f.name));
            // Extensions are matched without a leading dot, so ".txt" finds nothing.
            Assert.Empty(fs.GetFileDatasForExtension(".txt"));
            // Both a.txt files match by name, the one under /sub first and the root one with an
            // empty path.
            Assert.Equal(new[] { "/sub", "" }, fs.GetFileDatasForName("a.txt").Select(f => f.path));
            Assert.Equal("sub a", Encoding.UTF8.GetString(fs.GetFileDatasForFullPath("/sub/a.txt").data));
            // A bare name resolves to the root copy; a path that isn't in the tree gives null.
            Assert.Equal("root a", Encoding.UTF8.GetString(fs.GetFileDatasForFullPath("a.txt").data));
            Assert.Null(fs.GetFileDatasForFullPath("/other/a.txt"));
            Assert.Equal("meta.json", fs.GetFileDataWithIdx(7).name);
            // Index 0 belongs to a file under /sub, and an index no file holds gives null.
            Assert.Equal("/sub", fs.GetFileDataWithIdx(0).path);
            Assert.Null(fs.GetFileDataWithIdx(8));
        }
    }
}
