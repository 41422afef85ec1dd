/*
 * Runs Monitor's PLC polling loop on its own thread. Each cycle reads all three PLC blocks and
 * publishes them to shared static fields, which forms and process threads then read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PLCS7;

namespace Monitor
{
    public partial class Monitor
    {
        /// <summary>
        /// 与 Init 同时开始，先等 Init 建好 PLC 对象（此时配置已读入）；之后每 plcRefreshInterval 毫秒读取
        /// 主控块、车位块与终端块，并为每个终端在 termUsedMap 中登记，直至监控关闭。未连接时不读。
        /// </summary>
        private void PLCUpdate()
        {
            // Waiting here keeps the later PLC.isConnected from running on null. If closing starts
            // first, the main loop is skipped entirely.
            while (PLC == null && !isClosing)
            {
                Thread.Sleep(100);
            }
            while (!isClosing)
            {
                if (PLC.isConnected)
                {
                    try
                    {
                        // All three reads finish before any field is assigned, so a failed read
                        // leaves the whole previous snapshot in place.
                        MainBlockStru mainBlock = PLC.ReadMainBlock();
                        List<ParkingSpaceStru> spaces = PLC.ReadParkingSpaces();
                        List<TerminalStru> terminals = PLC.ReadTerminals();
                        foreach (TerminalStru ts in terminals)
                        {
                            // Only unseen IDs are added, as false, so polling never resets an
                            // entry that other code has set.
                            if (!Terminal.Terminal.termUsedMap.ContainsKey(ts.terminalID))
                            {
                                Terminal.Terminal.termUsedMap.Add(ts.terminalID, false);
                            }
                        }
                        Terminal.Terminal.terminalInfo = terminals;
                        parkingSpaceInfo = spaces;
                        // 各流程据主控块开始，故主控块最后给出，所见终端与车位数据不旧于它
                        mainBlockInfo = mainBlock;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("读取PLC数据失败，" + ex.Message);
                    }
                }
                // A disconnected PLC is just rechecked after each interval; this loop never
                // reconnects it.
                Thread.Sleep(plcRefreshInterval);
            }
        }
    }
}
