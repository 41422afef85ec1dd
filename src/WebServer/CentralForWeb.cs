/*
 * Listens for connections from the web side, queues the commands they send and acts on them. Start
 * finds the local address by opening a TCP connection to a configured probe host and reading the
 * local end of that socket, then calls Run. Run starts three background tasks: an accept loop that
 * gives each client its own MultiSocketThread, one dispatcher that drains the static
 * blockingQueue, and a sweeper that prunes booking messages from reserveQueue. Start must run
 * before the tasks, since it creates reserveQueue. Stop sets isClosing and stops the shared
 * listener, which ends the blocked accept.
 */
using Monitor;
using parkMonitor.entity;
using parkMonitor.tools;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace WebServer
{
    public class CentralForWeb : IWebServer
    {
        /// <summary>
        /// Booking messages (cmd 'a') are added by the dispatcher and pruned by the sweeper; both
        /// touch it only under reserveLock.
        /// </summary>
        private Queue<MessageUTF8> reserveQueue;

        private int port;
        private IPAddress localAddr;

        /// <summary>
        /// Static so each MultiSocketThread can enqueue what it receives without a reference to
        /// this instance; only the dispatcher task dequeues.
        /// </summary>
        public static BlockingQueue blockingQueue = new BlockingQueue();
        /// <summary>
        /// Holds only the most recently accepted connection; earlier ones are closed by their own
        /// threads.
        /// </summary>
        public MultiSocketThread multiSocketThread { get; set; }
        private object reserveLock = new object();
        /// <summary>
        /// Set only by Stop; every loop in Run checks it once per pass, so tasks end after their
        /// current step.
        /// </summary>
        private bool isClosing;

        public CentralForWeb()
        {
        }


        /// <summary>
        /// Blocks in AcceptTcpClient until a client connects or the listener is stopped; each
        /// client is served on a background thread so the accept loop can return at once.
        /// </summary>
        private void WebConnect(TcpListener listener)
        {
            // 出错时只关闭本次接入的连接，之前的连接由其自己的线程处理并关闭
            MultiSocketThread accepted = null;
            try
            {
                if (listener != null)
                {
                    TcpClient tcpClient = listener.AcceptTcpClient();
                    accepted = multiSocketThread = new MultiSocketThread(tcpClient);
                    Thread task = new Thread(multiSocketThread.Run);
                    task.IsBackground = true;
                    task.Start();
                }
            }
            catch (Exception e)
            {
                if (accepted != null)
                    accepted.Close();
                Console.WriteLine(e.Message);
                // Run's outer catch gets this; because isLink is still true there, it skips the
                // reconnect loop and resumes accepting after its 5-second pause.
                throw new Exception();
            }
        }
        private void Run()
        {
            // False means the listener could not be started, and the accept task must keep
            // retrying.
            bool isLink = false;

            Task.Factory.StartNew(() =>
            {
                TcpListener listener = null;
                try
                {
                    // LazySingleton returns the same listener on every call, so a retry restarts
                    // that one object.
                    listener = LazySingleton.GetInstance(localAddr, port);
                    listener.Start();
                    isLink = true;
                }
                catch (Exception)
                {
                    Console.WriteLine("未能与Web服务器连接,本地ip错误或网络异常");
                    isLink = false;
                }
                while (!isClosing)
                {
                    try
                    {

                        while (isLink)
                        {
                            WebConnect(listener);

                        }
                        if (!isLink)
                            throw new Exception();
                    }
                    catch (Exception)
                    {
                        MyTimer myTimer = new MyTimer();
                        myTimer.StartTiming();
                        // Retries starting the listener every 10 seconds until it succeeds; the
                        // warning prints only once myTimer.IsLonger reports that the time since
                        // the first failure is past its limit.
                        while (!isLink)
                        {
                            Thread.Sleep(10000);
                            try
                            {
                                listener = LazySingleton.GetInstance(localAddr, port);

                                listener.Start();
                                isLink = true;
                                Console.WriteLine("web已成功重连");
                                break;
                            }
                            catch (Exception)
                            {
                                myTimer.EndTiming();
                                if (myTimer.IsLonger(30, 1.0, true, out _))
                                {
                                    Console.WriteLine("未能与Web服务器连接,本地ip错误或网络异常");
                                }
                            }
                        }

                    }
                    Thread.Sleep(5000);
                }
                // Only the last accepted connection is closed here.
                if(multiSocketThread!=null)
                    multiSocketThread.Close();
            });
                

            /// 处理线程 单线程
            Task.Factory.StartNew(() =>
            {
                while (!isClosing)
                {
                    // Blocks until a message arrives; objects that are not exactly MessageUTF8 are
                    // dropped without notice.
                    object o = blockingQueue.Dequeue();
                    if (o.GetType().Equals(typeof(MessageUTF8)))
                    {
                        MessageUTF8 m = (MessageUTF8)o;

                        switch (m.cmd)
                        {
                            case 'c':
                                string message = "";
                                if (!Monitor.Monitor.advertMgr.UpdateAdvert(out message))
                                {
                                    Monitor.Monitor.SetNotification("广告更新失败，请尝试手动更新");
                                    break;
                                }
                                Monitor.Monitor.SetNotification("广告更新成功\n" + message);
                                break;
                            case 'a':
                                lock (reserveLock)
                                {
                                    reserveQueue.Enqueue(m);
                                }
                                break;
                            // Accepted but has no effect.
                            case 'b':
                                break;
                            default:
                                Monitor.Monitor.SetNotification("接收到无法识别的指令");
                                break;

                        }
                    }
                }
            });

            Task.Factory.StartNew(() =>
            {
                while (!isClosing)
                {
                    lock (reserveLock)
                    {
                        // Each entry is dequeued and put back only while its booking lasts; one
                        // whose bookTime fails to parse is dropped by the empty catch.
                        for (int i = 0; i < reserveQueue.Count; i++)
                        {
                            try
                            {
                                MessageUTF8 m = reserveQueue.Dequeue();
                                DateTime dateTime = DateTime.Parse(m.bookTime);
                                TimeSpan timeSpan = DateTime.Now - dateTime;
                                // bookLength is multiplied by 60 to compare with minutes, so it
                                // counts hours; bookTime 10:00 with bookLength 2 is kept until
                                // 12:00, 120 minutes later.
                                if (timeSpan.TotalMinutes <= m.bookLength * 60)
                                {
                                    reserveQueue.Enqueue(m);
                                }
                            }
                            catch
                            {
                            }

                        }
                    }
                    Thread.Sleep(5000);
                }
            });
        }

        private void DownloadAds()
        {
        }

        
        /// <summary>
        /// The probe connection is opened only to learn which local interface reaches that host,
        /// and is closed at once; on any failure Start returns false and Run never starts.
        /// </summary>
        public bool Start(int port)
        {

            try
            {
                TcpClient tcpClient = new TcpClient();
                tcpClient.Connect(ConfigurationManager.AppSettings.Get("webProbeHost"), Convert.ToInt32(ConfigurationManager.AppSettings.Get("webProbePort")));
                string localIp = ((IPEndPoint)tcpClient.Client.LocalEndPoint).Address.ToString();
                tcpClient.Close();
                localAddr = IPAddress.Parse(localIp);
                this.port = port;
                reserveQueue = new Queue<MessageUTF8>();
                Console.WriteLine(localIp);
            }
            catch (Exception)
            {
                Console.WriteLine("wrong ipAddr");
                return false;
            }
            Run();
            return true;
        }

        public void Stop()
        {
            isClosing = true;
            // 停止监听，阻塞在 Accept 中的接入循环随之结束，端口释放
            if (localAddr != null)
            {
                // Stopping the listener makes a pending AcceptTcpClient throw, and with isClosing
                // set the accept task leaves its loop.
                LazySingleton.GetInstance(localAddr, port).Stop();
            }
        }
        public void bookParkRecord()
        {
        }

        public void bookFetchRecord()
        {
        }
    }
}
