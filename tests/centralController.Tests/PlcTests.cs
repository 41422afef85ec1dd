/*
 * Tests the PLC side of the controller. PlcFixture copies the PLC settings from app settings into
 * Monitor's static fields, connects once, opens both database pools, and starts PLCUpdate and
 * Terminal in the background. Each PlcTests case then writes big-endian values into the
 * plc/DB<n>.bin files and waits for those loops to react. Monitor, Terminal and PaymentScheme hold
 * static state shared by all cases, so every case starts and ends by emptying blocks 1 to 3 and
 * deleting the rows for receipts 88001 to 88003 and the test plate. Results are checked by reading
 * the blocks back through the PLC object, by Monitor notifications, and by querying the local and
 * the remote database alike.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using centralController.model;
using centralController.paymentScheme;
using MySql.Data.MySqlClient;
using PLCS7;
using Xunit;

namespace centralController.Tests
{
    /// <summary>
    /// 如 SystemInitializer.Init：读入 PLC 配置，PLCInit 建立并确认连接，PLCUpdate 与 Terminal 的流程在后台运行（只启动一次）。
    /// PLC 替身的数据块在工作目录 plc/DB&lt;n&gt;.bin，测试像终端一样改写其中的字节。
    /// </summary>
    public class PlcFixture
    {
        /// <summary>
        /// Static, so the connect-and-start sequence below runs once per test run even if xUnit
        /// builds the fixture more than once; the settings above it are reassigned on every
        /// construction.
        /// </summary>
        private static bool started;
        /// <summary>
        /// Reuses Monitor.ins when one already exists, otherwise builds a Monitor without a window
        /// handle; this is the instance PLCUpdate runs on and the one tests query for free-space
        /// counts and notifications.
        /// </summary>
        public Monitor.Monitor monitor = Monitor.Monitor.ins ?? new Monitor.Monitor(IntPtr.Zero);

        public PlcFixture()
        {
            // Setting returns null for a missing key, so a missing numeric key makes int.Parse
            // throw here and fails every test in the class.
            Monitor.Monitor.plcIPAddr = Setting("plcIpAddress");
            // plcDatablockId is kept as the raw comma-separated strings; nothing here parses or
            // checks them.
            Monitor.Monitor.plcDatablockConfig = Setting("plcDatablockId").Split(',');
            Monitor.Monitor.plcTerminalCount = int.Parse(Setting("plcTerminalCount"));
            Monitor.Monitor.plcParkingSpaceCount = int.Parse(Setting("plcParkingSpaceCount"));
            Monitor.Monitor.plcRefreshInterval = int.Parse(Setting("plcRefreshInterval"));
            Monitor.Monitor.garageID = int.Parse(Setting("garageID"));
            if (started)
            {
                return;
            }
            started = true;
            // The three block files are truncated before connecting, so the first PLCUpdate pass
            // sees no bytes left over from an earlier run.
            for (int db = 1; db <= 3; db++)
            {
                PlcTests.Clear(db);
            }
            // PLCInit is given no existing PLC object, so the connection it reports comes from a
            // linker it builds itself.
            Monitor.Monitor.PLC = null;
            Assert.True(new Monitor.SystemInitializer().PLCInit(int.Parse(Setting("retryCount"))));
            // The remote pool may already have been opened by WebTests, which uses the same null
            // check, so it is created only if absent; the local pool is always rebuilt.
            if (Monitor.Monitor.remoteDBOper == null)
            {
                Monitor.Monitor.remoteDBOper = new db.DBOperation(Setting("remoteDBConnStr"), 10);
                Assert.True(Monitor.Monitor.remoteDBOper.InitConnPooling(10));
            }
            Monitor.Monitor.localDBOper = new db.DBOperation(Setting("localDBConnStr"), 10);
            Assert.True(Monitor.Monitor.localDBOper.InitConnPooling(10));
            // PLCUpdate is a non-public instance method reached through reflection; if it is
            // renamed, GetMethod returns null and the tests below only time out in Wait.
            MethodInfo update = typeof(Monitor.Monitor).GetMethod("PLCUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
            // LongRunning asks the scheduler for a dedicated thread instead of a pool thread for
            // this background loop.
            Task.Factory.StartNew(() => update.Invoke(monitor, null), TaskCreationOptions.LongRunning);
            // Terminal.Start is called only after the PLC connection and both database pools are
            // ready.
            Terminal.Terminal.Start();
        }

        private static string Setting(string key) => ConfigurationManager.AppSettings.Get(key);
    }

    /// <summary>
    /// The cameras collection keeps these tests from running in parallel with other tests in that
    /// collection; the CameraFixture argument is requested so that fixture is set up first, and is
    /// not used afterwards.
    /// </summary>
    [Collection("cameras")]
    public class PlcTests : IClassFixture<PlcFixture>, IDisposable
    {
        /// <summary>
        /// The plate is pasted into SQL by string concatenation in the statements below.
        /// </summary>
        private const string PLATE = "京A12345";
        private PlcFixture fx;

        public PlcTests(PlcFixture fx, CameraFixture cameras)
        {
            this.fx = fx;
            // Notifications are cleared so later Contains checks see only messages produced during
            // this test.
            Monitor.Monitor.SetNotification("clear");
            // Sql runs these statements against both databases, so each test starts without the
            // receipts it inserts or expects.
            Sql("delete from parkingrecords where receiptNum between 88001 and 88003;", "delete from vehicle where numberPlate = '" + PLATE + "';");
        }

        public void Dispose()
        {
            // The block files are emptied after each test so the background loop does not keep
            // acting on this test's terminal and main-block values.
            for (int db = 1; db <= 3; db++)
            {
                Clear(db);
            }
            // Also removes the member relation and plate mapping rows that the member parking test
            // inserts.
            Sql("delete from parkingrecords where receiptNum between 88001 and 88003;", "delete from vehicle where numberPlate = '" + PLATE + "';",
                "delete from usercarrelation where userID = 7;", "delete from numberplatemapping where mappedString = 'T1';");
        }

        internal static void Clear(int db)
        {
            // The plc folder is relative to the working directory, the same location Put writes
            // to.
            Directory.CreateDirectory("plc");
            File.WriteAllBytes(Path.Combine("plc", "DB" + db + ".bin"), new byte[0]);
        }

        // 如终端所写：大端 Int
        private static void Put(int db, int offset, params short[] values)
        {
            // Each short becomes two bytes, high byte first: 32767 becomes 7F FF and 1 becomes 00
            // 01, so Put(2, 0, a, b) fills offsets 0 to 3.
            Put(db, offset, values.SelectMany(v => new byte[] { (byte)(v >> 8), (byte)v }).ToArray());
        }

        private static void Put(int db, int offset, byte[] bytes)
        {
            // OpenOrCreate with FileShare.ReadWrite lets the test write while the PLC side may
            // have the same file open; writing after a Seek past the end extends the file.
            using (FileStream fs = new FileStream(Path.Combine("plc", "DB" + db + ".bin"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                fs.Seek(offset, SeekOrigin.Begin);
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Four bytes, most significant first: 88001 becomes 00 01 57 C1.
        /// </summary>
        private static byte[] DInt(int v) => new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        /// <summary>
        /// Terminal ids are 1-based while ReadTerminals is indexed from 0; every call reads the
        /// block afresh.
        /// </summary>
        private static TerminalStru Term(int id) => Monitor.Monitor.PLC.ReadTerminals()[id - 1];

        // 号牌机连接器的状态线程在相机在线时不停地轮询，两核机器上各流程可能慢上许多秒
        private static void Wait(Func<bool> done, string what)
        {
            // Polls at most 600 times at 100 ms, roughly 60 s, then asserts once more so the
            // failure carries the given message.
            for (int i = 0; i < 600 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(done(), what);
        }

        private static void Sql(params string[] sqls)
        {
            // The same statements run as one transaction on the local database and then on the
            // remote one, and both must report success.
            Assert.True(Monitor.Monitor.localDBOper.UpdateTransaction(sqls.ToList()));
            Assert.True(Monitor.Monitor.remoteDBOper.UpdateTransaction(sqls.ToList()));
        }

        private static List<object[]> Rows(db.DBOperation oper, string sql)
        {
            List<object[]> rows = new List<object[]>();
            // Values come back as the provider's types, which is why callers compare against boxed
            // ints and strings or convert first.
            MySqlDataReader dr = oper.Query(sql);
            while (dr.Read())
            {
                object[] row = new object[dr.FieldCount];
                dr.GetValues(row);
                rows.Add(row);
            }
            dr.Close();
            return rows;
        }

        // 建立 PLC 对象的那一轮即连接，最后一轮的连接在循环后确认
        [Fact]
        public void PlcInitConnectsWithASingleTry()
        {
            // The shared PLC object is saved and restored in finally, so the fixture's background
            // loop gets the original object back afterwards.
            AbstractPLCLinker plc = Monitor.Monitor.PLC;
            try
            {
                Monitor.Monitor.PLC = null;
                // A retry count of 1 leaves PLCInit a single attempt.
                Assert.True(new Monitor.SystemInitializer().PLCInit(1));
                Assert.True(Monitor.Monitor.PLC.isConnected);
            }
            finally
            {
                Monitor.Monitor.PLC = plc;
            }
        }

        [Fact]
        public void WritesTouchOnlyTheFieldsTheirTypeOwns()
        {
            // A separate linker on blocks 91 to 93 keeps these writes away from blocks 1 to 3,
            // which the fixture's loop is reading.
            PLCLinker plc = new PLCLinker(S7.Net.CpuType.S71500, "127.0.0.1", 0, 1, 91, 92, 93, 2, 10);
            // A write before PLCConnect is expected to fail.
            Assert.False(plc.WriteToPLC(new MainBlockStru(), PLCDataType.Terminal));
            Assert.True(plc.PLCConnect());
            Clear(91);
            Clear(92);
            // Terminal 2's 36-byte record (offsets 36 to 71) is filled with 0x11, so any field a
            // write skips reads back as 0x1111.
            Put(92, 36, Enumerable.Repeat((byte)0x11, 36).ToArray());

            // After the three writes, licVerification and userType hold the Terminal write's
            // values, while parkingFee and paymentStatus, set to -1 here, still read 0x1111.
            Assert.True(plc.WriteToPLC(new TerminalStru { terminalID = 2, licVerification = 1, parkingFee = -1, paymentStatus = -1, userType = 3, btnStatus = 5 }, PLCDataType.Terminal));
            // The Button write sets btnStatus to 0 but leaves parkingFee at 0x1111 instead of 9.
            Assert.True(plc.WriteToPLC(new TerminalStru { terminalID = 2, btnStatus = 0, parkingFee = 9 }, PLCDataType.Button));
            // A main-block write with the Terminal type stores licenseReceived 2 but leaves
            // terminalID at 0 in the cleared block 91.
            Assert.True(plc.WriteToPLC(new MainBlockStru { licenseReceived = 2, terminalID = 9 }, PLCDataType.Terminal));

            TerminalStru t = plc.ReadTerminals()[1];
            Assert.Equal(new[] { 1, 0x1111, 0x1111, 3, 0 }, new int[] { t.licVerification, t.parkingFee, t.paymentStatus, t.userType, t.btnStatus });
            Assert.Equal(new short[] { 0, 2 }, new[] { plc.ReadMainBlock().terminalID, plc.ReadMainBlock().licenseReceived });
            // 布局：终端 2 的 licVerification 在 36+28，大端
            Assert.Equal(new byte[] { 0, 1 }, File.ReadAllBytes(Path.Combine("plc", "DB92.bin")).Skip(64).Take(2).ToArray());
        }

        [Fact]
        public void UpdateReadsTheBlocksAndCountsFreeAndBookedSpaces()
        {
            // Writes 13 Ints into block 3 from offset 0; the counts expected below follow from
            // these values together with the configured parking space count.
            Put(3, 0, 1, 0, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0, 2);
            // Offset 0 of block 1 is the main block's terminalID, which the Wait condition on the
            // next line watches.
            Put(1, 0, 2);
            Wait(() => Monitor.Monitor.mainBlockInfo.terminalID == 2, "主控块已读入");
            // Waiting two refresh intervals lets at least one more update pass compute the counts
            // after the main block was read.
            Thread.Sleep(Monitor.Monitor.plcRefreshInterval * 2);
            Assert.Equal(new[] { 8, 7, 1 }, new[] { fx.monitor.GetFreeSpaceCount(0), fx.monitor.GetFreeSpaceCount(1), fx.monitor.GetFreeSpaceCount(2) });
            Assert.Equal(new short[] { 1, 2 }, Terminal.Terminal.terminalInfo.Select(t => t.terminalID).ToArray());
            Assert.True(Terminal.Terminal.termUsedMap.ContainsKey(1) && Terminal.Terminal.termUsedMap.ContainsKey(2));
        }

        [Fact]
        public void MemberParkingIsRecordedInBothDatabasesAndTheTerminalCleared()
        {
            // insert ignore keeps the test working when the rows remain from an earlier run; the
            // mapping row links the code T1 to 京.
            Sql("insert ignore into usercarrelation values (7, '" + PLATE + "');", "insert ignore into numberplatemapping values ('T1', '京');");
            // 终端 1：会员 7，号牌码 T1A1 2345；车停入车位 4
            Put(2, 12, DInt(7).Concat(System.Text.Encoding.ASCII.GetBytes("T1A12345")).Concat(new byte[4]).ToArray());
            Put(2, 0, 1, 1, 1, (short)ButtonDefine.Vip);
            // Both conditions are required: the terminal's licVerification and the main block's
            // licenseReceived must each read 1.
            Wait(() => Term(1).licVerification == 1 && Monitor.Monitor.PLC.ReadMainBlock().licenseReceived == 1, "会员验证通过");

            // Block 3 offsets 36 and 44, and terminal 1's receipt at offset 8, all carry receipt
            // 88001, which the record queried below is keyed on.
            Put(3, 36, 1);
            Put(3, 44, DInt(88001));
            Put(2, 4, 0);
            Put(2, 8, DInt(88001));
            Put(1, 0, 1, 1, 0, 1);
            // A parkingFee of 32767 (7F FF) is what the test takes as the sign that the terminal
            // record was reset.
            Wait(() => Term(1).parkingFee == 32767, "终端已清除");
            Assert.Equal(new short[] { 0, 0, 0 }, new[] { Term(1).licVerification, Term(1).btnStatus, Term(1).userType });

            foreach (db.DBOperation oper in new[] { Monitor.Monitor.localDBOper, Monitor.Monitor.remoteDBOper })
            {
                object[] record = Rows(oper, "select userID,numberPlate,parkingSpaceID,parkingRecordsState from parkingrecords where receiptNum = 88001;").Single();
                // The expected plate is the full 京A12345 even though the terminal held the code
                // T1A12345, together with user 7 and space 4.
                Assert.Equal(new object[] { 7, PLATE, 4, 3 }, record);
                object[] vehicle = Rows(oper, "select vehiclepParkState,parkingSpaceID from vehicle where numberPlate = '" + PLATE + "';").Single();
                Assert.Equal(new object[] { (int)ServerInfo.ParkingStatusInUpdateVhcState.IsParking, 4 }, vehicle);
            }
        }

        [Fact]
        public void FetchWritesTheFeeAndClosesTheRecord()
        {
            // PaymentScheme.ins is static, so this scheme applies to whatever fee the background
            // Terminal flow computes next.
            PaymentScheme.ins = new PaymentScheme { schemeType = (int)PaymentSchemeType.AddTime, freeTime = 0, firstChargeTime = 1, firstCharge = 5, intervalCharge = 2, chargeInterval = 1, upperBound = 50 };
            // The record's realParkTime is 3 hours 1 minute before now, and the vehicle row starts
            // with park state 1.
            Sql("INSERT INTO parkingrecords (userID,numberPlate,parkingSpaceID,garageID,parkingRecordsState,realParkTime,receiptNum) values (1,'" + PLATE + "',4,1,3,'"
                + DateTime.Now.AddHours(-3).AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss") + "',88002);",
                "insert into vehicle (numberPlate,vehiclepParkState) values ('" + PLATE + "',1);");
            // Terminal 2's record starts at offset 36: its receipt DInt sits at +8 and parkingFee
            // at +30, preset to 32767.
            Put(2, 36 + 8, DInt(88002));
            Put(2, 36 + 30, 32767);
            Put(1, 0, 2, 0, 1);
            Wait(() => Term(2).parkingFee == 11, "3 小时的费用已写入终端");
            Assert.Equal((short)UserType.NotVip + 1, Term(2).userType);

            // Setting +32 to 1, clearing the receipt and writing 1 at main-block offset 6 make up
            // the second half of the fetch, which should end in the notification awaited below.
            Put(2, 36 + 32, 1);
            Put(2, 36 + 8, DInt(0));
            Put(1, 6, 1);
            Wait(() => fx.monitor.GetNotification().Contains(PLATE + " 取车流程结束"), "取车流程结束");
            foreach (db.DBOperation oper in new[] { Monitor.Monitor.localDBOper, Monitor.Monitor.remoteDBOper })
            {
                object[] record = Rows(oper, "select parkingRecordsState,parkingPrice,paymentStatus,realGetTime is not null from parkingrecords where receiptNum = 88002;").Single();
                // Each column is converted to int because the provider returns different types,
                // including a 0/1 for the realGetTime test, for state, price and paymentStatus.
                Assert.Equal(new object[] { 6, 11, 1, 1 }, record.Select(v => (object)Convert.ToInt32(v)).ToArray());
                Assert.Equal(0, Rows(oper, "select vehiclepParkState from vehicle where numberPlate = '" + PLATE + "';").Single()[0]);
            }
        }

        [Fact]
        public void FetchWithAnUnknownReceiptEndsInTheFailureMessage()
        {
            PaymentScheme.ins = new PaymentScheme();
            // Receipt 88003 is deleted in the constructor, so the lookup for it finds no record.
            Put(2, 8, DInt(88003));
            Put(2, 30, 32767);
            Put(1, 0, 1, 0, 1);
            // The wait requires both the lookup-failure notification and a fee of 0 on terminal 1.
            Wait(() => fx.monitor.GetNotification().Contains("取车流程, 根据凭证号查询停车记录失败") && Term(1).parkingFee == 0, "查询失败，费用 0");
            Put(2, 8, DInt(0));
            Put(1, 6, 1);
            // The flow's end is detected through Terminal's termUsedMap entry for terminal 1
            // turning false.
            Wait(() => !Terminal.Terminal.termUsedMap[1], "取车流程结束");
        }

        [Theory]
        [InlineData(PaymentSchemeType.AddTime, 0.5, 0)]
        [InlineData(PaymentSchemeType.AddTime, 40, 50)]
        [InlineData(PaymentSchemeType.OverNight, 50, 10 + 2 * 20)]
        // 2 天整：每天 08:00-20:00 按 3 计，其余 24 小时按 2 计
        [InlineData(PaymentSchemeType.TimeRange, 48, 24 * 3 + 24 * 2)]
        public void FeeFollowsTheSchemeType(PaymentSchemeType type, double hours, int fee)
        {
            // One scheme carries the fields every scheme type reads; only schemeType varies
            // between the cases.
            PaymentScheme scheme = new PaymentScheme { schemeType = (int)type, freeTime = 0, firstChargeTime = 1, firstCharge = 5, intervalCharge = 2, chargeInterval = 1,
                upperBound = 50, eachCharge = 10, overnightCharge = 20, startChargeTime = "08:00", endChargeTime = "20:00", chargeStandard = 3 };
            // FeeCalc is a private static method of Terminal, invoked with the scheme, a start
            // time the given hours ago, and TimeSpan.Zero.
            MethodInfo feeCalc = typeof(Terminal.Terminal).GetMethod("FeeCalc", BindingFlags.NonPublic | BindingFlags.Static);
            // Assert.Equal compares the int with the boxed return value through Equals, so FeeCalc
            // has to return an int for the case to pass.
            Assert.Equal(fee, feeCalc.Invoke(null, new object[] { scheme, DateTime.Now.AddHours(-hours), TimeSpan.Zero }));
        }
    }
}
