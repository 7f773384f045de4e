/*
 * Sets up, once for the "server" collection, the web API server and file-server root that the file
 * and web service tests share. Test entries are merged over the shipped data and written to a temp
 * file. The server then starts on a background thread, and the constructor waits for it before
 * setting the two process-wide addresses.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace valsaNor.Tests
{
    /// <summary>
    /// Starts the web API stand-in on a free loopback port with the shipped data plus the tests'
    /// own entries, points G_strUrl at it and gives the file-server replacement a fresh root.
    /// </summary>
    public class ServerFixture
    {
        public readonly string FsRoot = Path.Combine(Path.GetTempPath(), "gmspfs-" + Path.GetRandomFileName());

        public ServerFixture()
        {
            JObject data = JObject.Parse(File.ReadAllText("WebApiData.json", Encoding.UTF8));
            foreach (JProperty p in JObject.Parse(File.ReadAllText("TestData.json", Encoding.UTF8)).Properties())
            {
                // A test entry replaces a shipped entry with the same route key. Keys with
                // different conditions stay separate.
                data[p.Name] = p.Value;
            }
            string file = Path.GetTempFileName();
            File.WriteAllText(file, data.ToString(), Encoding.UTF8);
            int port = FreePort();
            // Main never returns, so the thread is a background thread and does not keep the test
            // process alive.
            new Thread(() => WebApiServer.Program.Main(new[] { port.ToString(), file })) { IsBackground = true }.Start();
            // Waits at most about 10 seconds, 100 tries of 100 ms, for the listener to accept a
            // connection.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            PubPrintingClass.G_strUrl = "http://127.0.0.1:" + port;
            // FileClientClassForNet2 reads this variable in its constructor, so only clients
            // created after this point use FsRoot.
            Environment.SetEnvironmentVariable("GMSP_FS_ROOT", FsRoot);
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
