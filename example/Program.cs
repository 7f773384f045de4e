using System;
using System.Data;
using System.IO;
using ArxDbData;
using valsaNor;

namespace Example
{
    /// <summary>
    /// How the plug-in's side calls the library: sign in, list the user's projects, download a
    /// drawing with its references, add a frame size. Usage: Example.exe usernum password
    /// </summary>
    public class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe usernum password");
                return 2;
            }
            string errmsg = "";
            DataTable user = WebService2019.LoginValidate(args[0], args[1], ref errmsg);
            if (user.Rows.Count == 0)
            {
                Console.WriteLine("登录失败：" + errmsg);
                return 1;
            }
            globvalue.instance().Usernum = args[0];
            Console.WriteLine("已登录：" + user.Rows[0]["UserName"]);

            foreach (DataRow prj in WebService2019.GetUserProjectList(args[0], "").Rows)
            {
                Console.WriteLine("项目 " + prj["PrjID"] + "：" + prj["PrjName"]);
            }

            // The plug-in passes Windows paths; under Mono, MONO_IOMAP=all maps them.
            CADFileClientForNet2Class.DownLoadFile(1, "F1", @"\tmp\valsaNor-example\办公楼平面图.dwg", true);

            string tfxml = Path.Combine(Path.GetTempPath(), "valsaNor-example-TFConfig.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TFConfig.xml"), tfxml, true);
            DataSet ds = new DataSet();
            ds.ReadXml(tfxml);
            Console.WriteLine("新增图框对话框已打开。");
            new Frm_AddTF(ds.Tables["TFitem"], tfxml).ShowDialog();
            Console.WriteLine(File.ReadAllText(tfxml));
            return 0;
        }
    }
}
