/*
 * Wraps the file-server client for CAD drawings. Each public method first sets
 * FileClientConfig.Curmodulename from Dic_mn[mn], then reads FileClientConfig.Fileclient, which
 * builds a client for that module and refreshes Rootpath as a side effect. DownLoadFile resolves a
 * file id through WebService2019 and downloads the drawing and its references, reporting through
 * CAD messages. The other methods report through return values or errmsg, and an mn outside the
 * dictionary's keys throws before any server call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;
using XXZX.GMSP.GMSPFileClientForNet2;
using XXZX.GMSP.GMSPFileClientForNet2.FS;

namespace valsaNor
{
    public class CADFileClientForNet2Class
    {
        /// <summary>
        /// Downloads fileid's drawing to savepath, then calls itself once per reference drawing
        /// with czdir set to true, saving each next to savepath. The outcome is shown only as a CAD
        /// message, and every recursive call shows its own.
        /// </summary>
        public static void DownLoadFile(int mn,string fileid, string savepath, bool czdir)
        {
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];
          
            // An existing file that is open in CAD stops the whole call, references included. An
            // existing closed file is deleted, so the final File.Exists check reflects only this
            // download.
            if (File.Exists(savepath))
            {
                if (AcEdPublicDll.CAcadDb.IsHasDocByPath(savepath))
                {
                    AcEdPublicDll.CAcadDb.ShowMessage("当前图纸已是打开状态！\r\n");
                    return;
                }
                File.Delete(savepath);
            }
            string filename = "";
            //根据fileid找到当前图纸
            var dt = WebService2019.GetFileLinkByFileId(fileid);
            // Only the first row is used. With no rows nothing is downloaded, and because any old
            // file was already deleted, the failure message follows.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                string linkguid = dr["LinkGuid"].ToString();
                filename = dr["FileName"].ToString();

                //下载该图
                try
                {
                    // The server path is the link guid after a leading backslash. Any exception in
                    // this block, including one escaping a recursive call, deletes savepath and
                    // ends with the failure message.
                    FileClientConfig.Fileclient.DownLoadFile2("\\" + linkguid, savepath, item => { });
                   //消除批注
                    string dir = savepath.Substring(0, savepath.LastIndexOf("\\"));
                    if (czdir)
                    {
                        AcEdPublicDll.CAcadEntity.DWGDelPZ2(savepath,new List<string>() { "TK","印章图层" });
                    }

                    //下载参照图 
                    dt = WebService2019.GetReferFileList(fileid);
                    // References go into dir, the part of savepath before its last backslash,
                    // which is created if missing. A savepath with no backslash makes that
                    // Substring throw, which the catch handles as a failed download.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        foreach (DataRow tdr in dt.Rows)
                        {
                            linkguid = tdr["LinkGuid"].ToString();
                            string tfileid = tdr["fileid"].ToString();
                            string tfilename = tdr["FileName"].ToString();
                            string tsavepath = dir + "\\" + tfilename;
                            // A FileName that climbs out of dir, such as ..\x.dwg, is skipped, so
                            // references are only written inside the main drawing's folder.
                            if (!IsPathInDir(dir, tsavepath))
                            {
                                continue;
                            }
                            //下载参照图
                            DownLoadFile(mn,tfileid, tsavepath, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    //下载失败删除
                    File.Delete(savepath);
                    AcEdPublicDll.CAcadDb.ShowMessage("下载失败！" + ex.Message + "\r\n");
                    return;
                }
            }
            if (File.Exists(savepath))
            {
                AcEdPublicDll.CAcadDb.ShowMessage("下载完成！\r\n");
            }
            else
            {
                AcEdPublicDll.CAcadDb.ShowMessage("下载失败！\r\n");
            }
        }

        /// <summary>
        /// Compares full paths as a case-insensitive prefix. The appended separator stops dir C:\a
        /// from matching C:\ab\x.dwg, and GetFullPath turns C:\a\..\b.dwg into C:\b.dwg, which
        /// fails the test.
        /// </summary>
        private static bool IsPathInDir(string dir, string path)
        {
            string basedir = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullpath = Path.GetFullPath(path);
            return fullpath.StartsWith(basedir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The service record for the first row's SameFileId is deleted first. Only if that returns
        /// a positive count is each row's LinkGuid file removed from the server, with per-file
        /// errors ignored. True therefore means the record went, and no rows or a count of zero or
        /// less gives false.
        /// </summary>
        public static bool DeleteFile(int mn,string fileid)
        {
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];
            var dt = WebService2019.GetSameFileByFileId(fileid);
            bool res = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                string samefileid = dt.Rows[0]["SameFileId"].ToString();

                int  r = WebService2019.DeleteFile(samefileid);
                if (r > 0)
                {
                    //删除文件
                    foreach (DataRow dr in dt.Rows)
                    {
                        var linkfile = dr["LinkGuid"].ToString();

                        try
                        {
                            FileClientConfig.Fileclient.DeleteFile("\\" + linkfile);
                        }
                        catch (Exception)
                        {
                        }
                      
                    }
                    res = true; 
                }

            }
            return res;
        }
        //纯删除服务器文件
        public static bool OnlyDeleteFile(int mn, string filepath)
        {
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];
             
            try
            {
                // filepath goes to the server as given, with no leading backslash or Rootpath, and
                // any exception returns false.
                FileClientConfig.Fileclient.DeleteFile(filepath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uploads filepath under the name fileguid into Rootpath\serverpath, working from a
        /// temporary copy named fileguid unless the file's name already matches exactly. res
        /// becomes true only through the upload callback or the fallback check in the catch.
        /// </summary>
        public static bool OnlyUpLoadFile(int mn,string serverpath,string fileguid, string filepath, ref string errmsg)
        {
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];
            bool res = false;
            FileInfo myFileInfo = new FileInfo(filepath);
            //重命名文件
            string newpath = myFileInfo.DirectoryName + "\\" + fileguid;
            if (!myFileInfo.Name.Equals(fileguid))
            {
                // CopyTo does not overwrite, so an existing fileguid file in that folder throws
                // here, outside the try, to the caller.
                myFileInfo.CopyTo(newpath);
            }
            try
            {
                FileClientConfig.Fileclient.UploadFile2(FileClientConfig.Rootpath + @"\" + serverpath , newpath, item =>
                {
                    res =true;
                });
               
            }
            catch (Exception ex)
            {
                // After an error, the upload still counts as done if the server holds a non-empty
                // file at the upload target. When that check fails too, the upload's error stands.
                // Rootpath was refreshed for this module by the upload's own Fileclient read.
                string serverfile = FileClientConfig.Rootpath + @"\" + serverpath + @"\" + fileguid;
                try
                {
                    if(FileClientConfig.Fileclient.ExistsFile(serverfile))
                    {
                       long filelength = FileClientConfig.Fileclient.GetFileLength(serverfile);
                        if(filelength>0)
                        {
                            res = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                
                if(!res)
                {
                    errmsg = ex.Message;
                }
                
            }
            // Repeats the earlier name test, so only a copy this method made is removed.
            if (!myFileInfo.Name.Equals(fileguid))
            {
                //删除改名文件
                File.Delete(newpath);
            }
            return res;
        }

        //------2021.01.24新接口begin------

        /// <summary>
        /// 得到给定搜索模式与搜索选项的指定文件夹内的所有文件夹
        /// </summary>
        /// <param name="mn"></param>
        /// <param name="dirs">各级目录</param>
        /// <param name="files">各级文件</param>
        /// <returns></returns>
        public static bool GetAllFile(int mn,ref DirBaseInfo[] dirs,ref FileBaseInfo[] files)
        {
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];

            // Both listings recurse from the module's Rootpath, refreshed by the Fileclient read
            // that precedes argument evaluation. Exceptions propagate; otherwise the result is
            // true.
            dirs = FileClientConfig.Fileclient.GetDirs(FileClientConfig.Rootpath, "*", XXZX.GMSP.GMSPFileClientForNet2.FS.SearchOption.AllDirectories);
            files = FileClientConfig.Fileclient.GetFiles(FileClientConfig.Rootpath, "*", XXZX.GMSP.GMSPFileClientForNet2.FS.SearchOption.AllDirectories);
            return  true;

        }

        //  文件夹相关

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="mn"></param>
        /// <param name="dirpath"></param>
        /// <returns></returns>
        public static bool CreateDir(int mn,string dirpath)
        {
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];

            // dirpath is used as given, not joined to Rootpath, and the result comes from a
            // separate ExistsDir query after the create call.
            FileClientConfig.Fileclient.CreateDir(dirpath);
            if (FileClientConfig.Fileclient.ExistsDir(dirpath))
            {
                return true;
            }
            else
                return false;
        }

        // 文件相关
        public static bool OnlyDownLoadFile(int mn, string serverpath,  string savepath, ref string errmsg)
        {
            bool res = false;

            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];
            try
            {
                // res depends only on DownLoadFile2 returning without an exception, since its
                // callback does nothing. On failure a possibly partial savepath is deleted.
                FileClientConfig.Fileclient.DownLoadFile2( serverpath, savepath, item => { });
                res = true;
            }
            catch (Exception ex)
            {
                File.Delete(savepath);
                errmsg = ex.Message;
            }
            return res;
        }
        /// <summary>
        /// 服务器复制文件
        /// </summary>
        /// <param name="mn"></param>
        /// <param name="linkfile"></param>
        /// <param name="newfilepath"></param>
        /// <returns></returns>
        public static bool CopyFileOnServer(int mn,string linkfile,string newfilepath)
        {
            bool res = false;
            FileClientConfig.Curmodulename = FileClientConfig.Dic_mn[mn];
            try
            {
                // The source linkfile is used as given while the destination is joined under
                // Rootpath. Any exception yields false.
                FileClientConfig.Fileclient.CopyFile(linkfile, FileClientConfig.Rootpath + @"\" + newfilepath);
                res = true;
            }
            catch (Exception)
            {
            }
            return res;
        }
        //------2021.01.24新接口end------
    }
}
