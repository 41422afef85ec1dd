/*
 * Tests core helpers one at a time without cameras or a database. It covers the capped,
 * newest-first notification text that Monitor keeps in static state, system info, and stopping a
 * Monitor that was never set up. It also checks that MultiSocketThread parses a JSON command that
 * arrives in two TCP writes, and that BlockingQueue.Dequeue blocks until something is queued.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using parkMonitor.entity;
using parkMonitor.tools;
using WebServer;
using Xunit;

namespace centralController.Tests
{
    public class CoreTests
    {
        [Fact]
        public void NotificationsComeNewestFirstAndClearEmptiesThem()
        {
            // Reuses a running Monitor if there is one; otherwise one is built with a zero panel
            // handle, used here only to read notifications.
            Monitor.Monitor monitor = Monitor.Monitor.ins ?? new Monitor.Monitor(IntPtr.Zero);
            Monitor.Monitor.SetNotification("clear");
            Monitor.Monitor.SetNotification("读取配置文件中...");
            Monitor.Monitor.SetNotification("初始化PLC连接...");
            string text = monitor.GetNotification();
            Assert.True(text.IndexOf("初始化PLC连接...") < text.IndexOf("读取配置文件中..."));

            // With these 60, 62 messages have been added since the clear. Only the newest 50, 消息10
            // to 消息59, remain, so 消息9 is gone and 消息10 stays.
            for (int i = 0; i < 60; i++)
            {
                Monitor.Monitor.SetNotification("消息" + i);
            }
            text = monitor.GetNotification();
            Assert.DoesNotContain("消息9\r\n", text);
            Assert.Contains("消息10\r\n", text);

            Monitor.Monitor.SetNotification("clear");
            Assert.Equal("", monitor.GetNotification());
        }

        // 主窗口关闭时停止监控；监控未曾启动（没有号牌机面板句柄）时也不出错
        [Fact]
        public void AMonitorThatNeverStartedStops()
        {
            ((Monitor.Monitor)FormatterServices.GetUninitializedObject(typeof(Monitor.Monitor))).Stop();
        }

        [Fact]
        public void SystemInformationNamesTheVersion()
        {
            string info = Monitor.Monitor.GetSysInfo();
            Assert.Contains("版本：" + typeof(Monitor.Monitor).Assembly.GetName().Version, info);
            Assert.Contains("主机名：" + Dns.GetHostName(), info);
        }

        [Fact]
        public void ASocketReadsACommandThatArrivesInTwoParts()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                MultiSocketThread socket = new MultiSocketThread(listener.AcceptTcpClient());
                byte[] sent = Encoding.UTF8.GetBytes("{\"cmd\":\"a\",\"bookTime\":\"2026-12-13 10:00:00\",\"bookLength\":2}");
                Task<AbstractMessage> received = Task.Factory.StartNew(() => socket.ReceiverMessage(), TaskCreationOptions.LongRunning);
                // The first 20 bytes end in the middle of the JSON, and the 300 ms pause sends the
                // rest separately, so ReceiverMessage must keep reading until the object is
                // complete.
                client.GetStream().Write(sent, 0, 20);
                Thread.Sleep(300);
                client.GetStream().Write(sent, 20, sent.Length - 20);

                Assert.True(received.Wait(5000));
                MessageUTF8 m = (MessageUTF8)received.Result;
                // cmd is a char, so the JSON string "a" comes back as 'a'.
                Assert.Equal('a', m.cmd);
                Assert.Equal("2026-12-13 10:00:00", m.bookTime);
                Assert.Equal(2, m.bookLength);
                socket.Close();
            }
            listener.Stop();
        }

        [Fact]
        public void DequeueWaitsForAnItem()
        {
            BlockingQueue queue = new BlockingQueue();
            Task<object> taken = Task.Factory.StartNew(() => queue.Dequeue(), TaskCreationOptions.LongRunning);
            // Still unfinished after 300 ms shows that Dequeue waits on an empty queue rather than
            // returning.
            Assert.False(taken.Wait(300));
            queue.Enqueue("c");
            Assert.True(taken.Wait(5000));
            Assert.Equal("c", taken.Result);
        }
    }
}
