/*
 * Tests the cloud command server. WebServerFixture starts one CentralForWeb for the class and
 * stops it afterwards. Send and Connect act as a client: each call connects, expects the greeting
 * with cmd "0", sends one JSON command, and waits for the server to close. The tests then watch
 * Monitor notifications, the remote advert table, the downloaded files, and the server's private
 * reservation queue.
 */
using centralController.advert;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using WebServer;
using Xunit;

namespace centralController.Tests
{
    // 云端服务：CentralForWeb.Start 如 SystemInitializer 所用，客户端连入收到上线指令后发一条指令
    /// <summary>
    /// 云端服务只启动一次；结束时 Stop 须关闭监听，阻塞在 Accept 中的线程才会退出（否则 mono 卸载测试域时一直等它）
    /// </summary>
    public class WebServerFixture : IDisposable
    {
        public CentralForWeb web = new CentralForWeb();

        public WebServerFixture()
        {
            // The listening port comes from the webPort app setting.
            Assert.True(web.Start(Convert.ToInt32(ConfigurationManager.AppSettings.Get("webPort"))));
        }

        public void Dispose()
        {
            web.Stop();
            // After Stop, a new connection to the port must be refused, which TcpClient reports as
            // a SocketException.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", Convert.ToInt32(ConfigurationManager.AppSettings.Get("webPort"))));
        }
    }

    public class WebTests : IClassFixture<WebServerFixture>
    {
        private static readonly string remoteConnStr = ConfigurationManager.AppSettings.Get("remoteDBConnStr");
        /// <summary>
        /// Static, so all tests in one run share a single temporary folder for sources and
        /// downloads.
        /// </summary>
        private static readonly string dir = Path.Combine(Path.GetTempPath(), "webtests_" + Guid.NewGuid().ToString("N"));

        private CentralForWeb web;

        public WebTests(WebServerFixture server)
        {
            web = server.web;
            // Same null check as PlcFixture: the remote pool is opened only if no other class has
            // opened it.
            if (Monitor.Monitor.remoteDBOper == null)
            {
                Monitor.Monitor.remoteDBOper = new db.DBOperation(remoteConnStr, 10);
                Assert.True(Monitor.Monitor.remoteDBOper.InitConnPooling(10));
            }
            // The trailing separator is required because file paths are built by concatenating
            // advertPath with a name.
            Monitor.Monitor.advertPath = Path.Combine(dir, "advert") + Path.DirectorySeparatorChar;
            Monitor.Monitor.advertMgr = new AdvertManager();
            Monitor.Monitor.SetNotification("clear");
        }

        // 连入，读上线指令（cmd '0'），再发一条指令；服务器处理完即关闭连接
        private static void Send(string json)
        {
            using (TcpClient client = Connect())
            {
                NetworkStream ns = client.GetStream();
                byte[] buf = new byte[256];
                // Reads at most 256 bytes of the greeting and trims trailing NUL bytes before
                // parsing.
                int n = ns.Read(buf, 0, buf.Length);
                Assert.Equal("0", (string)JObject.Parse(Encoding.UTF8.GetString(buf, 0, n).TrimEnd('\0'))["cmd"]);
                byte[] data = Encoding.UTF8.GetBytes(json);
                ns.Write(data, 0, data.Length);
                // Shutting down the send side lets the server see the end of the command; the next
                // Read returns 0 once the server closes, or throws after the 10 s timeout.
                client.Client.Shutdown(SocketShutdown.Send);
                ns.ReadTimeout = 10000;
                Assert.Equal(0, ns.Read(buf, 0, buf.Length));
            }
        }

        private static TcpClient Connect()
        {
            //服务器在后台任务中开始监听，稍等它就绪
            TcpClient client = null;
            // Retries at 200 ms while i is below 50; after that the exception filter lets the
            // SocketException escape, roughly 10 s in all.
            for (int i = 0; client == null; i++)
            {
                try
                {
                    client = new TcpClient("127.0.0.1", Convert.ToInt32(ConfigurationManager.AppSettings.Get("webPort")));
                }
                catch (SocketException) when (i < 50)
                {
                    Thread.Sleep(200);
                }
            }
            return client;
        }

        private static string WaitNotification(string text)
        {
            string notes = "";
            for (int i = 0; i < 50 && !notes.Contains(text); i++)
            {
                Thread.Sleep(200);
                // A fresh Monitor without a window handle is created only to call GetNotification.
                notes = new Monitor.Monitor(IntPtr.Zero).GetNotification();
            }
            return notes;
        }

