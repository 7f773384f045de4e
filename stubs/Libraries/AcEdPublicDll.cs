// Stand-in for AcEdPublicDll, the CAD host's side of the plug-in. The host is not rebuilt: this
// keeps a list of open drawings, writes messages to standard output (the host's command line)
// and only reports the layer clean-up that the real host does inside a drawing.
using System;
using System.Collections.Generic;

namespace AcEdPublicDll
{
    public class CAcadDb
    {
        /// <summary>The drawings the stand-in host has open; empty until a caller adds one.</summary>
        public static List<string> OpenDocs = new List<string>();

        public static bool IsHasDocByPath(string path)
        {
            return OpenDocs.Contains(path);
        }

        public static void ShowMessage(string msg)
        {
            Console.Write(msg);
        }
    }

    public class CAcadEntity
    {
        /// <summary>The real host erases the entities on these layers; the file is left as it is.</summary>
        public static void DWGDelPZ2(string path, List<string> layers)
        {
            Console.WriteLine("DWGDelPZ2 " + path + ": " + string.Join(",", layers));
        }
    }
}
