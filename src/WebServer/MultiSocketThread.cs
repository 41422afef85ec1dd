using parkMonitor.entity;
using parkMonitor.Tools;
using System;
using System.Net.Sockets;

namespace WebServer
{
    public class MultiSocketThread
    {
        public TcpClient tcpClient { get; set; }
        public NetworkStream ns { get; set; }
        private MessageUTF8 message;
        public MultiSocketThread(TcpClient tcpClient)
        {
            this.tcpClient = tcpClient;
            ns = tcpClient.GetStream();
            message = new MessageUTF8();
            message.cmd = '0';      ///上线指令
        }
        public void SendMessage(AbstractMessage message)
        {
            byte[] data = JsonByByteToObjectTools.ObjToJsonByte(message);
            ns.Write(data, 0, data.Length);
            ns.Flush();
        }


        public AbstractMessage ReceiverMessage()
        {

            try
            {
                byte[] readByte = new byte[256];
                ns.Read(readByte, 0, readByte.Length);

                message = JsonByByteToObjectTools.JsonByteToObj<MessageUTF8>(readByte);
                ns.Flush();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return message;
        }

        public void Run()
        {
            SendMessage(message);
            MessageUTF8 m = (MessageUTF8)ReceiverMessage();
            CentralForWeb.blockingQueue.Enqueue(m);
        }

        public void Close()
        {
            ns.Close();
        }
        public MultiSocketThread()
        {
        }
    }
}
