// Stand-in for the system's web API server (not rebuilt): answers POST /DesCAD/<Controller>/<Action>
// from a JSON data file keyed by route. "Project/GetReferFileList?fileid=F1" answers only requests
// whose parameters include those values (the entry with the most such conditions wins); the bare
// "Project/GetReferFileList" answers the rest. A route with no entry answers Success=false.
// Usage: WebApiServer.exe <port> <datafile>
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebApiServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            JObject data = JObject.Parse(File.ReadAllText(args[1], Encoding.UTF8));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("WebApiServer ready on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string route = ctx.Request.Url.AbsolutePath.Replace("/DesCAD/", "").Trim('/');
                NameValueCollection param = HttpUtility.ParseQueryString(ctx.Request.Url.Query, Encoding.UTF8);
                using (StreamReader body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    NameValueCollection form = HttpUtility.ParseQueryString(body.ReadToEnd(), Encoding.UTF8);
                    foreach (string k in form.AllKeys)
                    {
                        param[k] = form[k];
                    }
                }
                Console.WriteLine(route + " " + string.Join("&", param.AllKeys.Select(k => k + "=" + param[k])));
                byte[] reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Answer(data, route, param)));
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }

        private static JObject Answer(JObject data, string route, NameValueCollection param)
        {
            JToken best = null;
            int bestCount = -1;
            foreach (JProperty entry in data.Properties())
            {
                string[] key = entry.Name.Split(new[] { '?' }, 2);
                if (key[0] != route)
                {
                    continue;
                }
                NameValueCollection conds = HttpUtility.ParseQueryString(key.Length > 1 ? key[1] : "", Encoding.UTF8);
                if (conds.AllKeys.All(k => conds[k] == param[k]) && conds.Count > bestCount)
                {
                    best = entry.Value;
                    bestCount = conds.Count;
                }
            }
            if (best == null)
            {
                return new JObject(new JProperty("Success", false),
                    new JProperty("Error", new JObject(new JProperty("Message", "No data for " + route + " with these parameters."))));
            }
            if (best is JArray && best.All(row => row is JObject))
            {
                best = new JArray(best.Select(row => new JArray(((JObject)row).Properties()
                    .Select(p => new JObject(new JProperty("Key", p.Name), new JProperty("Value", p.Value))))));
            }
            return new JObject(new JProperty("Success", true), new JProperty("Data", best));
        }
    }
}
