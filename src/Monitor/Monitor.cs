/*
 * Holds the process-wide state of a parking-garage monitor in static members: the PLC link, the
 * local and remote database handles, the settings read from configuration, the device linkers, the
 * web server and the advert manager. Start runs SystemInitializer.Init and PLCUpdate as separate
 * background tasks, and Init fills in most of these statics. Status text flows through a bounded,
 * lock-guarded queue: the initializer posts lines with SetNotification, and GetNotification
 * returns them newest first. The query helpers read the local database while holding a lock on its
 * handle, and free-space counts come from the in-memory parking space list.
 */
using Newtonsoft.Json;
using parkMonitor.tools;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Management;
using System.Windows.Forms;
using db;
using System.Net.Sockets;
using PLCS7;
using parkMonitor.model;
using allInOneMachine;
using Monitor;
using NumMachine;
using System.Net;
using parkMonitor.language;
using WebServer;
using centralController.advert;

namespace Monitor
{
    public partial class Monitor : IMonitor
    {

        public static bool globalStatus = false;

        /// <summary>
        /// Stage marker written by SystemInitializer.Init: 1 once the settings are read, 2 once the
        /// PLC connects, 3 once both database pools are ready, 4 once the web server is up, and 5
        /// when every step has finished. A failed stage leaves the last value it reached.
        /// </summary>
        public static int initializeState = 0;

        ////PLC操作对象
        public static PLCS7.AbstractPLCLinker PLC = null;



        #region 远程数据库属性
        ////远程访问数据库的对象
        public static DBOperation remoteDBOper;

        #endregion 远程数据库属性

        #region 本地数据库属性
        ////本地访问数据库的对象
        public static DBOperation localDBOper;


        #endregion 本地数据库属性

        #region PLC属性
        //PLC属性---配置文件获取
        public static string plcIPAddr { get; set; }
        public static int plcRack { get; set; }
        public static int plcSlot { get; set; }
        /// <summary>
        /// Filled by splitting the plcDatablockId setting on commas. PLCInit parses entries 0, 1
        /// and 2 as integers, so the setting needs at least three.
        /// </summary>
        public static string[] plcDatablockConfig { get; set; }
        public static int plcTerminalCount { get; set; }
        public static int plcParkingSpaceCount { get; set; }
        public static int plcRefreshInterval { get; set; }
        
        public static MainBlockStru mainBlockInfo { get; set; }
        /// <summary>
        /// GetFreeSpaceCount reads this list. The constructor replaces it with an empty list, so
        /// every count is 0 until the list is filled.
        /// </summary>
        public static List<ParkingSpaceStru> parkingSpaceInfo { get; set; }

        #endregion PLC属性

        //屏显属性
        public static string allInOneMachineIP { get; set; }
        public static int allInOneMachinePort { get; set; }
        internal static SystemInitializer sysInitializer;
        public static allInOneMachine.BroadcastLinker allInOneMachine;

        #region 号牌机属性
        public static NumMachineLinker numMachineLinker;
        #endregion

        #region 父handle---显示所有相机信息
        public static IntPtr flpHandle;
        #endregion

        #region 车库基本信息
        public static int webPort { get; set; }
        public static WebServer.IWebServer webServer;
        public static int garageID;
        public static string advertPath { get; set; }
        public static centralController.advert.AdvertManager advertMgr;
        #endregion

        #region 单实例
        public static Monitor ins { get; set; }
        /// <summary>
        /// Each construction overwrites the static handle and resets parkingSpaceInfo and
        /// mainBlockInfo, which all instances share.
        /// </summary>
        public Monitor(IntPtr flpHandle)
        {
            Monitor.flpHandle = flpHandle;

            parkingSpaceInfo = new List<ParkingSpaceStru>();
            mainBlockInfo = new MainBlockStru();
        }


        #endregion

        
        private bool isClosing;
        /// <summary>
        /// Shared status log, capped at MAXLINES entries. Every access locks the queue itself
        /// because the initializer task writes to it while UI callers read it.
        /// </summary>
        private static Queue<string> notificationQueue = new Queue<string>();
        private const int MAXLINES = 50;
        /// <summary>
        /// Copies the queue while holding the lock, then reverses the copy so the newest entry
        /// comes first. Each entry already ends in a line break, so plain concatenation keeps the
        /// entries apart.
        /// </summary>
        public string GetNotification()
        {
            StringBuilder sb = new StringBuilder();
            lock (notificationQueue)
            {
                string[] arr = notificationQueue.ToArray();
                Array.Reverse(arr);
                for (int i = 0; i < arr.Length; i++)
                {
                    sb.Append(arr[i]);
                }
            }
            return sb.ToString();
        }
        public static void SetNotification(string notification)
        {
            // The literal "clear" is a command, not a message: it empties the queue and is not
            // stored itself.
            if (notification == "clear")
            {
                lock (notificationQueue)
                {
                    notificationQueue.Clear();
                }
                return;
            }

            // Each entry is the current local time on one line and the text on the next, both
            // followed by a line break.
            string note = DateTime.Now + "\r\n" + notification + "\r\n";
            lock (notificationQueue)
            {
                // Drops the oldest entry before adding. With 50 entries held, a new one evicts the
                // first, so the count stays at 50.
                if (notificationQueue.Count >= MAXLINES)
                {
                    notificationQueue.Dequeue();
                }
                notificationQueue.Enqueue(note);
            }
        }

