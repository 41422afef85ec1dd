/*
 * Keeps one TcpListener for the whole process; the address and port of the first call fix it, and
 * later arguments are ignored.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace WebServer
{
    //单线程创建端口监听者
    class LazySingleton
    {
        static TcpListener listener=null;
        static readonly object syncRoot = new Object();

        LazySingleton() { }

        public static TcpListener GetInstance(IPAddress localAddr, int port)
        {
            if (listener == null)
            {
                // A second null check inside the lock stops two racing callers from each creating
                // a listener.
                lock (syncRoot)
                {
                    if (listener == null)
                        listener = new TcpListener(localAddr, port);
                }
            }
            return listener;
        }
    }
}
