using System.Collections.Generic;
using System.Configuration;

namespace valsaNor
{
    /// <summary>
    /// Settings shared by the plug-in: the web API base address and the base drawing-frame sizes.
    /// </summary>
    public class PubPrintingClass
    {
        /// <summary>
        /// The web API base address without "/DesCAD/", such as http://127.0.0.1:8181, from the
        /// host's appSettings key G_strUrl. Set it before the first web call to override it.
        /// </summary>
        public static string G_strUrl = ConfigurationManager.AppSettings["G_strUrl"];

        // Base frame sizes in mm, keyed A0..A4; the width is the long side.
        public static Dictionary<string, double> DicAdef_w = new Dictionary<string, double>()
        {
            { "A0", 1189 }, { "A1", 841 }, { "A2", 594 }, { "A3", 420 }, { "A4", 297 }
        };

        public static Dictionary<string, double> DicAdef_h = new Dictionary<string, double>()
        {
            { "A0", 841 }, { "A1", 594 }, { "A2", 420 }, { "A3", 297 }, { "A4", 210 }
        };
    }
}
