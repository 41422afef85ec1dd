/*
 * Talks to the PLC over one S7.Net Plc connection. Each read fetches a whole data block from byte
 * 0 in one request, then slices it into fixed-size records and decodes big-endian Ints and DInts.
 * Each write sends one two-byte Int at an offset computed from the terminal ID. Read and
 * WriteShort both lock the Plc object, so reads and writes from the polling thread and process
 * threads do not overlap on it.
 */
using System;
using System.Collections.Generic;
using S7.Net;

namespace PLCS7
{
    /// <summary>
    /// 经 S7.Net 读写 PLC 的三个数据块，布局见 PLCStru.cs
    /// </summary>
    public class PLCLinker : AbstractPLCLinker
    {
        /// <summary>
        /// Record lengths in bytes are the last decoded offset plus its width: 12+2=14, 34+2=36,
        /// 8+4=12.
        /// </summary>
        private const int MAINBLOCK_SIZE = 14;
        private const int TERMINAL_SIZE = 36;
        private const int PARKINGSPACE_SIZE = 12;

        private Plc plc;
        private int mainBlockDb, terminalDb, parkingSpaceDb;
        /// <summary>
        /// These counts fix how many bytes each read requests and how many records it returns.
        /// </summary>
        private int terminalCount, parkingSpaceCount;

        /// <summary>
        /// 只建立对象，不连接
        /// </summary>
        public PLCLinker(CpuType cpu, string ip, short rack, short slot, int mainBlockDb, int terminalDb, int parkingSpaceDb,
            int terminalCount, int parkingSpaceCount)
        {
            plc = new Plc(cpu, ip, rack, slot);
            this.mainBlockDb = mainBlockDb;
            this.terminalDb = terminalDb;
            this.parkingSpaceDb = parkingSpaceDb;
            this.terminalCount = terminalCount;
            this.parkingSpaceCount = parkingSpaceCount;
        }

        public override bool isConnected
        {
            get { return plc.IsConnected; }
        }

        public override bool PLCConnect()
        {
            try
            {
                plc.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine("PLC连接失败，" + ex.Message);
            }
            // An Open failure is only logged. The result comes from IsConnected, so a connection
            // that is already open still reports true.
            return plc.IsConnected;
        }