        private static string getCPUName()
        {
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Processor");
                foreach (System.Management.ManagementBaseObject mo in mc.GetInstances())
                {
                    // Returns the Name of the first Win32_Processor instance. It falls through to
                    // an empty string when WMI throws or yields no instances.
                    return mo["Name"].ToString();
                }
            }
            catch
            {
            }

            return "";

        }
        private static string getOsVersion()
        {
            string answer = "Windows 10";
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_OperatingSystem");
                foreach (System.Management.ManagementBaseObject mo in mc.GetInstances())
                {
                    // Keeps the text before the first '|' of the WMI Name, with the Replace target
                    // removed and spaces trimmed. If WMI throws or yields nothing, the preset
                    // default is returned.
                    answer = mo["Name"].ToString().Split('|')[0].Replace("Microsoft", "").Trim();
                    break;
                }
            }
            catch
            {
            }
            return answer;
        }
        private static string getGPUName()
        {
            string answer = "";
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_VideoController");
                foreach (System.Management.ManagementBaseObject mo in mc.GetInstances())
                {
                    // Reports only the first video controller's VideoProcessor. The result is
                    // empty on failure or when there is no controller.
                    answer = mo["VideoProcessor"].ToString();
                    break;
                }
            }
            catch
            {
            }
            return answer;
        }


        private static string getMemSize()
        {
            //Get Installed Physical Memory Size
            //用windows Management类Select语句
            System.Management.ManagementObjectSearcher _ManagementObjectSearcher = new ManagementObjectSearcher();
            _ManagementObjectSearcher.Query = new System.Management.SelectQuery("Win32_PhysicalMemory", "", new string[] { "Capacity" });
            System.Management.ManagementObjectCollection.ManagementObjectEnumerator _Enumerator = _ManagementObjectSearcher.Get().GetEnumerator();
            //内存大小未初始化.
            long totalMemorySize = 0;
            while (_Enumerator.MoveNext())
            {
                //对象集中其他对象的引用.
                System.Management.ManagementBaseObject _ManagementObject = _Enumerator.Current;
                //通过Capacity属性取得引用的大小.属性名是通过WMI Code Generator工具获的.
                if (_ManagementObject.Properties["Capacity"].Value != null)
                {
                    try
                    {
                        // Capacity is in bytes and is summed across all memory modules. A module
                        // whose Capacity is null is skipped.
                        totalMemorySize += long.Parse(_ManagementObject.Properties["Capacity"].Value.ToString());
                    }
                    catch
                    {
                        // A Capacity that does not parse as a long abandons the sum and reports
                        // "-GB" instead of a partial total.
                        return "-GB";
                    }
                }
            }
            // Two modules of 8589934592 bytes sum to 17179869184; dividing by 1073741824 gives 16,
            // which prints as "16.0GB".
            int GB_Size = 1024 * 1024 * 1024;
            //属性默认返回的单位是B.
            return ((double)totalMemorySize / GB_Size).ToString("0.0") + "GB";
        }


        public static string GetSysInfo()
        {
            // Builds a block of localized labels and values separated by blank lines. Because
            // answer is reassigned after each line, an exception returns the lines built before
            // it.
            string answer = "";

            Language language = Language.ins;
            try
            {
                string separator = "\r\n";
                answer = answer +  separator + language.autoPackSys + " "+ language.centralPort+ separator + separator;
                answer = answer + language.version + "：" + SysConst.version() + separator + separator;
                answer = answer + language.hostName + "：" + Dns.GetHostName() + separator + separator;
                answer = answer + language.os + "：" + getOsVersion() + separator + separator;
                answer = answer + language.cpu + "：" + getCPUName() + separator + separator;
                answer = answer + language.mem + "：" + getMemSize() + separator + separator;
                answer = answer + language.gpu + "：" + getGPUName() + separator + separator;
            }
            catch (Exception)
            {

            }

            return answer;
        }

        private static string EscapeSqlValue(string value)
        {
            // Passes null through unchanged. Any other value is escaped by
            // MySqlHelper.EscapeString before it is spliced into query text.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Returns the nine selected columns from the local database as object arrays. The result
        /// is an empty list when there is no local connection or the query yields nothing.
        /// </summary>
        public static List <object[]> GetParkingRecords(string license = "",string startTime = "",string endTime = "")
        {
            DateTime now = System.DateTime.Now;
            DateTime before1 = now - new System.TimeSpan(1, 0, 0, 0);
            DateTime before2 = now - new System.TimeSpan(2, 0, 0, 0);
            List<object[]> answer = new List<object[]>();

            license = EscapeSqlValue(license);
            startTime = EscapeSqlValue(startTime);
            endTime = EscapeSqlValue(endTime);

            string sql = "";

            // Without both bounds, the query falls back to a three-day window: realParkTime must
            // start with today's, yesterday's or the day before's 'yyyy-MM-dd' prefix, matched
            // with LIKE. An empty license becomes numberPlate like '%', which matches any non-null
            // plate; otherwise the plate must match exactly.
            if (startTime == "" || endTime == "")
            {
                sql = "select parkingRecordsID,userID,numberPlate,parkingSpaceID,realParkTime,realGetTime,receiptNum,parkingPrice,paymentStatus " +
                   "from parkingrecords where numberPlate " + (license == "" ? "like '%" : "= '" + license) + "'  and " +
                    "(realParkTime like '" + now.ToString("yyyy-MM-dd") + "%' " +
                    "or realParkTime like '" + before1.ToString("yyyy-MM-dd") + "%' " +
                    "or realParkTime like '" + before2.ToString("yyyy-MM-dd") + "%');";
            }
            else
            {
                // With both bounds given, realParkTime is compared against them as strings,
                // inclusive at both ends.
                sql = "select parkingRecordsID,userID,numberPlate,parkingSpaceID,realParkTime,realGetTime,receiptNum,parkingPrice,paymentStatus " +
                 "from parkingrecords where numberPlate " + (license == "" ? "like '%" : "= '" + license) + "'  and " +
                  "realParkTime >= '" + startTime + "' " +
                  "and realParkTime <= '" + endTime + "';";
            }

            if (localDBOper != null)
            {
                // Locking the shared handle stops this query and its open reader from overlapping
                // other work issued through localDBOper.
                lock (localDBOper)
                {
                    MySqlDataReader dr = localDBOper.Query(sql);
                    try
                    {
                        while (dr != null && dr.Read())
                        {
                            if (dr.HasRows)
                            {
                                object[] row = new object[dr.FieldCount];
                                dr.GetValues(row);
                                answer.Add(row);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Read errors are only printed. Rows read before the error are still
                        // returned.
                        Console.WriteLine(e.Message);
                    }
                    finally
                    {
                        // The reader is closed in finally while the lock is still held, whether or
                        // not reading failed.
                        try
                        {
                            if (dr != null)
                            {
                                dr.Close();
                                dr.Dispose();
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                }
            }
            // The SQL has no ORDER BY, so this returns the reverse of whatever order the server
            // produced.
            answer.Reverse();
            return answer;
        }


       public static List<object[]> GetOrderRecords()
        {
            return null;
        }


        /// <summary>
        /// Counts a space as free when its status is neither 1 nor 3, and counts the free spaces
        /// with status 2 as booked. Statuses [0,1,2,3,0] give 3 free and 1 booked: state 1 returns
        /// 2, state 2 returns 1, and state 0 or any other value returns 3.
        /// </summary>
        public int GetFreeSpaceCount(int state)
        {
            int allCount = 0;
            int bookingCount = 0;
            if (parkingSpaceInfo != null)
            {
                foreach (ParkingSpaceStru stru in parkingSpaceInfo)
                {
                    if (stru.spaceStatus != 1 && stru.spaceStatus != 3)
                    {
                        allCount++;
                        if (stru.spaceStatus == 2)
                        {
                            bookingCount++;
                        }
                    }
                }
            }
            switch (state)
            {
                case 0:
                    return allCount;
                case 1:
                    return allCount - bookingCount;
                case 2:
                    return bookingCount;
                default:
                    return allCount;
            }
        }
        //获取可预约车位数量
        public int GetBookableSpaceCount()
        {
            int sum = 0;
            // garageID is an int read from configuration, so it is concatenated without quotes.
            string sql = "select currentBookableSpace from garageproperties where garageID = " + garageID + ";";

            if (localDBOper != null)
            {
                // Locked like GetParkingRecords, so the two queries do not share a connection.
                lock (localDBOper)
                {
                    MySqlDataReader dr = localDBOper.Query(sql);
                    if (dr != null)
                    {
                        try
                        {
                            // Reads only the first row. sum stays 0 when there is no row, the
                            // column read throws, or there is no local connection.
                            if (dr.Read() && dr.HasRows)
                            {
                                sum = dr.GetInt32("currentBookableSpace");
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            dr.Close();
                            dr.Dispose();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return sum;

        }


        public void Start()
        {
            // Nothing starts without a camera parent handle. The initializer is created once and
            // reused on later Start calls.
            if (flpHandle != IntPtr.Zero)
            {
                if (sysInitializer == null)
                    sysInitializer = new SystemInitializer();

                // Init and PLCUpdate run as unordered tasks, so PLCUpdate can begin before Init
                // has set PLC, the databases or the settings.
                Task.Factory.StartNew(() => { sysInitializer.Init(flpHandle);});

                //更新plc信息
                Task.Factory.StartNew(() => { PLCUpdate(); });
            }
        }

        public void Stop()
        {
            isClosing = true;
            // sysInitializer exists only once Start has run with a camera parent handle.
            if (sysInitializer != null)
                sysInitializer.Stop();
        }

    }
}
