/*
 * Serves one accepted web connection: Run sends the greeting message with cmd '0', reads one JSON
 * command, and passes it to CentralForWeb.blockingQueue. The connection is closed in every case,
 * so each instance handles one exchange and ends.
 */
using Newtonsoft.Json;
using parkMonitor.entity;
using parkMonitor.Tools;
using System;
using System.Linq;
using System.Net.Sockets;

namespace WebServer
{
    public class MultiSocketThread
    {
        public TcpClient tcpClient { get; set; }
        public NetworkStream ns { get; set; }
        /// <summary>
        /// Holds the greeting set in the constructor until ReceiverMessage replaces it with the
        /// received command.
        /// </summary>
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
                // A command must fit in 256 bytes; a 40-byte command arriving as 25 and then 15
                // bytes fails to parse after the first read, and the second read ends the loop.
                byte[] readByte = new byte[256];
                // 一条指令可能分几次到达：读到收到的字节能解析为止，对方不再发送时就以已收到的为准
                int count = 0, read;
                do
                {
                    read = ns.Read(readByte, count, readByte.Length - count);
                    count += read;
                } while (read > 0 && count < readByte.Length && !IsComplete(readByte, count));

                // If the bytes still do not parse, this throws, and the catch returns null.
                message = JsonByByteToObjectTools.JsonByteToObj<MessageUTF8>(readByte.Take(count).ToArray());
                ns.Flush();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
            return message;
        }

        /// <summary>
        /// Only a JsonException counts as incomplete; other exceptions reach ReceiverMessage's
        /// catch.
        /// </summary>
        private static bool IsComplete(byte[] readByte, int count)
        {
            try
            {
                JsonByByteToObjectTools.JsonByteToObj<MessageUTF8>(readByte.Take(count).ToArray());
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        public void Run()
        {
            try
            {
                SendMessage(message);
                MessageUTF8 m = (MessageUTF8)ReceiverMessage();
                // 未收到指令（对方未发送即断开，或收到的无法解析）时不入队
                if (m != null)
                {
                    CentralForWeb.blockingQueue.Enqueue(m);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                Close();
            }
        }

        public void Close()
        {
            ns.Close();
            tcpClient.Close();
        }
        public MultiSocketThread()
        {
        }
    }
}