        /// <summary>
        /// 终端按 terminalID 定位；Terminal 类型跳过值为 -1 的字段
        /// </summary>
        public override bool WriteToPLC(object data, PLCDataType type)
        {
            try
            {
                if (data is MainBlockStru)
                {
                    // For a main block only licenseReceived is written, at offset 12, whatever
                    // type says.
                    WriteShort(mainBlockDb, 12, ((MainBlockStru)data).licenseReceived);
                }
                else
                {
                    // Any other object is cast to TerminalStru; a wrong type throws here, and the
                    // catch turns that into false.
                    TerminalStru ts = (TerminalStru)data;
                    // Example: terminal 3 starts at (3-1)*36 = 72, so its button goes to byte 78
                    // and licVerification to byte 100.
                    int start = (ts.terminalID - 1) * TERMINAL_SIZE;
                    if (type == PLCDataType.Button)
                    {
                        WriteShort(terminalDb, start + 6, ts.btnStatus);
                    }
                    else
                    {
                        // These four Ints are consecutive from offset 28, so index i lands at
                        // 28+2i: 28, 30, 32, 34.
                        short[] values = { ts.licVerification, ts.parkingFee, ts.paymentStatus, ts.userType };
                        for (int i = 0; i < values.Length; i++)
                        {
                            // -1 marks a field to leave alone. Each written field is its own
                            // request, so a failure partway leaves the earlier fields written.
                            if (values[i] != -1)
                            {
                                WriteShort(terminalDb, start + 28 + 2 * i, values[i]);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("写入PLC失败，" + ex.Message);
                return false;
            }
        }

        public override MainBlockStru ReadMainBlock()
        {
            // One request fetches all 14 bytes, so the seven values come from the same read.
            byte[] b = Read(mainBlockDb, MAINBLOCK_SIZE);
            MainBlockStru stru = new MainBlockStru();
            stru.terminalID = GetShort(b, 0);
            stru.parkingRunning = GetShort(b, 2);
            stru.fetchingRunning = GetShort(b, 4);
            stru.processCompleted = GetShort(b, 6);
            stru.processStopped = GetShort(b, 8);
            stru.numMachineLaunch = GetShort(b, 10);
            stru.licenseReceived = GetShort(b, 12);
            return stru;
        }

        public override List<TerminalStru> ReadTerminals()
        {
            // Record i is decoded from offset i*36 and numbered i+1, since the block stores no
            // IDs.
            byte[] b = Read(terminalDb, terminalCount * TERMINAL_SIZE);
            List<TerminalStru> list = new List<TerminalStru>();
            for (int i = 0; i < terminalCount; i++)
            {
                int o = i * TERMINAL_SIZE;
                TerminalStru ts = new TerminalStru();
                ts.terminalID = (short)(i + 1);
                ts.terminalStatus = GetShort(b, o);
                ts.groundStatus = GetShort(b, o + 2);
                ts.numMachineLaunch = GetShort(b, o + 4);
                ts.btnStatus = GetShort(b, o + 6);
                ts.receiptNum = GetInt(b, o + 8);
                ts.licenseCodeA = GetInt(b, o + 12);
                //号牌字符按文字顺序存放，Terminal 以 BitConverter.GetBytes 取回
                ts.licenseCodeB = BitConverter.ToInt32(b, o + 16);
                ts.licenseCodeC = BitConverter.ToInt32(b, o + 20);
                ts.licenseCodeD = BitConverter.ToInt32(b, o + 24);
                ts.licVerification = GetShort(b, o + 28);
                ts.parkingFee = GetShort(b, o + 30);
                ts.paymentStatus = GetShort(b, o + 32);
                ts.userType = GetShort(b, o + 34);
                list.Add(ts);
            }
            return list;
        }

        public override List<ParkingSpaceStru> ReadParkingSpaces()
        {
            byte[] b = Read(parkingSpaceDb, parkingSpaceCount * PARKINGSPACE_SIZE);
            List<ParkingSpaceStru> list = new List<ParkingSpaceStru>();
            for (int i = 0; i < parkingSpaceCount; i++)
            {
                int o = i * PARKINGSPACE_SIZE;
                ParkingSpaceStru ps = new ParkingSpaceStru();
                ps.parkingSpace = i + 1;
                ps.spaceStatus = GetShort(b, o);
                ps.floorNo = GetShort(b, o + 2);
                ps.coordX = GetShort(b, o + 4);
                ps.coordY = GetShort(b, o + 6);
                ps.receiptNum = GetInt(b, o + 8);
                list.Add(ps);
            }
            return list;
        }

        //读写各在一处加锁，刷新线程与各流程共用一个连接
        private byte[] Read(int db, int count)
        {
            lock (plc)
            {
                return plc.ReadBytes(DataType.DataBlock, db, 0, count);
            }
        }

        private void WriteShort(int db, int start, short value)
        {
            lock (plc)
            {
                // High byte first: 300 (0x012C) is sent as 01 2C, and -1 as FF FF.
                plc.WriteBytes(DataType.DataBlock, db, start, new byte[] { (byte)(value >> 8), (byte)value });
            }
        }

        private static short GetShort(byte[] b, int o)
        {
            // Example: 01 2C gives 300; FF FF gives 65535, which the short cast turns into -1.
            return (short)(b[o] << 8 | b[o + 1]);
        }

        private static int GetInt(byte[] b, int o)
        {
            // Most significant byte first; a first byte of 0x80 or more gives a negative int.
            return b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3];
        }
    }
}
