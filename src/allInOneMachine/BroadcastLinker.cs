/*
 * Drives a four-window display board with audio over the network. Start reads the board address
 * and port from app settings, connects, sets the board clock, shows each window's base text, plays
 * a greeting and then starts Run. Callers queue timed messages per window through DispForAWhile on
 * ins. Run polls every 500 ms and, per window, either shows the next queued message or retires the
 * current one once its delay has passed. The slot and queue arrays are shared between callers and
 * the polling loop, which both take msgLock.
 */
using BroadcastModule;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;

namespace allInOneMachine
{
    public class BroadcastLinker
    {
        /// <summary>
        /// 可用的对象
        /// </summary>
        public static BroadcastLinker ins = new BroadcastLinker();

        /// <summary>
        /// 启动驱动板
        /// </summary>
        public static void Start() //加载基础显示
        {
            // Setup runs off the caller's thread; if any step throws, ins becomes null so
            // DispForAWhile and OriginState do nothing afterwards, and Run is not started.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    ip = ConfigurationManager.AppSettings["allInOneMachineIP"];
                    // A missing or non-numeric port makes int.Parse throw, which lands in the
                    // catch below and disables the linker.
                    port = int.Parse(ConfigurationManager.AppSettings["allInOneMachinePort"]);
                    board = new BroadcastBoard(ip, port, 5);
                    board.UpdateTime();
                    
                    //基础显示
                    OriginState();
                    board.Play(0, BroadcastBoard.PlayMode.AudioPlay, "欢迎光临");

                    // The queues are created only here, after the board calls; if setup fails
                    // before this point they stay null.
                    for (int i = 0; i < 4; i++)
                    {
                        displayedMsg[i] = null;
                        msgQueue[i] = new Queue<DisplayedMsg>();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    ins = null;
                }

                // The polling loop is started only after setup has fully succeeded.
                if (ins != null)
                {
                    Run();
                }
            });
        }

        /// <summary>
        /// 更新显示
        /// </summary>
        static void Run()
        {
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    lock (msgLock)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            try
                            {
                                if (displayedMsg[i] != null)
                                {
                                    // Whole seconds, truncated: a message shown 5.9 s ago gives 5,
                                    // which is not above minimumInterval 5, so a replacement waits
                                    // until 6 s.
                                    int interval = (int)(DateTime.Now - displayedMsg[i].enteringTime).TotalSeconds;
                                    // A waiting message replaces the current one once more than
                                    // minimumInterval seconds have passed, even if the current
                                    // delay is longer: with delay 30 and a new message queued, the
                                    // switch happens at about 6 s.
                                    if ((msgQueue[i].Count != 0)&&(interval>minimumInterval))
                                    {
                                        displayedMsg[i] = msgQueue[i].Dequeue();
                                        // Timing restarts here so both the minimum interval and
                                        // the delay count from when the message appears, not from
                                        // when it was queued.
                                        displayedMsg[i].enteringTime = DateTime.Now;
                                        board.Play(displayedMsg[i].winID, BroadcastBoard.PlayMode.Dynamic, displayedMsg[i].str, 3);
                                        // An empty audio string means the message is shown
                                        // silently; sound always goes out on channel 0.
                                        if(displayedMsg[i].audio!="")
                                        {
                                            board.Play(0, BroadcastBoard.PlayMode.AudioPlay, displayedMsg[i].audio);
                                        }
                                    }
                                    else
                                    {
                                        // Only reached when nothing may replace the current
                                        // message yet; at or after its delay it is cleared (mode
                                        // 1) or its window goes back to the base display (mode
                                        // 2), and any other mode just frees the slot.
                                        if (displayedMsg[i].delay - interval <= 0)
                                        {
                                            // Example: delay 10 and an empty queue; at interval 10
                                            // the window is cleared or restored and the slot is
                                            // freed.
                                            if (displayedMsg[i].switchMode == 1)
                                            {
                                                board.Play(displayedMsg[i].winID, BroadcastBoard.PlayMode.Clear);
                                            }
                                            else if (displayedMsg[i].switchMode == 2)
                                            {
                                                OriginState(displayedMsg[i].winID);
                                            }
                                            // Freeing the slot lets the next poll show a waiting
                                            // message at once, without the minimum interval.
                                            displayedMsg[i] = null;
                                        }
                                    }
                                }
                                else if (msgQueue[i].Count != 0)
                                {
                                    // A free window shows its next message immediately.
                                    displayedMsg[i] = msgQueue[i].Dequeue();
                                    displayedMsg[i].enteringTime = DateTime.Now;
                                    board.Play(displayedMsg[i].winID, BroadcastBoard.PlayMode.Dynamic, displayedMsg[i].str, 3);
                                    if (displayedMsg[i].audio != "")
                                    {
                                        board.Play(0, BroadcastBoard.PlayMode.AudioPlay, displayedMsg[i].audio);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Failures are caught per window, so one window's error does not
                                // stop the other windows or the loop.
                                Console.WriteLine("更新异常，" + e.Message);
                            }
                        }
                    }
                    // The sleep sits outside the lock so DispForAWhile can enqueue between polls;
                    // all timing therefore has about half-second resolution.
                    System.Threading.Thread.Sleep(500);
                }
            });
        }

        /// <summary>
        /// Seconds, compared with a strict greater-than in Run.
        /// </summary>
        private static int minimumInterval = 5;

        /// <summary>
        /// 动态显示一段时间
        /// </summary>
        /// <param name="str">显示的字符串</param>
        /// <param name="delay">持续时间</param>
        /// <param name="switchMode">切换方式，1，消失；2，静态</param>
        /// <param name="winID">窗口，可以为0，1，2，3</param>
        public void DispForAWhile(int winID, string str, int delay, int switchMode, string audio)
        {
            // After a failed Start the message is dropped silently.
            if (ins == null)
            {
                return;
            }

            lock (msgLock)
            {
                DisplayedMsg dm = new DisplayedMsg(winID, str, delay, switchMode, audio);
                try
                {
                    // The queue is still null if Start has not yet reached queue creation, so
                    // early messages are dropped; a winID outside 0–3 throws and is logged by the
                    // catch.
                    if (msgQueue[winID] != null)
                    {
                        msgQueue[winID].Enqueue(dm);
                    }
                }
                catch
                {
                    Console.WriteLine("入队异常");
                }
            }
        }
        /// <summary>
        /// One queued or shown message; delay is in seconds and is measured against enteringTime in
        /// Run.
        /// </summary>
        private class DisplayedMsg
        {
            public string str, audio;
            public int winID, delay, switchMode;
            public DateTime enteringTime;

            public DisplayedMsg(int winID, string str, int delay, int switchMode, string audio)
            {
                this.winID = winID;
                this.str = str;
                this.delay = delay;
                this.switchMode = switchMode;
                this.audio = audio;
                enteringTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Indexed by window ID 0–3; null means the window has no timed message and Run may show a
        /// queued one at once.
        /// </summary>
        private static DisplayedMsg[] displayedMsg = new DisplayedMsg[4];
        private static Queue<DisplayedMsg>[] msgQueue = new Queue<DisplayedMsg>[4];
        private static object msgLock = new object();

        private static BroadcastBoard board;
        /// <summary>
        /// 四个窗口的基础显示
        /// </summary>
        private static string[] baseDisplay = { "欢迎光临", "蓝鲸泊车", "date", "time" };
        private static string ip;
        private static int port;

        /// <summary>
        /// 回复到初始状态：窗口 winID 回到基础显示，不给窗口时四个窗口都回到基础显示
        /// </summary>
        static void OriginState(int winID = -1)
        {
            if (ins != null)
            {
                for (int i = 0; i < baseDisplay.Length; i++)
                {
                    // The default -1 restores all four windows; any other value outside 0–3
                    // matches no window and does nothing.
                    if (winID == -1 || winID == i)
                    {
                        board.Play(i, BroadcastBoard.PlayMode.Static, baseDisplay[i]);
                    }
                }
            }
        }
    }
}