        internal static void AddAdvert(string name, string address)
        {
            using (MySqlConnection conn = new MySqlConnection(remoteConnStr))
            {
                conn.Open();
                // Name and address are passed as parameters, not concatenated into the SQL.
                MySqlCommand cmd = new MySqlCommand("insert into advert (advertName, advertAddress) values (@name, @address);", conn);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@address", address);
                cmd.ExecuteNonQuery();
            }
        }

        internal static void RemoveAdverts(params string[] names)
        {
            using (MySqlConnection conn = new MySqlConnection(remoteConnStr))
            {
                conn.Open();
                foreach (string name in names)
                {
                    MySqlCommand cmd = new MySqlCommand("delete from advert where advertName = @name;", conn);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // 写一个源文件，返回其 file:// 地址
        private static string MakeSource(string name, string content)
        {
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, name), content);
            return new Uri(Path.Combine(src, name)).AbsoluteUri;
        }

        [Fact]
        public void AdvertCommandDownloadsListedAdverts()
        {
            // Random names keep these rows and files from colliding with other runs that use the
            // same database.
            string a = "wt_a_" + Guid.NewGuid().ToString("N") + ".txt", b = "wt_b_" + Guid.NewGuid().ToString("N") + ".txt";
            AddAdvert(a, MakeSource(a, "广告一"));
            AddAdvert(b, MakeSource(b, "广告二"));
            try
            {
                Send("{\"cmd\":\"c\"}");
                string notes = WaitNotification("广告更新成功");
                Assert.Contains("广告更新成功", notes);
                Assert.Contains(a, notes);
                Assert.Contains(b, notes);
                Assert.Equal("广告一", File.ReadAllText(Monitor.Monitor.advertPath + a));
                Assert.Equal("广告二", File.ReadAllText(Monitor.Monitor.advertPath + b));
            }
            finally
            {
                RemoveAdverts(a, b);
            }
        }

        [Fact]
        public void UnreadableAdvertAddressFailsUpdate()
        {
            string a = "wt_missing_" + Guid.NewGuid().ToString("N") + ".txt";
            // The nowhere folder is never created, so the URI points at a file that does not
            // exist.
            AddAdvert(a, new Uri(Path.Combine(dir, "nowhere", a)).AbsoluteUri);
            try
            {
                string info;
                Assert.False(new AdvertManager().UpdateAdvert(out info));
            }
            finally
            {
                RemoveAdverts(a);
            }
        }

        [Fact]
        public void UnknownCommandIsReported()
        {
            // 未发指令就断开、发来无法解析的内容，都不算收到指令，之后的指令照常处理
            Connect().Close();
            Send("hello");
            Send("{\"cmd\":\"z\"}");
            WaitNotification("接收到无法识别的指令");
            // The extra second gives a duplicate report time to appear before counting.
            Thread.Sleep(1000);
            string notes = new Monitor.Monitor(IntPtr.Zero).GetNotification();
            // Splitting on the message and skipping the first piece leaves one piece per
            // occurrence, so exactly one report is required.
            Assert.Single(notes.Split(new[] { "接收到无法识别的指令" }, StringSplitOptions.None).Skip(1));
        }

        // 预约在 bookLength 小时内保留，过期的在下一轮清理中去掉
        [Fact]
        public void ReservationKeptForBookLength()
        {
            // The private queue and its lock are read by reflection, and the queue is read under
            // the lock that the server uses.
            FieldInfo queueField = typeof(CentralForWeb).GetField("reserveQueue", BindingFlags.NonPublic | BindingFlags.Instance);
            object reserveLock = typeof(CentralForWeb).GetField("reserveLock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(web);
            // old lies 3 hours back with bookLength 2, so it has already expired; now with
            // bookLength 1 is still within its hour.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), old = DateTime.Now.AddHours(-3).ToString("yyyy-MM-dd HH:mm:ss");
            Func<string, bool> has = t => { lock (reserveLock) { return ((Queue<parkMonitor.entity.MessageUTF8>)queueField.GetValue(web)).Any(m => m.bookTime == t); } };
            Send("{\"cmd\":\"a\",\"bookTime\":\"" + old + "\",\"bookLength\":2}");
            Send("{\"cmd\":\"a\",\"bookTime\":\"" + now + "\",\"bookLength\":1}");
            // 单线程依次处理，now 入队时 old 已入队
            for (int i = 0; i < 50 && !has(now); i++)
            {
                Thread.Sleep(200);
            }
            Assert.True(has(now));
            // Allows up to 60 × 200 ms, about 12 s, for a cleanup pass to drop the expired
            // reservation.
            for (int i = 0; i < 60 && has(old); i++)
            {
                Thread.Sleep(200);
            }
            Assert.False(has(old));
            Assert.True(has(now));
        }
    }
}
