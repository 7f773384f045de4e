/*
 * Exercises CADFileClientForNet2Class and FileClientConfig against the folder-backed file server
 * that ServerFixture roots under FsRoot, checking results by reading and writing those folders
 * directly. The tests reach a module's server at port 9100 plus the module number, which
 * ModuleServerSelection confirms for module 4. Put seeds stored files, Win builds the
 * Windows-style paths the calls take, and Shown captures console output so host messages can be
 * asserted. Joining the "server" collection shares one fixture and its web API data with
 * WebServiceTests, and the two classes do not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AcEdPublicDll;
using XXZX.GMSP.GMSPFileClientForNet2.FS;
using Xunit;

namespace valsaNor.Tests
{
    [Collection("server")]
    public class FileClientTests
    {
        /// <summary>
        /// Prefix of the stored file names. The download tests expect file id F1 to yield the
        /// content stored under this prefix followed by "1", and its references to yield the
        /// contents under "2" and "3".
        /// </summary>
        private const string G = "0b4e7a0e-5fe1-4b2e-8a3c-1d2f3a4b5c6";
        private readonly ServerFixture fs;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty local
        /// folder.
        /// </summary>
        private readonly string local = Path.Combine(Path.GetTempPath(), "local-" + Path.GetRandomFileName());

        public FileClientTests(ServerFixture fs)
        {
            this.fs = fs;
            Directory.CreateDirectory(local);
        }

        /// <summary>The file's path on the server of the given port, as a local path.</summary>
        private string OnServer(int port, string path)
        {
            return Path.Combine(fs.FsRoot, "127.0.0.1_" + port, path);
        }

        private string Put(int port, string path, string text)
        {
            string full = OnServer(port, path);
            // Creates any missing parent folders, so nested server paths can be seeded in one
            // call.
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            File.WriteAllText(full, text);
            return full;
        }

        /// <summary>A local path in the Windows style the plug-in passes.</summary>
        private string Win(string name)
        {
            // On Linux Path.Combine joins with '/', so the slashes are swapped. This lets the
            // calls get the backslash paths the plug-in passes, and the asserted message text is
            // compared against that same form.
            return Path.Combine(local, name).Replace('/', '\\');
        }

        /// <summary>
        /// Collects what the call writes to Console, which is where CAcadDb.ShowMessage and
        /// CAcadEntity.DWGDelPZ2 write. The finally block restores the real writer even when the
        /// call throws.
        /// </summary>
        private static string Shown(Action call)
        {
            TextWriter console = Console.Out;
            StringWriter shown = new StringWriter();
            Console.SetOut(shown);
            try
            {
                call();
            }
            finally
            {
                Console.SetOut(console);
            }
            return shown.ToString();
        }

        [Fact]
        public void ModuleServerSelection()
        {
            // Module numbers 1 to 5 must map to these module names, in this order.
            Assert.Equal(new[] { "DesCADFile", "DesCADUpdateFile", "DesCADUpdateFile_Manage", "DesCADFile_StandardFile", "DesCADFile_DAQ" },
                Enumerable.Range(1, 5).Select(mn => FileClientConfig.Dic_mn[mn]));
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[4];
            Assert.Equal("127.0.0.1:9104", FileClientConfig.Ipport);
            Assert.Equal("DesCADFile_StandardFile", FileClientConfig.Rootpath);

            // An unknown module name must give an empty Ipport. Rootpath keeps the value set for
            // module 4.
            FileClientConfig.Curmodulename = "NoSuchModule";
            Assert.Equal("", FileClientConfig.Ipport);
            Assert.Equal("DesCADFile_StandardFile", FileClientConfig.Rootpath);
            Assert.Throws<KeyNotFoundException>(() => FileClientConfig.Dic_mn[6]);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void DownloadsDrawingWithReferences(int mn, bool czdir)
        {
            // Each module's contents carry its number, so a passing test also shows that the call
            // read from that module's server and not another's.
            Put(9100 + mn, G + "1", "plan" + mn);
            Put(9100 + mn, G + "2", "grid" + mn);
            Put(9100 + mn, G + "3", "frame" + mn);
            string save = Win("办公楼平面图.dwg");

            string shown = Shown(() => CADFileClientForNet2Class.DownLoadFile(mn, "F1", save, czdir));

            Assert.Equal("plan" + mn, File.ReadAllText(Path.Combine(local, "办公楼平面图.dwg")));
            Assert.Equal("grid" + mn, File.ReadAllText(Path.Combine(local, "轴网.dwg")));
            Assert.Equal("frame" + mn, File.ReadAllText(Path.Combine(local, "图框.dwg")));
            Assert.Contains("下载完成！", shown);
            // The reference drawing's layer clean-up must always be reported, with layers TK and
            // the seal layer.
            Assert.Contains("DWGDelPZ2 " + Win("轴网.dwg") + ": TK,印章图层", shown);
            // The saved drawing itself is cleaned only when czdir is true.
            Assert.Equal(czdir, shown.Contains("DWGDelPZ2 " + save + ": TK,印章图层"));
        }

        [Fact]
        public void SkipsReferenceOutsideTheFolder()
        {
            // F9's reference is G+"2", and it must not be written to the parent folder of the save
            // path. Only the drawing in sub is expected.
            Put(9101, G + "9", "xref");
            Put(9101, G + "2", "grid");
            string dir = Path.Combine(local, "sub");
            Directory.CreateDirectory(dir);

            Shown(() => CADFileClientForNet2Class.DownLoadFile(1, "F9", Win("sub\\外部参照.dwg"), false));

            Assert.True(File.Exists(Path.Combine(dir, "外部参照.dwg")));
            Assert.False(File.Exists(Path.Combine(local, "轴网.dwg")));
        }

        [Fact]
        public void OpenDrawingIsKeptAndUnknownFileFails()
        {
            Put(9101, G + "1", "plan");
            string open = Win("open.dwg");
            File.WriteAllText(Path.Combine(local, "open.dwg"), "mine");
            // OpenDocs is static, so the path is removed again right after the call to keep later
            // tests from seeing it as open.
            CAcadDb.OpenDocs.Add(open);
            string shown = Shown(() => CADFileClientForNet2Class.DownLoadFile(1, "F1", open, false));
            CAcadDb.OpenDocs.Remove(open);
            Assert.Contains("当前图纸已是打开状态！", shown);
            // The open drawing's local content must be left as it was.
            Assert.Equal("mine", File.ReadAllText(Path.Combine(local, "open.dwg")));

            string old = Win("old.dwg");
            File.WriteAllText(Path.Combine(local, "old.dwg"), "old");
            shown = Shown(() => CADFileClientForNet2Class.DownLoadFile(1, "F404", old, false));
            Assert.Contains("下载失败！", shown);
            // A download of an unknown id must fail and must also remove the existing local file
            // at the save path.
            Assert.False(File.Exists(Path.Combine(local, "old.dwg")));
        }

        [Fact]
        public void DeletesRecordThenStoredFiles()
        {
            string current = Put(9101, G + "1", "v2");
            string earlier = Put(9101, G + "0", "v1");
            // Deleting F1 must remove both its current and its earlier stored file.
            Assert.True(CADFileClientForNet2Class.DeleteFile(1, "F1"));
            Assert.False(File.Exists(current));
            Assert.False(File.Exists(earlier));

            string kept = Put(9101, G + "2", "grid");
            // F2 must report false and keep its stored file.
            Assert.False(CADFileClientForNet2Class.DeleteFile(1, "F2"));
            Assert.True(File.Exists(kept));
        }

        [Fact]
        public void UploadsUnderGuid()
        {
            File.WriteAllText(Path.Combine(local, "a.dwg"), "drawing");
            string errmsg = "";
            Assert.True(CADFileClientForNet2Class.OnlyUpLoadFile(1, "P1\\DIR1", "guid-a", Win("a.dwg"), ref errmsg));
            // The folder argument is relative to module 1's root DesCADFile, and the stored name
            // is the GUID, not the local file name.
            Assert.Equal("drawing", File.ReadAllText(OnServer(9101, "DesCADFile/P1/DIR1/guid-a")));
            Assert.False(File.Exists(Path.Combine(local, "guid-a")));
            Assert.True(File.Exists(Path.Combine(local, "a.dwg")));

            // A file occupies the path the target folder needs, so creating that folder throws
            // inside the copy. The upload must then return false with errmsg set.
            Put(9101, "DesCADFile/blocked", "a file, not a folder");
            Assert.False(CADFileClientForNet2Class.OnlyUpLoadFile(1, "blocked", "guid-b", Win("a.dwg"), ref errmsg));
            Assert.NotEqual("", errmsg);
        }

        [Fact]
        public void DownloadDeleteCopyByPath()
        {
            Put(9102, "DesCADUpdateFile/a.txt", "text");
            string errmsg = "";
            Assert.True(CADFileClientForNet2Class.OnlyDownLoadFile(2, "DesCADUpdateFile\\a.txt", Win("a.txt"), ref errmsg));
            Assert.Equal("text", File.ReadAllText(Path.Combine(local, "a.txt")));
            // The server lookup throws before any copy, so no local file may appear.
            Assert.False(CADFileClientForNet2Class.OnlyDownLoadFile(2, "DesCADUpdateFile\\none.txt", Win("none.txt"), ref errmsg));
            Assert.NotEqual("", errmsg);
            Assert.False(File.Exists(Path.Combine(local, "none.txt")));

            // Here the source path includes the module root, but the target is relative to it. The
            // copy is expected under DesCADUpdateFile/copies.
            Assert.True(CADFileClientForNet2Class.CopyFileOnServer(2, "DesCADUpdateFile\\a.txt", "copies\\b.txt"));
            Assert.Equal("text", File.ReadAllText(OnServer(9102, "DesCADUpdateFile/copies/b.txt")));

            Assert.True(CADFileClientForNet2Class.OnlyDeleteFile(2, "DesCADUpdateFile\\a.txt"));
            Assert.False(File.Exists(OnServer(9102, "DesCADUpdateFile/a.txt")));
            // The second delete must fail, because the file no longer exists.
            Assert.False(CADFileClientForNet2Class.OnlyDeleteFile(2, "DesCADUpdateFile\\a.txt"));
        }

        [Fact]
        public void ListsAllLevelsAndCreatesFolder()
        {
            Put(9103, "DesCADUpdateFile_Manage/a/b/c.dwg", "abc");
            DirBaseInfo[] dirs = null;
            FileBaseInfo[] files = null;
            Assert.True(CADFileClientForNet2Class.GetAllFile(3, ref dirs, ref files));
            // Listed names are server paths in backslash form, relative to the server folder, and
            // cover every level.
            Assert.Contains("DesCADUpdateFile_Manage\\a\\b", dirs.Select(d => d.FullName));
            FileBaseInfo file = files.Single(f => f.FullName == "DesCADUpdateFile_Manage\\a\\b\\c.dwg");
            // The Length is 3 because "abc" is 3 bytes.
            Assert.Equal(3, file.Length);

            Assert.True(CADFileClientForNet2Class.CreateDir(3, "DesCADUpdateFile_Manage\\x\\y"));
            Assert.True(Directory.Exists(OnServer(9103, "DesCADUpdateFile_Manage/x/y")));
        }
    }
}
