/*
 * Holds static state shared by all file-server calls, keyed by the current module name.
 * Curmodulename must be set first: reading Fileclient reads Ipport, which looks that module up in
 * the cached config table and stores the row's Path in Rootpath. Rootpath is therefore current
 * only after a Fileclient or Ipport read.
 */
using System.Collections.Generic;
using System.Data;
using XXZX.GMSP.GMSPFileClientForNet2;

namespace valsaNor
{
   public class FileClientConfig
    {
        private static string curmodulename;
        private static string rootpath;
        private static Dictionary<int, string> dic_mn;
        private static string ipport;
        private static DataTable tbFileConfig;
        private static FileClientClassForNet2 fileclient;

        public static string Curmodulename
        {
            get { return FileClientConfig.curmodulename; }
            set { FileClientConfig.curmodulename = value; }
        }

        public static string Rootpath
        {
            get { return FileClientConfig.rootpath; }
            set { FileClientConfig.rootpath = value; }
        }

        public static Dictionary<int, string> Dic_mn
        {
            get
            {
                  // Built once on first read. Dic_mn[mn] throws for keys other than 1 to 5 unless
                  // a caller assigns a different dictionary.
                  if (dic_mn == null)
                {
                    dic_mn = new Dictionary<int, string>();
                    dic_mn.Add(1, "DesCADFile");//工作中的文件
                    dic_mn.Add(2, "DesCADUpdateFile");//最新发布文件
                    dic_mn.Add(3, "DesCADUpdateFile_Manage");//归档文件
                    dic_mn.Add(4, "DesCADFile_StandardFile");//标准文件
                    dic_mn.Add(5, "DesCADFile_DAQ");//大爱墙个人侧工作中的文件
                }
                return dic_mn; 
            }
            set { FileClientConfig.dic_mn = value; }
        }

        public static string Ipport
        {
            get {

                // Recomputed on every read from Curmodulename, so an unmatched module yields an
                // empty string.
                ipport = "";
                string token = "";
                GetFileConfigByModuleName(FileClientConfig.curmodulename, ref ipport, ref token);
                return ipport; 
            
            }
            set { FileClientConfig.ipport = value; }
        }

        public static DataTable TbFileConfig
        {
            get
            {
                // Fetched once and cached; a null result is fetched again on the next read.
                if(tbFileConfig==null)
                {
                    tbFileConfig = WebService2019.GetFileConfig();
                    
                }
                return FileClientConfig.tbFileConfig;
            }
            set { FileClientConfig.tbFileConfig = value; }
        }

        public  static FileClientClassForNet2 Fileclient
        {
            get
            {
                // A new client is built on every read, so a value assigned through the setter
                // lasts only until the next get.
                fileclient = new FileClientClassForNet2(Ipport);
                return FileClientConfig.fileclient;
            }
            set { FileClientConfig.fileclient = value; }
        }
        public static void GetFileConfigByModuleName(string moduleName, ref string ipport,ref string token)
        {
            if(TbFileConfig!=null)
            {
                // The first row whose ModuleName matches wins. With no match, ipport and token
                // keep the caller's values and rootpath keeps the path of whichever module matched
                // last.
                foreach(DataRow dr in tbFileConfig.Rows)
                {
                    var name = dr["ModuleName"].ToString();
                    if(name==moduleName)
                    {
                        ipport = dr["Ip"].ToString() + ":" + dr["Port"].ToString();
                        token = dr["Pwd"].ToString();
                        rootpath = dr["Path"].ToString();
                        return;
                    }
                }
            }

        }
    }
}
