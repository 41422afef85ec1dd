// 替身：代替 LED 屏显语音板的驱动库 BroadcastModule（原经网络向屏显板发送显示与语音指令）。
// 屏显板在此无法接入，每次调用写一行到控制台，读出屏上会显示什么、会说什么。
using System;

namespace BroadcastModule
{
    public class BroadcastBoard
    {
        public enum PlayMode
        {
            Static,
            Dynamic,
            AudioPlay,
            Clear
        }

        private string ip;
        private int port;

        /// <summary>
        /// n：调用者给 5，此替身只记下
        /// </summary>
        public BroadcastBoard(string ip, int port, int n)
        {
            this.ip = ip;
            this.port = port;
            Console.WriteLine("屏显板[" + ip + ":" + port + "] 连接，n=" + n);
        }

        public void UpdateTime()
        {
            Console.WriteLine("屏显板[" + ip + ":" + port + "] 校时 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public void Play(int winID, PlayMode mode, string text = "", int speed = 0)
        {
            switch (mode)
            {
                case PlayMode.AudioPlay:
                    Console.WriteLine("屏显板[" + ip + ":" + port + "] 语音：" + text);
                    break;
                case PlayMode.Clear:
                    Console.WriteLine("屏显板[" + ip + ":" + port + "] 窗口" + winID + " 清屏");
                    break;
                default:
                    Console.WriteLine("屏显板[" + ip + ":" + port + "] 窗口" + winID + " " + mode + (speed != 0 ? "(" + speed + ")" : "") + "：" + text);
                    break;
            }
        }
    }
}
