/*
 * Runs the park and fetch workflows for garage terminals by polling state that a PLC exposes
 * through Terminal.terminalInfo and Monitor.Monitor.mainBlockInfo. Start launches background loops
 * that repeat every plcRefreshInterval until Stop sets isClosing. Parking has two stages that hand
 * over through idLicMap: ParkNumSubProcess reads and verifies a plate and stores it per terminal,
 * then ParkCompleteSubProcess turns it into a parking record and vehicle state in both the local
 * and the remote MySQL database. Fetching looks up the record, computes a fee from PaymentScheme
 * and writes it to the PLC. Once the process completes, it closes the record, and termUsedMap
 * stops two fetches from running at once on one terminal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;

using MySql.Data.MySqlClient;
using PLCS7;
using Monitor;
using db;
using parkMonitor.LOG;
using LOG = parkMonitor.LOG;

using centralController.model;
using centralController.paymentScheme;

namespace Terminal
{
    /// <summary>
    /// The working members are static and share the static fields below with the polling tasks
    /// started by Start, so they act on one global set of terminals rather than on an instance.
    /// </summary>
    public class Terminal
    {
        /// <summary>
        /// Holds the latest terminal blocks read from the PLC; the code here only reads it.
        /// ParkCompleteSubProcess and the fetch wait loop index it as terminalID - 1, so they
        /// assume the terminal with ID N sits at position N - 1.
        /// </summary>
        public static List<TerminalStru> terminalInfo = new List<TerminalStru>();
        /// <summary>
        /// Maps terminal ID to the plate read for that terminal. ParkNumSubProcess adds an entry
        /// and skips terminals that already have one, so a terminal holds at most one pending
        /// plate. An entry is removed when VIP verification fails, when no parking space matches
        /// the receipt, or when parking completes.
        /// </summary>
        public static Dictionary<int, string> idLicMap = new Dictionary<int, string>();
        /// <summary>
        /// Maps terminal ID to whether a fetch task is running for it. FetchFeeCalcSubProcess
        /// refuses terminals with no key here, and entries are never added in this class, so only
        /// terminals registered elsewhere can be fetched.
        /// </summary>
        public static Dictionary<int, bool> termUsedMap = new Dictionary<int, bool>();
        /// <summary>
        /// Polled by the loops started in ParkProcess and FetchProcess and by the fetch task's wait
        /// loop. Setting it to true ends them after their current pass; nothing here sets it back
        /// to false.
        /// </summary>
        public static bool isClosing = false;

        #region Function Definition
        public void FeeCal()
        {
        }

        public void GetTerminalState()
        {
        }

        private object SearchPaymentScheme()
        {
            return null;
        }

        private void UpdateParkingRecords(int Object)
        {
        }

        /// <summary>
        /// Builds the plate that a VIP user keyed into the terminal from the numeric fields
        /// licenseCodeB, licenseCodeC and licenseCodeD. Each value is turned into its raw bytes (in
        /// the machine's byte order, per BitConverter) and decoded as ASCII. The first two
        /// characters of the B part are then swapped for NumberPlateHeader from numberplatemapping,
        /// so the result is the mapped header + the rest of B + C + D.
        /// </summary>
        private static string GetLicenseFromTerm(TerminalStru ts)
        {
            // Zero bytes in the B and C parts are kept as characters, and the header split below
            // needs textB to have at least two characters.
            string textB = System.Text.Encoding.ASCII.GetString(BitConverter.GetBytes(ts.licenseCodeB));

            string textC = System.Text.Encoding.ASCII.GetString(BitConverter.GetBytes(ts.licenseCodeC));

            // Only the D part has its zero bytes dropped, so padding at the end of the plate does
            // not become characters; for example, the bytes for A, B, 0, 0 give "AB".
            byte[] bytesD = BitConverter.GetBytes(ts.licenseCodeD);
            List<byte> data = new List<byte>();
            for (int i = 0; i < bytesD.Length; i++)
            {
                if (bytesD[i] != 0)
                {
                    data.Add(bytesD[i]);
                }
            }
            string textD = System.Text.Encoding.ASCII.GetString(data.ToArray());
            // The log shows the raw characters before the header mapping below is applied.
            LOG.Log.WriteLog(LogType.process, LogFile.INFO, "已从终端" + ts.terminalID + "获得号牌：" + textB + textC + textD);

            string header = textB.Substring(0, 2);
            string afterHeader = textB.Substring(2);
            string sqlLicHeader = "select NumberPlateHeader from numberplatemapping where mappedString = '" + MySqlHelper.EscapeString(header) + "';";
            // Locking the shared local operator keeps the query and the reader's lifetime from
            // overlapping other tasks that lock the same object.
            lock (Monitor.Monitor.localDBOper)
            {
                MySqlDataReader sqlReader = Monitor.Monitor.localDBOper.Query(sqlLicHeader);
                try
                {
                    // Only the first matching row is used. If there is no row, the reader is null,
                    // or reading throws, header keeps the two raw characters.
                    if (sqlReader != null && sqlReader.Read() && sqlReader.HasRows)
                    {
                        header = sqlReader.GetString("NumberPlateHeader");
                    }
                }
                catch
                {
                }
                finally
                {
                    // Closing happens in finally, so the reader is released even when reading
                    // failed; errors while closing are ignored.
                    try
                    {
                        if (sqlReader != null)
                        {
                            sqlReader.Close();
                            sqlReader.Dispose();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return header + afterHeader + textC + textD;
        }

        /// <summary>
        /// Brings the parkingspace table in line with Monitor.Monitor.parkingSpaceInfo. It reads
        /// the IDs already stored, builds an UPDATE for each in-memory space whose ID exists and an
        /// INSERT for the rest, then runs the updates as one transaction followed by the inserts.
        /// The read and the write take the local lock separately, so other tasks can use the
        /// database between them.
        /// </summary>
        private static void UpdateAllParkingSpace()
        {
            string queryNumPlate = "select parkingSpaceID from parkingspace;";
            HashSet<int> parkingSpaceIDs = new HashSet<int>();
            lock (Monitor.Monitor.localDBOper)
            {
                MySqlDataReader sqlReader = Monitor.Monitor.localDBOper.Query(queryNumPlate);
                if (sqlReader != null)
                {
                    try
                    {
                        // Errors while reading are swallowed; any IDs read before the error stay
                        // in the set, and spaces not yet seen would be inserted instead of
                        // updated.
                        while (sqlReader.Read())
                        {
                            if (sqlReader.HasRows)
                            {
                                int parkingSpaceID = sqlReader.GetInt32("parkingSpaceID");
                                parkingSpaceIDs.Add(parkingSpaceID);
                            }
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        sqlReader.Close();
                        sqlReader.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
            List<string> updateParkingSpaces = new List<string>();
            List<string> insertParkingSpaces = new List<string>();
            string updateParkingSpaceSql = "";
            string insertParkingSpaceSql = "";
            // Example: stored IDs {1, 2} and in-memory spaces 2 and 3 give one UPDATE for space 2
            // and one INSERT for space 3. coordX, coordY, floorNo and spaceStatus are written to
            // parkingSpaceX, parkingSpaceY, parkingSpaceZ and parkingSpaceState.
            for (int i = 0; i < Monitor.Monitor.parkingSpaceInfo.Count; i++)
            {
                if (parkingSpaceIDs.Contains(Monitor.Monitor.parkingSpaceInfo[i].parkingSpace))
                {
                    updateParkingSpaceSql = "update parkingspace set parkingSpaceX = " + Monitor.Monitor.parkingSpaceInfo[i].coordX
                    + ",parkingSpaceY = " + Monitor.Monitor.parkingSpaceInfo[i].coordY
                    + ",parkingSpaceZ = " + Monitor.Monitor.parkingSpaceInfo[i].floorNo
                    + ",parkingSpaceState = " + Monitor.Monitor.parkingSpaceInfo[i].spaceStatus
                    + " where (parkingSpaceID = " + Monitor.Monitor.parkingSpaceInfo[i].parkingSpace + ");";
                    updateParkingSpaces.Add(updateParkingSpaceSql);
                }
                else
                {
                    insertParkingSpaceSql = "insert into parkingspace (parkingSpaceID,parkingSpaceX,parkingSpaceY,parkingSpaceZ,parkingSpaceState) values ("
                        + Monitor.Monitor.parkingSpaceInfo[i].parkingSpace + ","
                        + Monitor.Monitor.parkingSpaceInfo[i].coordX + ","
                        + Monitor.Monitor.parkingSpaceInfo[i].coordY + ","
                        + Monitor.Monitor.parkingSpaceInfo[i].floorNo + ","
                        + Monitor.Monitor.parkingSpaceInfo[i].spaceStatus
                        + ");";
                    insertParkingSpaces.Add(insertParkingSpaceSql);
                }
            }
            // A failure in either batch is logged and the method returns normally. If
            // UpdateTransaction throws, Insert is not reached, so new spaces wait for the next
            // call.
            try
            {
                lock (Monitor.Monitor.localDBOper)
                {
                    Monitor.Monitor.localDBOper.UpdateTransaction(updateParkingSpaces);
                    Monitor.Monitor.localDBOper.Insert(insertParkingSpaces);
                }
            }
            catch (Exception ex)
            {
                LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "更新本地所有车位异常");
                Console.WriteLine("更新本地所有车位异常" + ex.Message);
            }
        }

        /// <summary>
        /// Upserts the vehicle row for a plate in the local database (remote false) or the remote
        /// one (remote true). An existing row gets its state, and when parking with a record ID
        /// also the record ID and, if non-zero, the space ID. The remote form also writes garageID.
        /// A missing row is inserted when parking, but when fetching the method logs an error and
        /// writes nothing. An empty plate does nothing. The method takes no lock itself.
        /// </summary>
        private static void UpdateVehicle(string lic, int state, int parkingRecordsID, bool park, bool remote, int parkingSpaceID)
        {
            if (lic != "")
            {
                MySqlDataReader sqlReader;
                string license = MySqlHelper.EscapeString(lic);
                string sqlQueryState = "select * from vehicle where numberPlate = '" + license + "';";

                // The existence check and the write that follows go to the same database, chosen
                // by remote.
                if (!remote)
                {
                    sqlReader = Monitor.Monitor.localDBOper.Query(sqlQueryState);
                }
                else
                {
                    sqlReader = Monitor.Monitor.remoteDBOper.Query(sqlQueryState);
                }
                if (sqlReader != null)
                {
                    if (sqlReader.Read() && sqlReader.HasRows)
                    {
                        string updateSql = "";
                        string vipUpdateSql = "";

                        if (park)
                        {
                            // ParkCompleteSubProcess first calls with parkingRecordsID 0, which
                            // sets only the state, and calls again with the record ID once the
                            // record exists.
                            if (parkingRecordsID > 0)
                            {
                                // A parkingSpaceID of 0 leaves the stored space column untouched.
                                if (parkingSpaceID == 0)
                                {
                                    updateSql = "update vehicle set vehiclepParkState = " + state + " ,parkingRecordsID = " + parkingRecordsID + " where numberPlate = '" + license + "';";
                                    // vipUpdateSql is used only for the remote database, and adds
                                    // Monitor.Monitor.garageID to the same changes.
                                    vipUpdateSql = "update vehicle set vehiclepParkState = " + state + " ,parkingRecordsID = " + parkingRecordsID + ",garageID = " + Monitor.Monitor.garageID + " where numberPlate = '" + license + "';";
                                }
                                else
                                {
                                    updateSql = "update vehicle set vehiclepParkState = " + state + " ,parkingRecordsID = " + parkingRecordsID + ",parkingSpaceID = " + parkingSpaceID + " where numberPlate = '" + license + "';";
                                    vipUpdateSql = "update vehicle set vehiclepParkState = " + state + " ,parkingRecordsID = " + parkingRecordsID + ",parkingSpaceID = " + parkingSpaceID + ",garageID = " + Monitor.Monitor.garageID + " where numberPlate = '" + license + "';";
                                }
                            }
                            else
                            {
                                updateSql = "update vehicle set vehiclepParkState = " + state + " where numberPlate = '" + license + "';";
                                vipUpdateSql = updateSql;
                            }
                        }
                        else
                        {
                            // For a fetch, only the state changes; parkingRecordsID and
                            // parkingSpaceID passed in are ignored on this path.
                            updateSql = "update vehicle set vehiclepParkState = " + state + " where numberPlate = '" + license + "';";
                            vipUpdateSql = updateSql;
                        }
                        List<string> updateExec = new List<string>();

                        if (!remote)
                        {
                            updateExec.Add(updateSql);
                            Monitor.Monitor.localDBOper.UpdateTransaction(updateExec);
                        }
                        else
                        {
                            updateExec.Add(vipUpdateSql);
                            Monitor.Monitor.remoteDBOper.UpdateTransaction(updateExec);
                        }
                    }
                    else
                    {
                        string insertSql = "";
                        if (park)
                        {
                            if (parkingRecordsID > 0)
                            {
                                // vehicleTypeID is stored as NULL, and the state is sent as a
                                // quoted literal.
                                insertSql = "insert into vehicle (numberPlate,vehicleTypeID,vehiclepParkState,parkingRecordsID) values ('" + license + "',NULL,'" + state + "'," + parkingRecordsID + ");";
                            }
                            else
                            {
                                insertSql = "insert into vehicle (numberPlate,vehicleTypeID,vehiclepParkState) values ('" + license + "',NULL,'" + state + "');";
                            }
                        }
                        else
                        {
                            // A fetch for a plate with no vehicle row ends here. The reader is
                            // closed before returning because the return skips the closing block
                            // at the end.
                            LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "取车无法获得车辆信息");
                            Console.WriteLine("明显异常，取车发现无车辆");
                            try
                            {
                                sqlReader.Close();
                                sqlReader.Dispose();
                            }
                            catch
                            {
                            }
                            return;
                        }
                        List<string> insertExec = new List<string>();
                        insertExec.Add(insertSql);

                        if (!remote)
                        {
                            Monitor.Monitor.localDBOper.Insert(insertExec);
                        }
                        else
                        {
                            Monitor.Monitor.remoteDBOper.Insert(insertExec);
                        }
                    }
                    // Reached after either the update or the insert branch, so the query reader is
                    // released in both cases.
                    try
                    {
                        sqlReader.Close();
                        sqlReader.Dispose();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Resets a terminal after a park or fetch with two PLC writes: a Terminal block whose
        /// parkingFee is 32767 (the largest short value), then a Button block with btnStatus 0.
        /// Only the terminal ID and that one field are set on each struct.
        /// </summary>
        private static void ClearTerminal(int id)
        {
            TerminalStru writeTerminalInfo = new TerminalStru();
            writeTerminalInfo.terminalID = (short)id;
            writeTerminalInfo.parkingFee = 32767;

            TerminalStru writeTerminalInfo2 = new TerminalStru();
            writeTerminalInfo2.terminalID = (short)id;
            writeTerminalInfo2.btnStatus = 0;

            Monitor.Monitor.PLC.WriteToPLC(writeTerminalInfo, PLCDataType.Terminal);
            Monitor.Monitor.PLC.WriteToPLC(writeTerminalInfo2, PLCDataType.Button);
        }

        /// <summary>
        /// Checks a VIP user's plate in the remote database and reports the result to both the
        /// terminal and the caller. status starts as NoValid and stays so only if the user query
        /// returns no reader. If the user query gives a row, the plate is Valid when
        /// usercarrelation has a row for (userID, plate), userID is non-zero and the plate is not
        /// empty; otherwise it is Invalid. Both results are written to ts.licVerification and sent
        /// to the PLC.
        /// </summary>
        private static void ValidateUserInfo(TerminalStru ts, int userID, string license, out int status)
        {
            status = (int)ServerInfo.AuthenticationCode.NoValid;
            string sqlValidateUser = "select * from user where userID = 1;";
            MySqlDataReader sqlUser = Monitor.Monitor.remoteDBOper.Query(sqlValidateUser);
            if (sqlUser != null)
            {
                if (sqlUser.Read() && sqlUser.HasRows)
                {
                    string sqlValidateUserCar = "select * from usercarrelation where userID = '" + userID + "'and numberPlate = '" + MySqlHelper.EscapeString(license) + "';";
                    MySqlDataReader sqlUserCar = Monitor.Monitor.remoteDBOper.Query(sqlValidateUserCar);

                    // All four conditions must hold; a relation row alone is not enough if userID
                    // is 0 or the plate is empty.
                    if (sqlUserCar != null && sqlUserCar.Read() && sqlUserCar.HasRows
                        && userID != 0 && license != "")
                    {
                        ts.licVerification = (short)ServerInfo.AuthenticationCode.Valid;
                        Monitor.Monitor.PLC.WriteToPLC(ts, PLCDataType.Terminal);
                        status = (int)ServerInfo.AuthenticationCode.Valid;
                        LOG.Log.WriteLog(LogType.process, LogFile.INFO, "号牌验证成功");
                        Monitor.Monitor.SetNotification("注册用户，号牌验证成功");
                    }
                    else
                    {
                        ts.licVerification = (short)ServerInfo.AuthenticationCode.Invalid;
                        Monitor.Monitor.PLC.WriteToPLC(ts, PLCDataType.Terminal);
                        status = (int)ServerInfo.AuthenticationCode.Invalid;
                        LOG.Log.WriteLog(LogType.process, LogFile.WARNING, "号牌验证失败");
                        Monitor.Monitor.SetNotification("注册用户，号牌验证失败");
                    }
                    try
                    {
                        sqlUserCar.Close();
                        sqlUserCar.Dispose();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // When the user query returns no row, the plate is still marked Valid and
                    // written to the PLC, so parking can go on; the case is logged as an error.
                    ts.licVerification = (short)ServerInfo.AuthenticationCode.Valid;
                    Monitor.Monitor.PLC.WriteToPLC(ts, PLCDataType.Terminal);
                    status = (int)ServerInfo.AuthenticationCode.Valid;
                    LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "网络异常，无法验证号牌");
                }
                try
                {
                    sqlUser.Close();
                    sqlUser.Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns in recordsID the parkingRecordsID of the first row that querySql yields, using
        /// the local or remote operator chosen by remote. It stays 0 when the reader is null, there
        /// is no row, or reading throws, and callers treat 0 as not found.
        /// </summary>
        private static void QueryParkingRecordsID(string querySql, out int recordsID, bool remote)
        {
            recordsID = 0;
            MySqlDataReader queryRecordsID = null;
            if (!remote)
            {
                queryRecordsID = Monitor.Monitor.localDBOper.Query(querySql);
            }
            else
            {
                queryRecordsID = Monitor.Monitor.remoteDBOper.Query(querySql);
            }

            if (queryRecordsID != null)
            {
                try
                {
                    if (queryRecordsID.Read())
                    {
                        recordsID = queryRecordsID.GetInt32("parkingRecordsID");
                    }
                }
                catch (Exception ex)
                {
                    LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "查询停车记录id失败");
                    Console.WriteLine(ex.Message);
                }
                try
                {
                    queryRecordsID.Close();
                    queryRecordsID.Dispose();
                }
                catch
                {
                }
            }
        }

        private static void BookedCarProcess()
        {
            for (int k = 0; k < Terminal.terminalInfo.Count; k++)
            {
                if (Terminal.terminalInfo[k].groundStatus == 1 && Terminal.terminalInfo[k].btnStatus == 0
                    && Monitor.Monitor.numMachineLinker.GetLicensePlate(Terminal.terminalInfo[k].terminalID) == "")
                {
                    break;
                }
            }
        }

        /// <summary>
        /// First parking stage. It polls each terminal whose plate machine has been launched
        /// (numMachineLaunch 1), that has no plate in idLicMap and whose licVerification is still
        /// 0. For a terminal with terminalStatus 1 it reads the plate, records it, verifies it by
        /// button type, and writes the outcome to the terminal and to the main block. It then
        /// blocks until the main block's numMachineLaunch reaches the reset value, so other
        /// terminals wait until that happens.
        /// </summary>
        private static void ParkNumSubProcess()
        {
            for (int i = 0; i < Terminal.terminalInfo.Count; i++)
            {
                if (Terminal.terminalInfo[i].numMachineLaunch == 1
                    && !idLicMap.ContainsKey(Terminal.terminalInfo[i].terminalID)
                    && Terminal.terminalInfo[i].licVerification == 0)
                {
                    // Free is what reaches licenseReceived when btnStatus is neither Vip nor
                    // NonVip. In that case no verification result is written to the terminal, but
                    // the plate stays in idLicMap.
                    int status = (int)ServerInfo.ServerPriorityStatus.Free;
                    TerminalStru ts = Terminal.terminalInfo[i];
                    if (ts.terminalStatus == 1)
                    {
                        // 启动号牌机拍照识别
                        string license = Monitor.Monitor.numMachineLinker.GetLicensePlate(Terminal.terminalInfo[i].terminalID);
                        Monitor.Monitor.SetNotification("启动" + Terminal.terminalInfo[i].terminalID + "号号牌机，号牌：" + license);
                        // An empty plate means recognition failed. The main block gets
                        // InvalidReceive, and the terminal gets Invalid verification with -1 for
                        // payment status, fee and user type. Nothing goes into idLicMap, so
                        // ParkCompleteSubProcess will not find a plate for this terminal.
                        if (license == "")
                        {
                            MainBlockStru exceptionCode = new MainBlockStru();
                            exceptionCode.licenseReceived = (short)ServerInfo.TransactionStatus.InvalidReceive;
                            Monitor.Monitor.PLC.WriteToPLC(exceptionCode, PLCDataType.Terminal);

                            TerminalStru emptyLicState = new TerminalStru();
                            emptyLicState.terminalID = Terminal.terminalInfo[i].terminalID;
                            emptyLicState.paymentStatus = -1;
                            emptyLicState.parkingFee = -1;
                            emptyLicState.userType = -1;
                            emptyLicState.licVerification = (short)ServerInfo.AuthenticationCode.Invalid;
                            Monitor.Monitor.PLC.WriteToPLC(emptyLicState, PLCDataType.Terminal);

                            LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "未获得号牌");
                        }
                        else
                        {
                            // The dictionary is locked because ParkCompleteSubProcess removes
                            // entries from it on another task.
                            lock (idLicMap)
                            {
                                if (idLicMap.ContainsKey(Terminal.terminalInfo[i].terminalID))
                                {
                                    idLicMap[Terminal.terminalInfo[i].terminalID] = license;
                                }
                                else
                                {
                                    idLicMap.Add(Terminal.terminalInfo[i].terminalID, license);
                                }
                            }

                            LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "号牌" + license + "已记录");
                            // 向终端写入身份验证结果
                            TerminalStru verificationState = new TerminalStru();
                            verificationState.terminalID = Terminal.terminalInfo[i].terminalID;
                            verificationState.paymentStatus = -1;
                            verificationState.parkingFee = -1;
                            verificationState.userType = -1;

                            if (ts.btnStatus == (short)ButtonDefine.Vip)
                            {
                                // For a VIP, licenseCodeA carries the user ID, and the plate
                                // checked is the one keyed into the terminal, not the one the
                                // camera read.
                                int userID = ts.licenseCodeA;
                                string vipLicense = GetLicenseFromTerm(ts);

                                ValidateUserInfo(verificationState, userID, vipLicense, out status);
                                // A failed check drops the camera plate, so ParkCompleteSubProcess
                                // finds nothing to record for this terminal.
                                if (status == (int)ServerInfo.AuthenticationCode.Invalid)
                                {
                                    lock (idLicMap)
                                    {
                                        idLicMap.Remove(Terminal.terminalInfo[i].terminalID);
                                    }
                                }
                            }
                            else if (ts.btnStatus == (short)ButtonDefine.NonVip)
                            {
                                status = (int)ServerInfo.AuthenticationCode.Valid;
                                verificationState.licVerification = (short)ServerInfo.AuthenticationCode.Valid;
                                Monitor.Monitor.PLC.WriteToPLC(verificationState, PLCDataType.Terminal);
                            }

                            // 向总控制器写入号牌获取结果
                            MainBlockStru writeMainBlockInfo = new MainBlockStru();
                            // status carries Valid, Invalid, NoValid or Free from the branches
                            // above, cast to short.
                            writeMainBlockInfo.licenseReceived = (short)status;
                            Monitor.Monitor.PLC.WriteToPLC(writeMainBlockInfo, PLCDataType.Terminal);
                            Monitor.Monitor.SetNotification("已写入号牌获取结果，等待号牌机启动指令清零");
                        }

                        // 等待号牌机启动指令清零
                        while (Monitor.Monitor.mainBlockInfo.numMachineLaunch != (short)ServerInfo.NumberMachineStartResetStatus.Valid)
                        {
                            Thread.Sleep(1000);
                        }
                        Monitor.Monitor.SetNotification("号牌机启动指令已被清零");
                    }
                }
            }
        }

        /// <summary>
        /// Second parking stage. When the main block reports parking finished, it waits for
        /// processCompleted and gives up if processStopped is set. It then takes the plate stored
        /// for the main block's terminal and finds the space whose receiptNum matches the
        /// terminal's. Next it updates vehicle state, inserts the parking record in both databases,
        /// stores the new record IDs on the vehicle, resyncs all spaces, clears the terminal and
        /// drops the plate.
        /// </summary>
        private static void ParkCompleteSubProcess()
        {
            // parkingRunning and the terminal ID are read once here. The later waits read
            // mainBlockInfo again, so they see fresh values.
            short parkingRunning = Monitor.Monitor.mainBlockInfo.parkingRunning;

            int id = Monitor.Monitor.mainBlockInfo.terminalID;
            int parkingSpaceID = 0;

            if (parkingRunning == (short)ServerInfo.ParkingFinishedStatus.Valid)
            {
                // Each pass sleeps 200 ms twice and checks processStopped between the sleeps, so a
                // stop is noticed within about 200 ms and a completion within about 400 ms.
                while (Monitor.Monitor.mainBlockInfo.processCompleted != 1)
                {
                    Thread.Sleep(200);
                    if (Monitor.Monitor.mainBlockInfo.processStopped == 1)
                    {
                        return;
                    }
                    Thread.Sleep(200);
                }
                string tmpLicense;
                // Without a non-empty plate for this terminal, nothing is written this pass.
                if (idLicMap.TryGetValue(id, out tmpLicense) && tmpLicense != "")
                {
                    // Uses the list position id - 1, which assumes terminal IDs start at 1 and
                    // match their position.
                    TerminalStru ts = Terminal.terminalInfo[id - 1];
                    Thread.Sleep(1500);

                    // 根据停车凭证匹配，得到停车位置索引和SQL语句
                    for (int i = 0; i < Monitor.Monitor.parkingSpaceInfo.Count; i++)
                    {
                        Console.WriteLine("" + Monitor.Monitor.parkingSpaceInfo[i].receiptNum + "," + ts.receiptNum);
                        // The first space whose receipt number equals the terminal's wins.
                        // parkingSpaceID 0 is the not-found value, so a space whose ID is 0 would
                        // look unmatched.
                        if (Monitor.Monitor.parkingSpaceInfo[i].receiptNum == ts.receiptNum)
                        {
                            parkingSpaceID = Monitor.Monitor.parkingSpaceInfo[i].parkingSpace;
                            break;
                        }
                    }

                    // With no matching space, the plate is dropped and no record is written. The
                    // terminal is not cleared on this path.
                    if (parkingSpaceID == 0)
                    {
                        try
                        {
                            lock (idLicMap)
                            {
                                Terminal.idLicMap.Remove(id);
                            }
                        }
                        catch
                        { }
                        return;
                    }

                    // 更新车辆状态表
                    UpdateVehicle(tmpLicense, (int)ServerInfo.ParkingStatus.Parking, 0, true, false, 0);
                    // This first pass sets only the parking state, or inserts the vehicle row if
                    // it is missing, in the local and then the remote database. The record ID is
                    // added after the record exists.
                    UpdateVehicle(tmpLicense, (int)ServerInfo.ParkingStatus.Parking, 0, true, true, 0);

                    // 插入停车记录
                    string insertRecordsSql = "";
                    // A non-zero licenseCodeA is stored as the userID; otherwise the literal
                    // userID 1 is used. parkingRecordsState is the literal 3, parkingPrice is
                    // NULL, and realParkTime is local now as yyyy-MM-dd HH:mm:ss.
                    if (ts.licenseCodeA != 0)
                    {
                        insertRecordsSql = "INSERT INTO parkingrecords (userID, numberPlate,parkingSpaceID,garageID,parkingRecordsState,realParkTime,receiptNum,parkingPrice)"
                            + "values ('"
                            + ts.licenseCodeA + "','"
                            + MySqlHelper.EscapeString(tmpLicense) + "','"
                            + parkingSpaceID + "','"
                            + Monitor.Monitor.garageID + "',"
                            + 3 + ",'"
                            + DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + "','"
                            + ts.receiptNum
                            + "',NULL);";
                    }
                    else
                    {
                        insertRecordsSql = "INSERT INTO parkingrecords (userID, numberPlate,parkingSpaceID,garageID,parkingRecordsState,realParkTime,receiptNum,parkingPrice)"
                            + "values ('"
                            + 1 + "','"
                            + MySqlHelper.EscapeString(tmpLicense) + "','"
                            + parkingSpaceID + "','"
                            + Monitor.Monitor.garageID + "',"
                            + 3 + ",'"
                            + DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + "','"
                            + ts.receiptNum
                            + "',NULL);";
                    }
                    List<string> sqlInsertRecords = new List<string>();
                    sqlInsertRecords.Add(insertRecordsSql);
                    // The same INSERT goes to both databases. Each database assigns its own
                    // parkingRecordsID, which is why the ID is queried from each one separately
                    // below.
                    Monitor.Monitor.localDBOper.Insert(sqlInsertRecords);
                    Monitor.Monitor.remoteDBOper.Insert(sqlInsertRecords);
                    LOG.Log.WriteLog(LogType.process, LogFile.INFO, "停车记录已插入," + tmpLicense + "停在" + parkingSpaceID + ",凭证号:" + ts.receiptNum);
                    Monitor.Monitor.SetNotification("停车记录已插入");

                    // The lookup is by receipt number, and QueryParkingRecordsID keeps only the
                    // first row returned.
                    string QueryParkingRecordsIDsql = "select parkingRecordsID from parkingrecords where receiptNum = " + ts.receiptNum + ";";
                    int localParkingRecordsID = 0, remoteParkingRecordsID = 0;
                    QueryParkingRecordsID(QueryParkingRecordsIDsql, out localParkingRecordsID, false);
                    QueryParkingRecordsID(QueryParkingRecordsIDsql, out remoteParkingRecordsID, true);

                    // A 0 means the lookup failed, and that database's vehicle row keeps the state
                    // set by the first pass.
                    if (localParkingRecordsID != 0)
                    {
                        UpdateVehicle(tmpLicense, (int)ServerInfo.ParkingStatusInUpdateVhcState.IsParking,
                            localParkingRecordsID, true, false, parkingSpaceID);
                    }
                    if (remoteParkingRecordsID != 0)
                    {
                        UpdateVehicle(tmpLicense, (int)ServerInfo.ParkingStatusInUpdateVhcState.IsParking,
                            remoteParkingRecordsID, true, true, parkingSpaceID);
                    }
                    LOG.Log.WriteLog(LogType.process, LogFile.INFO, "停车记录表已更新");

                    // 遍历更新所有车位，防止当前车位状态与终端中不一致
                    UpdateAllParkingSpace();

                    // 停车流程结束，清零
                    ClearTerminal(ts.terminalID);

                    // The plate is removed last, so ParkNumSubProcess keeps skipping this terminal
                    // until the records and the terminal reset are done.
                    try
                    {
                        lock (idLicMap)
                        {
                            Terminal.idLicMap.Remove(id);
                        }
                    }
                    catch
                    {
                    }

                    Monitor.Monitor.SetNotification(tmpLicense + " 数据库已更新，停车流程结束");
                }
            }
        }

        /// <summary>
        /// Starts the parking tasks. The two loops run on separate tasks, so ParkNumSubProcess
        /// blocking while it waits for the launch reset does not hold up ParkCompleteSubProcess.
        /// Each loop sleeps Monitor.Monitor.plcRefreshInterval between passes.
        /// </summary>
        private static void ParkProcess()
        {
            Task.Factory.StartNew(() =>
            {
            });

            /**************** 停车流程 ***************************/
            Task.Factory.StartNew(() =>
            {
                while (!isClosing)
                {
                    ParkNumSubProcess();
                    Thread.Sleep(Monitor.Monitor.plcRefreshInterval);
                }
            });

            Task.Factory.StartNew(() =>
            {
                while (!isClosing)
                {
                    ParkCompleteSubProcess();
                    Thread.Sleep(Monitor.Monitor.plcRefreshInterval);
                }
            });
        }

        /// <summary>
        /// Reads parkingRecordsID, userID, numberPlate and realParkTime from the first local
        /// parkingrecords row with the given receipt number and returns true when one was read. The
        /// casts need those columns to come back as int, int, string and string. Any other type,
        /// DBNull, a null reader or no row leaves the outputs at 0 or "" and returns false.
        /// </summary>
        private static bool FindLocalParkingRecord(int receipt, out int recordID, out int userID, out string license, out string realParkTime)
        {
            recordID = 0;
            userID = 0;
            license = "";
            realParkTime = "";
            bool ret = false;
            string sqlQueryRecordsID = "select parkingRecordsID,userID,numberPlate,realParkTime from parkingrecords where receiptNum = " + receipt + ";";
            MySqlDataReader queryRecordsID = Monitor.Monitor.localDBOper.Query(sqlQueryRecordsID);

            try
            {
                if (queryRecordsID != null && queryRecordsID.Read())
                {
                    object[] parkingRecordsIDObj = new object[4];
                    queryRecordsID.GetValues(parkingRecordsIDObj);
                    recordID = (int)parkingRecordsIDObj[0];
                    userID = (int)parkingRecordsIDObj[1];
                    license = (string)parkingRecordsIDObj[2];
                    realParkTime = (string)parkingRecordsIDObj[3];
                    ret = true;
                }
                else
                {
                    LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "根据凭证号查询停车记录失败");
                    Monitor.Monitor.SetNotification("取车流程, 根据凭证号查询停车记录失败");
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                LOG.Log.WriteLog(LogType.process, LogFile.ERROR, "根据凭证号查询停车记录失败");
                Console.WriteLine(ex.Message);
                ret = false;
            }
            try
            {
                if (queryRecordsID != null)
                {
                    queryRecordsID.Close();
                    queryRecordsID.Dispose();
                }
            }
            catch
            {
            }
            LOG.Log.WriteLog(LogType.process, LogFile.INFO, "根据凭证号查询停车记录成功");
            return ret;
        }

        /// <summary>
        /// Reads only parkingRecordsID for the receipt from the remote database. It returns false
        /// when there is no row or the cast or read throws, and also when closing the reader
        /// throws.
        /// </summary>
        private static bool FindRemoteParkingRecord(int receipt, out int recordID)
        {
            recordID = 0;
            bool ret = false;
            string sqlQueryRecordsID = "select parkingRecordsID from parkingrecords where receiptNum = " + receipt + ";";
            MySqlDataReader queryRecordsID = Monitor.Monitor.remoteDBOper.Query(sqlQueryRecordsID);
            try
            {
                if (queryRecordsID != null && queryRecordsID.Read())
                {
                    object[] parkingRecordsIDObj = new object[1];
                    queryRecordsID.GetValues(parkingRecordsIDObj);
                    recordID = (int)parkingRecordsIDObj[0];
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }

            try
            {
                if (queryRecordsID != null)
                {
                    queryRecordsID.Close();
                    queryRecordsID.Dispose();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Collects month-card data for a plate, first from the local vehicle table and then from
        /// the remote one, keeping the better card. monthCardTime is parsed as the card's end time,
        /// and the remaining length is end minus now. ret turns false on any exception, but values
        /// assigned before the exception are kept. orderTimeLength is not assigned here.
        /// </summary>
        private static bool FindVipInfo(string license, ref int orderRecordsID, ref int monthCardType,
            ref TimeSpan monthCardTimeLength, ref TimeSpan orderTimeLength)
        {
            bool ret = true;

            string startTimeStr = "";
            string sqlVipLocal = "select orderRecordsID,monthCardType,monthCardTime from vehicle where numberPlate = '" +
                MySqlHelper.EscapeString(license) + "';";
            MySqlDataReader sqlVipReader = null;
            try
            {
                sqlVipReader = Monitor.Monitor.localDBOper.Query(sqlVipLocal);
                if (sqlVipReader != null && sqlVipReader.Read())
                {
                    object[] vipInfo = new object[3];
                    sqlVipReader.GetValues(vipInfo);
                    Console.WriteLine(vipInfo[2].GetType());
                    // DBNull columns are skipped, so orderRecordsID keeps the value the caller
                    // passed in.
                    if (!vipInfo[0].GetType().Equals(typeof(DBNull)))
                    {
                        orderRecordsID = (int)vipInfo[0];
                    }
                    if (!vipInfo[1].GetType().Equals(typeof(DBNull)))
                    {
                        // The column comes back as an unsigned value, so it is unboxed as uint
                        // before being narrowed to int.
                        monthCardType = (int)(uint)vipInfo[1];
                    }
                    else
                    {
                        // 没有月卡信息的是普通用户
                        monthCardType = (int)UserType.NotVip;
                    }
                    if (!vipInfo[2].GetType().Equals(typeof(DBNull)))
                    {
                        startTimeStr = (string)vipInfo[2];
                    }
                    // Example: an end time 10 hours ahead gives a length of about +10 h and the
                    // card type is kept; an end time 2 hours ago gives -2 h and the type is set to
                    // 0.
                    if (startTimeStr != "")
                    {
                        DateTime later = DateTime.Parse(startTimeStr);
                        monthCardTimeLength = later - DateTime.Now;
                        if (monthCardTimeLength.TotalHours <= 0)
                        {
                            monthCardType = 0;
                        }
                    }
                    LOG.Log.WriteLog(LogType.process, LogFile.INFO, "已获取本地预约与月卡信息");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }
            try
            {
                if (sqlVipReader != null)
                {
                    sqlVipReader.Close();
                    sqlVipReader.Dispose();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }

            try
            {
                // The remote query reuses the same SQL. Here the type and time columns are read
                // without DBNull checks, so a NULL throws, is caught, leaves the local values in
                // place, and makes ret false.
                sqlVipReader = Monitor.Monitor.remoteDBOper.Query(sqlVipLocal);
                if (sqlVipReader != null && sqlVipReader.Read())
                {
                    object[] vipInfo = new object[3];
                    sqlVipReader.GetValues(vipInfo);
                    int monthCardTypeNet = (int)(uint)vipInfo[1];
                    DateTime later = DateTime.Parse((string)vipInfo[2]);
                    TimeSpan monthCardTimeLengthNet = later - DateTime.Now;
                    // The remote card replaces the local one only if it is unexpired and has a
                    // higher type. Example: local type 1 expired becomes 0, and remote type 2 with
                    // 5 h left then gives type 2 and 5 h.
                    if (monthCardTimeLengthNet.TotalHours > 0 && monthCardTypeNet > monthCardType)
                    {
                        monthCardType = monthCardTypeNet;
                        monthCardTimeLength = monthCardTimeLengthNet;
                    }
                    LOG.Log.WriteLog(LogType.process, LogFile.INFO, "已获取云端预约与月卡信息");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }
            try
            {
                if (sqlVipReader != null)
                {
                    sqlVipReader.Close();
                    sqlVipReader.Dispose();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Computes a fee from the scheme's type, using whole hours since parkTime (truncated, so 1
        /// h 59 min counts as 1). A schemeType that matches no case returns 0. Any exception, such
        /// as a zero chargeInterval or an unparsable charge time, returns -1.
        /// </summary>
        private static int FeeCalc(PaymentScheme scheme, DateTime parkTime, TimeSpan orderTimeLength)
        {
            try
            {
                int orderChargeToSpend = scheme.bookCharge;
                int totalHoursBooked = (int)orderTimeLength.TotalHours;
                int ret = 0;
                TimeSpan timeSpan = DateTime.Now - parkTime;
                int totalHoursParked = (int)timeSpan.TotalHours;
                switch (scheme.schemeType)
                {
                    case (int)PaymentSchemeType.AddTime:
                        // Example with firstChargeTime 2, freeTime 1, firstCharge 5,
                        // intervalCharge 2, chargeInterval 1, upperBound 20: 4 h gives min(5 +
                        // 2*4/1, 20) = 13, 2 h gives 5, and 1 h gives 0. The multiplication runs
                        // before the integer division.
                        if (totalHoursParked > scheme.firstChargeTime)
                        {
                            ret = Math.Min(scheme.firstCharge + scheme.intervalCharge * totalHoursParked / scheme.chargeInterval, scheme.upperBound);
                        }
                        else if (totalHoursParked > (scheme.firstChargeTime - scheme.freeTime))
                        {
                            ret = scheme.firstCharge;
                        }
                        else
                        {
                            ret = 0;
                        }
                        break;
                    case (int)PaymentSchemeType.OverNight:
                        // Counts completed 24-hour periods: 50 h gives dayNum 2 and eachCharge + 2
                        // * overnightCharge.
                        int dayNum = totalHoursParked / 24;
                        ret = scheme.eachCharge + dayNum * scheme.overnightCharge;
                        break;
                    case (int)PaymentSchemeType.TimeRange:
                        TimeSpan timeSpanNow = DateTime.Now.TimeOfDay;
                        TimeSpan timeSpanStart = parkTime.TimeOfDay;
                        TimeSpan timeSpanChargeStart = DateTime.Parse(scheme.startChargeTime).TimeOfDay;
                        TimeSpan timeSpanChargeEnd = DateTime.Parse(scheme.endChargeTime).TimeOfDay;

                        // Charges hours inside the daily window [startChargeTime, endChargeTime)
                        // at chargeStandard and the rest at intervalCharge. Example: window 08:00
                        // to 20:00 (12 h), parked 10:00 on day 1 and fetched 12:00 on day 2. That
                        // gives daysOfCharges 1, firstDayBound -2 and lastDayBound 4, so 14 window
                        // hours. The total is 26 h, so the fee is 14*chargeStandard +
                        // 12*intervalCharge.
                        double oneDayChargeHours = timeSpanChargeEnd.TotalHours - timeSpanChargeStart.TotalHours;
                        timeSpan = DateTime.Now - parkTime;
                        int daysOfCharges = (DateTime.Now.Date - parkTime.Date).Days;
                        int firstDayBound = (int)(-Math.Min(Math.Max(0, timeSpanStart.TotalHours - timeSpanChargeStart.TotalHours), oneDayChargeHours));
                        int lastDayBound = (int)Math.Max(0, Math.Min(timeSpanNow.TotalHours - timeSpanChargeStart.TotalHours, oneDayChargeHours));
                        int hoursOfOneDayCharging = daysOfCharges * (int)oneDayChargeHours + firstDayBound + lastDayBound;
                        int totalParkingFee = hoursOfOneDayCharging * scheme.chargeStandard;
                        timeSpan = DateTime.Now - parkTime;
                        ret = totalParkingFee + ((int)timeSpan.TotalHours - hoursOfOneDayCharging) * scheme.intervalCharge;
                        break;
                }
                LOG.Log.WriteLog(LogType.process, LogFile.INFO, "停车费用" + ret);
                return ret;
            }
            catch (Exception)
            {
                Console.WriteLine("费用计算异常");
                return -1;
            }
        }

        /// <summary>
        /// Fetch stage, run on each poll. When the main block reports a fetch, it finds the
        /// terminal with the main block's terminal ID and takes its receipt number, and it returns
        /// early if the terminal is unknown, busy or has no receipt. Otherwise it marks the
        /// terminal busy and starts a task that finds the record and the month card and writes the
        /// fee to the PLC. After the process completes and the receipt is cleared, the task closes
        /// the record, frees the vehicle in both databases and frees the terminal.
        /// </summary>
        private static void FetchFeeCalcSubProcess()
        {
            short fetchingRunning = Monitor.Monitor.mainBlockInfo.fetchingRunning;
            int receiptNum = 0;
            int termIndex = -1;
            bool failed = false;
            TerminalStru ts = new TerminalStru();
            if (fetchingRunning == (short)ServerInfo.FetchingRunningStatus.Valid)
            {
                /*** 获得凭证号 ***/
                for (int i = 0; i < Terminal.terminalInfo.Count; i++)
                {
                    if (Terminal.terminalInfo[i].terminalID == Monitor.Monitor.mainBlockInfo.terminalID)
                    {
                        ts = Terminal.terminalInfo[i];
                        termIndex = ts.terminalID;
                        receiptNum = ts.receiptNum;
                        break;
                    }
                }
                // Example: with termUsedMap holding 4 entries, terminal ID 5 is rejected here.
                if (termIndex == -1 || termUsedMap.Count < termIndex)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // The busy flag stops a second task for the same terminal while fetchingRunning stays
            // Valid across polls.
            if (!termUsedMap.TryGetValue(termIndex, out bool isUsed) || isUsed || receiptNum == 0)
            {
                return;
            }

            Monitor.Monitor.SetNotification("取车流程，准备计算费用");
            // Set before the task starts, so the next poll already sees the terminal as busy.
            termUsedMap[termIndex] = true;
            Console.WriteLine("终端编号" + termIndex);
            Task.Factory.StartNew(() =>
            {
                int recordID = 0, userID = 0;
                int recordIDNet = 0;
                string license = "", realParkTime = "";

                /**** 搜寻本地和远程的ParkingRecords ****/
                if (!FindLocalParkingRecord(receiptNum, out recordID, out userID, out license, out realParkTime))
                {
                    // With no local record, the fetch goes on with failed set; the fee becomes 0
                    // and the start time becomes now.
                    failed = true;
                }
                else
                {
                    FindRemoteParkingRecord(receiptNum, out recordIDNet);
                }

                // monthCardType stays -1 when no card data is found, and then no fee is written to
                // the PLC.
                int orderRecordsID = 0, monthCardType = -1;
                TimeSpan orderTimeLength = new TimeSpan(0);
                TimeSpan monthCardTimeLength = new TimeSpan(0);

                /**** 搜寻本地和远程的会员信息 ****/
                if (license != "")
                {
                    FindVipInfo(license, ref orderRecordsID, ref monthCardType,
                        ref monthCardTimeLength, ref orderTimeLength);
                }

                // realParkTime is parsed only when the local record was found.
                DateTime startTime = failed ? DateTime.Now : DateTime.Parse(realParkTime);
                DateTime stopTime = DateTime.Now;

                // 32767 remains the fee whenever the block below is skipped, and that is the value
                // later stored as parkingPrice.
                int fee = 32767;

                if (failed)
                {
                    monthCardType = (int)UserType.NotVip;
                }
                // An unexpired month card or a missing record gives fee 0. Otherwise FeeCalc runs,
                // and its -1 on error is passed on as the fee.
                if (PaymentScheme.ins != null && monthCardType != -1)
                {
                    if (monthCardTimeLength.TotalHours > 0)
                    {
                        fee = 0;
                    }
                    else if (failed)
                    {
                        fee = 0;
                    }
                    else
                    {
                        fee = FeeCalc(PaymentScheme.ins, startTime, orderTimeLength);
                    }

                    /****** 写入对终端的影响 ******/
                    // 写入停车费用
                    try
                    {
                        if (Monitor.Monitor.PLC != null)
                        {
                            // 向终端写入支付信息
                            TerminalStru writeTerminalInfo = new TerminalStru();
                            writeTerminalInfo.terminalID = (short)termIndex;
                            writeTerminalInfo.paymentStatus = -1;
                            writeTerminalInfo.licVerification = -1;
                            // The cast to short wraps fees above 32767; for example, 40000 becomes
                            // -25536.
                            writeTerminalInfo.parkingFee = (short)fee;
                            // userType is monthCardType + 1, so type 0 is sent as 1.
                            writeTerminalInfo.userType = (short)(monthCardType + 1);
                            Console.WriteLine(writeTerminalInfo);
                            Monitor.Monitor.PLC.WriteToPLC(writeTerminalInfo, PLCDataType.Terminal);
                            LOG.Log.WriteLog(LogType.process, LogFile.INFO, "停车费用已发送至PLC");
                        }
                    }
                    catch
                    {
                        Console.WriteLine("error");
                    }
                }
                Monitor.Monitor.SetNotification("用户类型：" + monthCardType + "，费用：" + fee + "，等待凭证号被清除且流程结束后更新车辆状态");
                int ct = 0;
                while (!Terminal.isClosing && termIndex != -1)
                {
                    // 总流程完成
                    if (Monitor.Monitor.mainBlockInfo.processCompleted == 1)
                    {
                        // Spins without sleeping until the terminal's receipt number reads 0,
                        // relying on terminalInfo being refreshed by another thread. ct only
                        // limits the notification to one.
                        while (Terminal.terminalInfo[termIndex - 1].receiptNum != 0)
                        {
                            ct++;
                            if (ct == 1)
                            {
                                Monitor.Monitor.SetNotification("等待凭证号清除");
                            }
                            // 等待用户点击，直至支付完毕，凭证一定被置零
                        }
                        // Taken from the terminal now named by the main block, and left at 0 if
                        // none matches.
                        int paymentStatus = 0;
                        for (int i = 0; i < Terminal.terminalInfo.Count; i++)
                        {
                            if (Terminal.terminalInfo[i].terminalID == Monitor.Monitor.mainBlockInfo.terminalID)
                            {
                                paymentStatus = Terminal.terminalInfo[i].paymentStatus;
                                break;
                            }
                        }
                        LOG.Log.WriteLog(LogType.process, LogFile.INFO, "检测到凭证号已被清除");
                        ClearTerminal(termIndex);

                        // parkingRecordsState becomes the literal 6. realGetTime is stopTime, the
                        // moment the fee was computed rather than when the receipt was cleared.
                        string updateRecordState = "update parkingrecords set parkingRecordsState = 6,realGetTime = '"
                            + stopTime.ToString("yyyy-MM-dd HH:mm:ss") + "',parkingPrice = " + fee + ",paymentStatus = " + paymentStatus + " where receiptNum = '" + receiptNum + "';";
                        List<string> updateRecords = new List<string>();
                        updateRecords.Add(updateRecordState);
                        // Each database's record update and vehicle update run under that
                        // operator's lock, local first, then remote.
                        lock (Monitor.Monitor.localDBOper)
                        {
                            Monitor.Monitor.localDBOper.UpdateTransaction(updateRecords);
                            // With park false, UpdateVehicle changes only the state; if the
                            // vehicle row is missing, it logs and writes nothing.
                            UpdateVehicle(license, (int)ServerInfo.ParkingStatus.Free, recordID, false, false, 0);
                        }
                        lock (Monitor.Monitor.remoteDBOper)
                        {
                            Monitor.Monitor.remoteDBOper.UpdateTransaction(updateRecords);
                            UpdateVehicle(license, (int)ServerInfo.ParkingStatus.Free, recordIDNet, false, true, 0);
                        }

                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
                // Reached on completion or when isClosing ends the wait, so the terminal can be
                // fetched again.
                termUsedMap[termIndex] = false;
                Monitor.Monitor.SetNotification(license + " 取车流程结束");
            });
        }

        /// <summary>
        /// Starts one polling loop for fetches; each pass may start a separate task per terminal
        /// through FetchFeeCalcSubProcess.
        /// </summary>
        private static void FetchProcess()
        {
            Task.Factory.StartNew(() =>
            {
                while (!Terminal.isClosing)
                {
                    /***** 取车流程 *****/
                    FetchFeeCalcSubProcess();
                    Thread.Sleep(Monitor.Monitor.plcRefreshInterval);
                }
            }
            );
        }

        /// <summary>
        /// Each call starts a new set of polling tasks; the tasks are not tracked or awaited.
        /// </summary>
        public static void Start()
        {
            ParkProcess();
            FetchProcess();
        }

        /// <summary>
        /// Only sets the flag. Loops exit after their current pass, but the waits on the launch
        /// reset and on the receipt being cleared do not check it.
        /// </summary>
        public static void Stop()
        {
            Terminal.isClosing = true;
        }
        #endregion
    }
}
