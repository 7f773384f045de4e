using System;
using System.Collections.Generic;
using System.Xml;

namespace ArxDbData
{
    public class XmlOpreate
    {
        /// <summary>
        /// Appends &lt;nodename name="name" k="v" .../&gt; to the first element named parentnode and
        /// saves the file. Returns false when the file cannot be read or written or the parent
        /// element is missing.
        /// </summary>
        public static bool XMLCreateNode(string xmlpath, string parentnode, string nodename, string name, Dictionary<string, string> attrs)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlpath);
                XmlNode parent = doc.GetElementsByTagName(parentnode)[0];
                if (parent == null)
                {
                    return false;
                }
                XmlElement node = doc.CreateElement(nodename);
                node.SetAttribute("name", name);
                foreach (KeyValuePair<string, string> kv in attrs)
                {
                    node.SetAttribute(kv.Key, kv.Value);
                }
                parent.AppendChild(node);
                doc.Save(xmlpath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
