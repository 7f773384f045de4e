// Replacement for the XXZX.GMSP file-server client (not served). It does the real file work on a
// local folder: the server "ip:port" is the folder <root>/<ip>_<port>, root from the environment
// variable GMSP_FS_ROOT, else <temp>/gmspfs. Server paths are relative to that folder, '\' or '/'
// separated; leading separators are ignored.
using System;
using System.IO;
using System.Linq;

namespace XXZX.GMSP.GMSPFileClientForNet2.FS
{
    public enum SearchOption { TopDirectoryOnly, AllDirectories }

    public class DirBaseInfo
    {
        public string FullName { get; set; }
    }

    public class FileBaseInfo
    {
        public string FullName { get; set; }
        public long Length { get; set; }
    }
}

namespace XXZX.GMSP.GMSPFileClientForNet2
{
    using XXZX.GMSP.GMSPFileClientForNet2.FS;

    public class FileClientClassForNet2
    {
        private readonly string server;
        private readonly string ipport;

        public FileClientClassForNet2(string ipport)
        {
            this.ipport = ipport;
            string[] parts = ipport.Split(':');
            if (parts.Length == 2 && parts[0] != "" && parts[1] != "")
            {
                string root = Environment.GetEnvironmentVariable("GMSP_FS_ROOT");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Path.GetTempPath(), "gmspfs");
                }
                server = Path.Combine(root, parts[0] + "_" + parts[1]);
            }
        }

        private string Map(string serverpath)
        {
            if (server == null)
            {
                throw new IOException("File server '" + ipport + "' cannot be reached.");
            }
            string[] parts = serverpath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            return Path.Combine(new[] { server }.Concat(parts).ToArray());
        }

        /// <summary>Maps a server path that must name an existing file.</summary>
        private string MapFile(string serverpath)
        {
            string full = Map(serverpath);
            if (!File.Exists(full))
            {
                throw new FileNotFoundException("No such file on the server: " + serverpath);
            }
            return full;
        }

        private string ToServerPath(string fullpath)
        {
            return fullpath.Substring(server.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
        }

        private static string Local(string localpath)
        {
            return localpath.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static void CopyTo(string from, string to, Action<long> done)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(from, to, true);
            if (done != null)
            {
                done(new FileInfo(to).Length);
            }
        }

        public void DownLoadFile2(string serverfile, string localfile, Action<long> done)
        {
            CopyTo(MapFile(serverfile), Local(localfile), done);
        }

        public void UploadFile2(string serverfolder, string localfile, Action<long> done)
        {
            string from = Local(localfile);
            CopyTo(from, Path.Combine(Map(serverfolder), Path.GetFileName(from)), done);
        }

        public void DeleteFile(string path)
        {
            File.Delete(MapFile(path));
        }

        public bool ExistsFile(string path)
        {
            return File.Exists(Map(path));
        }

        public long GetFileLength(string path)
        {
            return new FileInfo(Map(path)).Length;
        }

        public bool ExistsDir(string path)
        {
            return Directory.Exists(Map(path));
        }

        public void CreateDir(string path)
        {
            Directory.CreateDirectory(Map(path));
        }

        public void CopyFile(string from, string to)
        {
            CopyTo(MapFile(from), Map(to), null);
        }

        public DirBaseInfo[] GetDirs(string path, string pattern, SearchOption option)
        {
            return Directory.GetDirectories(Map(path), pattern, (System.IO.SearchOption)option)
                .Select(d => new DirBaseInfo { FullName = ToServerPath(d) }).ToArray();
        }

        public FileBaseInfo[] GetFiles(string path, string pattern, SearchOption option)
        {
            return Directory.GetFiles(Map(path), pattern, (System.IO.SearchOption)option)
                .Select(f => new FileBaseInfo { FullName = ToServerPath(f), Length = new FileInfo(f).Length }).ToArray();
        }
    }
}
