/*
 * Finds license-plate cameras on the network through VzClientSDK, connects to each one, and shows
 * its live video in a tile inside a host panel. It also turns the plates the cameras report into a
 * filtered queue that callers read by device number. Start launches discovery, whose callback runs
 * DeviceLink for each device found, and also starts the Run loop, which forces a snapshot on every
 * open device every 500 ms. The SDK answers through OnPlateResult, which passes the plate to
 * SetDetail and then FilterLic, where a plate is queued in LicBuffer once enough readings for that
 * device have been counted. GetLicensePlate starts a new count and takes a device's plate from
 * LicBuffer; SetMessage marks plates as unbound or picks a device for snapshot saving; Stop closes
 * the devices and clears the shared maps. Device numbers come from application settings keyed by
 * IP.
 */
namespace NumMachine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Configuration;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using VzClientSDKDemo;
    using System.Net;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// Every field but idCountMap is static, so all instances share the same devices, maps, buffer
    /// and message; the constructor also stores the host panel handle statically.
    /// </summary>
    public class NumMachineLinker : INumMachineLinker
    {
        //号牌机数据见面刷新率
        public const int REFRESHINGTIME = 500;
        //过滤次数（号牌机的数据至少重复此多次才被采用）
        public const int FILTERINGNUMBER = 4;
        /// <summary>
        /// 定义需要处理的消息
        /// </summary>
        private const int MSG_PLATE_INFO = 0x0901;
        private const int MSG_DEVICE_INFO = 0x0902;
        /// <summary>
        /// 用于存储设备句柄和picturebox句柄的映射的字典
        /// </summary>  
        private static Dictionary<int, IntPtr> devPicMap = new Dictionary<int, IntPtr>();
        /// <summary>
        /// 用于存储picturebox的名字和句柄的映射的字典
        /// </summary>  
        private static Dictionary<string, IntPtr> namePicMap = new Dictionary<string, IntPtr>();
        /// <summary>
        /// 用于存储号牌机的IP和编号的字典
        /// </summary>
        private static Dictionary<string, int> ipIdMap = new Dictionary<string, int>();
        /// <summary>
        /// 用于存储号牌机的IP和handle的字典
        /// </summary>
        private static Dictionary<string, int> ipHandleMap = new Dictionary<string, int>();
        /// <summary>
        /// 用于存储车牌机句柄和回调函数的映射
        /// </summary>
        private static Dictionary<int, VzClientSDK.VZLPRC_PLATE_INFO_CALLBACK> handleCallbackMap = new Dictionary<int, VzClientSDK.VZLPRC_PLATE_INFO_CALLBACK>();//回调函数
        /// <summary>
        /// Accepted plates wait here in arrival order: FilterLic enqueues, GetLicensePlate removes
        /// a device's node, SetMessage blanks a node's ip to mark it unbound, and Run then drops
        /// nodes whose ip is empty.
        /// </summary>
        private static Queue<parkMonitor.entity.NumberMachineNode> LicBuffer = new Queue<parkMonitor.entity.NumberMachineNode>();//存放号牌信息的缓冲区
        //过滤号牌格式如：<ip,           <号牌节点，  次数>>
        private static Dictionary<string, Dictionary<parkMonitor.entity.NumberMachineNode, int>> filterMap = new Dictionary<string, Dictionary<parkMonitor.entity.NumberMachineNode, int>>();
        /// <summary>
        /// Scratch total used by FilterLic: the sum of all reading counts for one device in the
        /// current round.
        /// </summary>
        private static int filterCount = 0;
        private static double filterRatio = 0.7;//号牌机缓存的号牌数目过滤比率（规定值）

        /// <summary>
        /// 映射字典有数据的号牌机的维护状态
        /// </summary>
        private Dictionary<int, int> idCountMap = new Dictionary<int, int>();//key: id  value: 收到的号牌统计

        /// <summary>
        /// Set by Stop and cleared by Start; the Run, UpdateStatus and DateTimeInfo loops test it
        /// on each pass and end once it is true.
        /// </summary>
        private static bool isClosing = false;//号牌机是否正在关闭
        /// <summary>
        /// -1 means no snapshot is pending; SetMessage stores a device handle here, and the next
        /// non-realtime result from that device saves its full image in OnPlateResult, which then
        /// resets this to -1.
        /// </summary>
        private static int snapshotDevHandle = -1;//快速抓拍按钮使用的设备句柄标识
        //快速抓拍界面是否采用留空的照片
        private static bool enableEmptySnapshot = true;
        /// <summary>
        /// Returned by GetMessage: data holds one node per device with its last plate and status,
        /// and aNode is the bound plate that FilterLic will not queue and SetMessage can release.
        /// </summary>
        private static parkMonitor.entity.NumberMachineMessage nmMsg = new parkMonitor.entity.NumberMachineMessage();

        /// <summary>
        /// 定义此处为了防止被 GC 给回收掉
        /// </summary>
        private static VzClientSDKDemo.VzClientSDK.VZLPRC_FIND_DEVICE_CALLBACK_EX find_DeviceCB = null;

        public delegate void Begin_Read();
        /// <summary>
        /// 委托
        /// </summary>
        public delegate void SetDateTime();

        /// <summary>
        /// 启动设备搜索和抓拍线程
        /// </summary>
        public void Start()
        {
            // Cleared before either task starts, so Run does not see the flag left by Stop.
            isClosing = false;
            // The two tasks run independently; the first only registers the search callback and
            // returns, while the second stays in Run until Stop sets isClosing.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Any earlier search is stopped before a new one starts with the new callback;
                    // exceptions from either call are swallowed.
                    VzClientSDKDemo.VzClientSDK.VZLPRClient_StopFindDevice();
                    //绑定设备查找回调函数，搜到一个设备回调一次
                    find_DeviceCB = new VzClientSDKDemo.VzClientSDK.VZLPRC_FIND_DEVICE_CALLBACK_EX(FIND_DEVICE_CALLBACK_EX);
                    VzClientSDKDemo.VzClientSDK.VZLPRClient_StartFindDeviceEx(find_DeviceCB, IntPtr.Zero);
                }
                catch (Exception) { }
            });
            Task.Factory.StartNew(() =>
            {
                Run();
            });
        }

        /// <summary>
        /// 初始化需要资源
        /// </summary>
        public NumMachineLinker(IntPtr flpHandle)
        {
            // Stored statically, so the most recently constructed linker decides which panel
            // CreatePic fills.
            flowLayoutPanel1 = flpHandle;
            try
            {
                // If setup throws, the setting is not read; if the filterRatio setting is missing
                // or not a number, the error is logged and filterRatio keeps 0.7.
                VzClientSDKDemo.VzClientSDK.VzLPRClient_Setup();
                filterRatio = double.Parse(ConfigurationManager.AppSettings.Get("filterRatio"));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + ",号牌机配置文件异常");
            }
        }
        public static IntPtr flowLayoutPanel1;
        /// <summary>
        /// DateTimeInfo writes the current time to this label once a second.
        /// </summary>
        public static ToolStripStatusLabel timeLabel;
        public void Stop()
        {
            VzClientSDK.VZLPRClient_StopFindDevice();
            // Video is stopped while devPicMap is locked and isClosing is set before the maps
            // are cleared, which ends the polling loops on their next pass. Every opened device,
            // with or without a picture tile, is closed from ipHandleMap below.
            lock (devPicMap)
            {
                foreach (KeyValuePair<int, IntPtr> devPic in devPicMap)
                {
                    // Handle 0 stands for a failed open and is skipped.
                    if (devPic.Key != 0)
                    {
                        StopPlay(devPic.Key);//Picture停OSD
                    }
                }
                isClosing = true;
                devPicMap.Clear();
            }
            lock (namePicMap)
            {
                namePicMap.Clear();
            }
            lock (ipIdMap)
            {
                ipIdMap.Clear();
            }
            lock (ipHandleMap)
            {
                foreach (int handle in ipHandleMap.Values)
                {
                    VzClientSDK.VzLPRClient_Close(handle);//停设备
                }
                ipHandleMap.Clear();
            }
            // A later Start opens the devices again; their old handles, counters and nodes go.
            lock (handleCallbackMap)
            {
                handleCallbackMap.Clear();
            }
            lock (idCountMap)
            {
                idCountMap.Clear();
            }
            // Clearing data empties the device list that GetMessage exposes until devices are
            // linked again.
            lock (nmMsg.data)
            {
                nmMsg.data.Clear();
            }
        }

        /// <summary>
        /// Updates timeLabel once a second until isClosing is set; the delegate runs on the calling
        /// thread, and any exception ends the loop without a message.
        /// </summary>
        private void DateTimeInfo()
        {
            try
            {
                while (!isClosing)
                {
                    //设置时间显示
                    SetDateTime sdt = delegate ()
                    {
                        timeLabel.Text = DateTime.Now.ToString();
                    };
                    sdt();
                    Thread.Sleep(1000);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Polls one camera every 10 s until shutdown; Normal resets the miss count.
        /// </summary>
        private void UpdateStatus(parkMonitor.entity.NumberMachineNode nmn)
        {
            // GetStatus returns 1 when connected, 0 when not and -1 when the IP has no open
            // handle, so after Stop clears ipHandleMap every check counts as a miss.
            int disconnectCount = 0;
            while (!isClosing)
            {
                if (GetStatus(nmn.ip) == 1)
                {
                    nmn.status = parkMonitor.entity.EnumNumberMachineStatus.Normal;
                    disconnectCount = 0;
                }
                else
                {
                    disconnectCount++;
                    nmn.status = parkMonitor.entity.EnumNumberMachineStatus.Offline;
                    // Only the first miss in a run of misses logs, so one outage prints one line.
                    if (disconnectCount == 1)
                    {
                        Console.WriteLine("正在与ip为 " + nmn.ip + " 的号牌机 进行连接。");
                    }
                    else if (disconnectCount == 30)//5min都连接不上则移除此设备号
                    {
                        // The loop keeps polling after the removal; this method does not add the
                        // node back if the camera answers later.
                        lock (nmMsg.data)
                        {
                            nmMsg.data.Remove(nmn);
                        }
                    }
                }
                Thread.Sleep(10000);
            }

        }
        private void UpdateIpId()
        {

        }
        //抓拍并发送
        private void Run()
        {
            // Each round forces a snapshot on every open device, whose results arrive through
            // OnPlateResult, then sweeps LicBuffer; any exception ends the loop for good.
            try
            {
                while (!isClosing)
                {
                    Thread.Sleep(REFRESHINGTIME);
                    //手动抓拍
                    lock (ipHandleMap)
                    {
                        // ipHandleMap stays locked while the triggers run, so DeviceLink and Stop
                        // wait for the round to finish.
                        foreach (KeyValuePair<string, int> h in ipHandleMap)
                        {
                            ActivateSnap(h.Value);//触发设备进行抓拍，然后在回调中获取显示抓拍后的图片
                        }
                    }
                    lock (LicBuffer)
                    {
                        // The bound reads the live Count, so each dropped node shortens the pass,
                        // and kept nodes go back at the tail as clones. Example: [A, B with empty
                        // ip, C] visits A, then B, drops B and stops, leaving [C, A].
                        for (int linenumber = 0; linenumber < LicBuffer.Count; linenumber++)
                        {
                            parkMonitor.entity.NumberMachineNode node = (parkMonitor.entity.NumberMachineNode)LicBuffer.Dequeue().Clone();
                            // An empty ip is how SetMessage marks an unbound plate, so such nodes
                            // leave the buffer here.
                            if (node.ip != "") //转发号牌
                            {
                                LicBuffer.Enqueue((parkMonitor.entity.NumberMachineNode)node.Clone());
                            }
                        }
                    }
                }
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// 查找设备回调函数，搜到一个设备回调一次 . 接收到此次广播包的设备信息
        /// </summary>
        /// <param name="pStrDev"></param>
        private void FIND_DEVICE_CALLBACK_EX(string pStrDevName, string pStrIPAddr, UInt16 usPort1, UInt16 usPort2, uint SL, uint SH, string netmask, string gateway,
           IntPtr pUserData)
        {
            // ipp takes the address:port form that GetIpEndPoint splits; the port only feeds that
            // parse, since DeviceLink opens port 80. The joined serial and network fields are
            // passed on but not used to link.
            string ipp = pStrIPAddr + ":" + usPort1.ToString();
            string snr = SL.ToString() + ":" + SH.ToString() + ":" + netmask + ":" + gateway;

            DeviceLink(ipp, snr);
        }
        /// <summary>
        /// 设备连接(搜索到就连接，就初始化)，并启动实况回调，着并存储映射ip地址映射到句柄
        /// </summary>
        /// <param name="pStrDev"></param>
        /// <param name="serialNO"></param>
        private void DeviceLink(string pStrDev, string serialNO)
        {
            // A malformed address or port throws out of the discovery callback.
            GetIpEndPoint(pStrDev, out IPEndPoint ipEndPoint);
            string ip = ipEndPoint.Address.ToString();


            // A device that is already open is ignored, so repeated search answers for the same IP
            // link it only once.
            if (ipHandleMap.ContainsKey(ip))
            {
                return;
            }

            int lprHandle = 0;//号牌机句柄
            //连接设备
            lprHandle = VzClientSDK.VzLPRClient_Open(ip, 80, "admin", "admin");
            // Open returns 0 on failure; nothing is stored in that case, so the device is tried
            // again the next time the search reports it.
            if (lprHandle == 0)
            {
                return;
            }
            VzClientSDK.VzLPRClient_SetVideoEncodeType(lprHandle, 0);

            //ipHandleMap设置
            lock (ipHandleMap)
            {
                ipHandleMap.Add(ip, lprHandle);

            }
            #region 
            // The null entry matters because VideoOutput installs OnPlateResult only for handles
            // already present in this map.
            lock (handleCallbackMap)
            {
                //handleCallbackMap设置
                handleCallbackMap.Add(lprHandle, null); //站位目的

            }

            int deviceId = 0;
            lock (ipIdMap)
            {
                // The device number is an app setting keyed by the bare IP; a missing or
                // non-numeric value logs an error, leaves the device out of ipIdMap and
                // idCountMap, and the node keeps id 0.
                if (!ipIdMap.ContainsKey(ip))
                {
                    try
                    {
                        //ipIdMap设置
                        deviceId = int.Parse(ConfigurationManager.AppSettings.Get(ip));
                        ipIdMap.Add(ip, deviceId);
                        lock (idCountMap)
                        {
                            // The counter starts at FILTERINGNUMBER, which FilterLic treats as a
                            // full round, so readings are ignored until GetLicensePlate resets it
                            // to 0.
                            idCountMap.Add(deviceId, FILTERINGNUMBER);
                        }
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("读取号牌机编号映射失败，配置文件填写有误");
                    }
                }
            }
            parkMonitor.entity.NumberMachineNode nmn = new parkMonitor.entity.NumberMachineNode(ip, deviceId, "", "", 1);
            lock (nmMsg.data)
            {
                nmMsg.data.Add(nmn);
            }
            // Each linked device gets its own status loop for this node, running until isClosing
            // is set.
            Task.Factory.StartNew(() =>
            {
                UpdateStatus(nmn);
            });
            #endregion
            // Video and the plate callback start last, after the maps that VideoOutput and
            // CreatePic read have been filled.
            VideoOutput(lprHandle);
        }
        /// <summary>
        /// 开始实况回调
        /// </summary>
        /// <param name="handle"></param>

        private void VideoOutput(int handle)
        {
            // Locks are taken in the order devPicMap, handleCallbackMap, namePicMap; CreatePic
            // takes namePicMap again on the same thread, which C# lock allows.
            try
            {
                lock (devPicMap)
                {
                    lock (handleCallbackMap)
                    {
                        // A device that already has a picture reuses it: the plate callback is
                        // detached, video restarts into the stored window, and OnPlateResult is
                        // attached again.
                        if (devPicMap.ContainsKey(handle))
                        {
                            VzClientSDK.VzLPRClient_SetPlateInfoCallBack(handle, null, IntPtr.Zero, 0);
                            if (devPicMap.TryGetValue(handle, out IntPtr h) && handleCallbackMap.ContainsKey(handle))
                            {
                                VzClientSDK.VzLPRClient_StartRealPlay(handle, h);
                                // The delegate is kept in the static map, so it stays referenced
                                // for as long as the entry exists.
                                handleCallbackMap[handle] = OnPlateResult;
                                VzClientSDK.VzLPRClient_SetPlateInfoCallBack(handle, handleCallbackMap[handle], IntPtr.Zero, 1);
                            }
                        }
                        else
                        {
                            // Otherwise, the first of 20 tile slots whose name is not yet in
                            // namePicMap is tried. A slot whose creation fails stays registered
                            // and the next one is tried, so once all 20 names are taken no video
                            // starts for the device.
                            for (int i = 0; i < 20; i++)
                            {
                                string pictureBoxName = "PictureBox" + Convert.ToString(i);
                                lock (namePicMap)
                                {
                                    if (!namePicMap.ContainsKey(pictureBoxName) && handleCallbackMap.ContainsKey(handle))
                                    {
                                        if (CreatePic(i, handle, out IntPtr h))
                                        {
                                            devPicMap.Add(handle, h);

                                            VzClientSDK.VzLPRClient_SetPlateInfoCallBack(handle, null, IntPtr.Zero, 0);
                                            VzClientSDK.VzLPRClient_StartRealPlay(handle, h);
                                            handleCallbackMap[handle] = OnPlateResult;
                                            VzClientSDK.VzLPRClient_SetPlateInfoCallBack(handle, handleCallbackMap[handle], IntPtr.Zero, 1);
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// 设置广播中的车牌机显示信息
        /// </summary>
        /// <param name="pResult"></param>
        private int OnPlateResult(int handle, IntPtr pUserData, IntPtr pResult, uint uNumPlates, VzClientSDK.VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip)
        {
            // Only non-realtime results are read; realtime ones return 0 with no effect.
            if (eResultType != VzClientSDK.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_REALTIME)
            {
                // pResult points at the plate results; only the first result is read, whatever
                // uNumPlates says.
                VzClientSDK.TH_PlateResult result = (VzClientSDK.TH_PlateResult)Marshal.PtrToStructure(pResult, typeof(VzClientSDK.TH_PlateResult));
                string strresult = new string(result.license);
                // The license field is a fixed-length char array; everything from the first NUL
                // onward is dropped.
                string license = strresult.Split('\0')[0];
                VzClientSDK.VZ_LPR_MSG_PLATE_INFO recv;
                recv = new VzClientSDK.VZ_LPR_MSG_PLATE_INFO();
                recv.plate = license;
                // SetDetail files the plate under the device's IP, which is read back from the SDK
                // by handle.
                SetDetail(recv, Get_IP(handle));

                if (handle == snapshotDevHandle)
                {
                    // The _无_ marker is the one SetDetail treats as no plate; with
                    // enableEmptySnapshot true, as it is initialized, the image is saved either
                    // way.
                    if (enableEmptySnapshot || !license.Contains("_无_"))
                    {
                        // Images go into a per-day folder under the LogPath setting and are named
                        // by IP and time to the second, so two saves from one device within the
                        // same second share a name.
                        string path = ConfigurationManager.AppSettings["LogPath"] + DateTime.Now.ToString("yyyyMMdd") + "\\";
                        if (!System.IO.Directory.Exists(path))
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        string strIP = Get_IP(handle);
                        string photopath = path + strIP + "-" + DateTime.Now.ToString("HH_mm_ss") + ".jpg";
                        //保存图片
                        if (VzClientSDK.VzLPRClient_ImageSaveToJpeg(pImgFull, photopath, 50) != -1)
                        {
                            Console.WriteLine("号牌机" + strIP + "已拍照，图片保存于 " + path);
                        }
                        else
                        {
                            Console.WriteLine("图片保存失败");
                        }
                    }
                    // The request is cleared even when nothing was saved, so one SetMessage
                    // command yields at most one image.
                    snapshotDevHandle = -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// 此函数用于存储号牌信息
        /// </summary>
        /// <param name="plateInformation">详细信息，包括车牌号</param>
        /// <param name="strIP">设备IP</param>
        private void SetDetail(VzClientSDK.VZ_LPR_MSG_PLATE_INFO plateInformation, string strIP)
        {
            // Status is read once before the lock. Every node in data with this IP gets the plate
            // and time, or blanks for a no-plate reading, and FilterLic receives a clone or null.
            int nmStatus = GetStatus(strIP);
            bool have = false;
            int devId = 0;
            // DeviceLink adds nodes and UpdateStatus removes them on other threads.
            lock (nmMsg.data)
            {
                foreach (parkMonitor.entity.NumberMachineNode nn in nmMsg.data)
                {
                    if (nn.ip == strIP)
                    {
                        have = true;
                        if (!plateInformation.plate.Contains("_无_"))
                        {
                            nn.SetLic(strIP, nn.id, plateInformation.plate, DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), nmStatus);
                            //过滤
                            FilterLic(strIP, (parkMonitor.entity.NumberMachineNode)nn.Clone());
                        }
                        else
                        {
                            nn.SetLic(strIP, nn.id, "", "", nmStatus);
                            // Passing null still advances the device's counter in FilterLic, but
                            // adds no vote.
                            FilterLic(strIP, null);
                        }
                    }
                }
            }
            // A device without a node, for example after UpdateStatus removed it, gets a new one
            // here; without a device number devId stays 0 and the node is blank.
            if (!have)
            {
                lock (ipIdMap)
                {
                    if (!plateInformation.plate.Contains("_无_") && ipIdMap.TryGetValue(strIP, out devId))
                    {
                        parkMonitor.entity.NumberMachineNode nn = new parkMonitor.entity.NumberMachineNode(strIP, devId, plateInformation.plate, DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), nmStatus);
                        parkMonitor.entity.NumberMachineNode nnt = (parkMonitor.entity.NumberMachineNode)nn.Clone();
                        nmMsg.data.Add(nnt);
                        FilterLic(strIP, nnt);
                    }
                    else
                    {
                        nmMsg.data.Add(new parkMonitor.entity.NumberMachineNode(strIP, devId, "", "", nmStatus));
                        FilterLic(strIP, null);
                    }
                }
            }
        }

        /// <summary>
        /// Counts plate readings per device in rounds: while the idCountMap counter is below
        /// FILTERINGNUMBER, each reading raises it, and a reading with a plate adds one to that
        /// node's count in filterMap. Once the counts total 4, the key with the highest count is
        /// queued and the counts are cleared. Keys are clones, so equal plates share a count only
        /// as far as the node type's equality makes them equal keys.
        /// </summary>
        private void FilterLic(string ip, parkMonitor.entity.NumberMachineNode nmn)
        {
            int id = 0, statusCount = 0;
            // A device with no number or counter never filters, so its plates never reach
            // LicBuffer.
            // GetLicensePlate resets the counter on another thread.
            lock (idCountMap)
            {
                // A counter of 4 or more means the round is full; readings are dropped until
                // GetLicensePlate sets it back to 0.
                if (ipIdMap.TryGetValue(ip, out id) && idCountMap.TryGetValue(id, out statusCount) && statusCount < FILTERINGNUMBER)
                {
                    Dictionary<parkMonitor.entity.NumberMachineNode, int> plateCounts;
                    if (!filterMap.ContainsKey(ip))
                    {
                        plateCounts = new Dictionary<parkMonitor.entity.NumberMachineNode, int>();
                        filterMap.Add(ip, plateCounts);
                    }
                    else if (!filterMap.TryGetValue(ip, out plateCounts))
                    {
                        return;
                    }
                    else
                    {
                        // A counter of 0 marks a new round, so counts left over from the previous
                        // round are discarded.
                        if (statusCount == 0)
                        {
                            plateCounts.Clear();
                        }
                    }
                    // The counter rises before the null check, so no-plate readings use up the
                    // round too. Example: after a reset to 0, four no-plate readings bring it to 4
                    // and no plate is queued.
                    idCountMap[id] = statusCount + 1;
                    int count = 0;
                    if (nmn != null)
                    {
                        if (plateCounts.ContainsKey(nmn) && plateCounts.TryGetValue(nmn, out count))
                        {
                            plateCounts[nmn] = count + 1;
                        }
                        else
                        {
                            plateCounts.Add(nmn, 1);

                        }
                    }
                    else
                    {
                        return;
                    }

                    //统计总次数，如果达标，进入过滤后的数据产生过程
                    filterCount = 0;
                    foreach (KeyValuePair<parkMonitor.entity.NumberMachineNode, int> nmc in plateCounts)
                    {
                        filterCount += nmc.Value;
                    }
                    // The total can reach 4 only through plate readings, since null readings
                    // return above.
                    if (filterCount >= FILTERINGNUMBER)
                    {
                        lock (LicBuffer)
                        {
                            int max = 0;
                            parkMonitor.entity.NumberMachineNode nt = null;
                            foreach (KeyValuePair<parkMonitor.entity.NumberMachineNode, int> nmc in plateCounts)
                            {
                                // With >=, a later key with an equal count replaces an earlier
                                // one; keys already in LicBuffer and the plate matching
                                // nmMsg.aNode are skipped, so a bound plate is not queued again.
                                if (nmc.Value >= max)
                                {
                                    if (nmc.Key == null)
                                    {
                                        continue;
                                    }
                                    if (!LicBuffer.Contains(nmc.Key))
                                    {
                                        //过滤掉绑定，只留下解绑。
                                        if (nmMsg.aNode != null && nmMsg.aNode.LicenseNum != null && nmMsg.aNode.LicenseNum == nmc.Key.LicenseNum)
                                        { continue; }
                                        max = nmc.Value;
                                        nt = (parkMonitor.entity.NumberMachineNode)nmc.Key.Clone();
                                    }
                                }
                            }
                            if (nt != null)
                            {
                                // The clone takes its id from ipIdMap; if the IP has none, no
                                // plate is queued, but the counts are still cleared below.
                                if (ipIdMap.TryGetValue(nt.ip, out nt.id))
                                {
                                    LicBuffer.Enqueue((parkMonitor.entity.NumberMachineNode)nt.Clone());
                                    // Each queued plate is also announced on the shared all-in-one
                                    // display, together with the device number.
                                    global::Monitor.Monitor.allInOneMachine.DispForAWhile(2, nt.LicenseNum, 25, 1, nt.LicenseNum + "，入场");
                                    global::Monitor.Monitor.allInOneMachine.DispForAWhile(3, "号牌机编号：" + nt.id, 25, 1, "");
                                }
                            }
                        }



                        filterCount = 0;
                        // The counter is left unchanged, so no new round starts until
                        // GetLicensePlate resets it.
                        plateCounts.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 停止LPR流回调
        /// </summary>
        /// <param name="handleInput"></param>
        private void StopPlay(int handleInput)
        {
            if (handleInput != 0)
            {
                VzClientSDK.VzLPRClient_StopRealPlay(handleInput);
            }
        }

        /// <summary>
        /// 传入设备句柄，触发设备开始抓拍
        /// </summary>
        /// <param name="handle"></param>
        private void ActivateSnap(int handle)
        {
            if (handle > 0)
            {
                VzClientSDK.VzLPRClient_ForceTrigger(handle);
            }
        }
        /// <summary>
        /// 通过ip地址和端口生成ipEndPoint对象
        /// </summary>
        /// <param name="ipp"></param>
        /// <param name="ipe"></param>
        void GetIpEndPoint(string ipp, out IPEndPoint ipe)
        {
            // For text A:P, the address is everything before the last colon and the port
            // everything after the first colon, so the two parts agree only when there is a single
            // colon; a bad address or port throws.
            IPAddress ipAddr = IPAddress.Parse(ipp.Remove(ipp.LastIndexOf(':')));
            string port = ipp.Substring(ipp.IndexOf(':') + 1);
            ipe = new IPEndPoint(ipAddr, int.Parse(port));
        }

        /// <summary>
        /// 因为一个设备就建立一个picturebox,这里创建picturebox用于显示
        /// </summary>
        /// <returns></returns>   
        bool CreatePic(int index, int handle, out IntPtr pic)
        {
            // Builds a tile, with a label showing device number and IP above a 179x127 picture,
            // and adds it to the host panel. Returns true with the picture's window handle, or
            // false if the slot name is taken or no handle was obtained.
            pic = IntPtr.Zero;
            Control flp = Control.FromHandle(flowLayoutPanel1);
            PictureBox pb = new PictureBox() { Width = 179, Height = 127, Name = "PictureBox" + Convert.ToString(index) };
            lock (namePicMap)
            {
                if (!namePicMap.ContainsKey(pb.Name))
                {
                    IntPtr picHandle = IntPtr.Zero;
                    try
                    {
                        string ip = Get_IP(handle);
                        int id = 0;
                        // A device without a number is shown as 0.
                        ipIdMap.TryGetValue(ip, out id);

                        TableLayoutPanel tlp = new TableLayoutPanel()
                        {
                            Name = "tlp" + Convert.ToString(id),
                            ColumnCount = 1,
                            RowCount = 2,
                            Size = new Size(185, 168),
                            TabIndex = 3
                        };

                        Label lb_numMachine = new Label()
                        {
                            Text = "编号" + id + "\nIP:" + ip,
                            TextAlign = ContentAlignment.MiddleCenter,
                            Size = new Size(179, 27)
                        };
                        tlp.Controls.Add(pb, 0, 1);
                        tlp.Controls.Add(lb_numMachine, 0, 0);
                        tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
                        tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
                        pb.Click += (object o, EventArgs e) =>
                        {
                            try
                            {
                                // A picture already hosted in a form named
                                // FormNumberMachinePreview does nothing when clicked; elsewhere a
                                // click opens a modal preview with the picture and its tile.
                                if (((PictureBox)o).TopLevelControl.Name != "FormNumberMachinePreview")
                                {
                                    centralController.FormNumberMachinePreview fnm = new centralController.FormNumberMachinePreview("编号" + id + ", IP:" + ip, pb, tlp);
                                    fnm.ShowDialog();
                                }
                            }
                            catch { }
                        };
                        // From a worker thread, such as the discovery callback, the tile is added
                        // through Invoke, which blocks until the UI thread has run it, so
                        // picHandle is set before the return below.
                        if (flp.InvokeRequired)
                        {
                            flp.Invoke(new Action(() =>
                            {
                                flp.Controls.Add(tlp);
                                Control.ControlCollection cc = flp.Controls;
                                try
                                {
                                    // Example: with 3 tiles, rows = (int)sqrt(4) = 2 and columns =
                                    // (int)(3/2 + 1) = 2; each tile gets about width/2.2 and
                                    // height/2.3.
                                    int rows = (int)Math.Sqrt(flp.Controls.Count + 1);
                                    int columns = (int)((double)flp.Controls.Count / rows + 1);
                                    for (int hh = 0; hh < cc.Count; hh++)
                                    {
                                        cc[hh].Width = (int)(flp.Width / (columns * 1.1));
                                        cc[hh].Height = (int)(flp.Height / (rows * 1.15));
                                        Console.WriteLine("flp::" + flp.Width + "," + flp.Height);
                                        Control.ControlCollection tileControls = cc[hh].Controls;
                                        // Controls[0] is the picture and Controls[1] the label, in
                                        // the order they were added to the tile.
                                        if (tileControls.Count == 2)
                                        {
                                            tileControls[0].Width = (int)(cc[hh].Width * 0.95);
                                            tileControls[0].Height = (int)(cc[hh].Height * 0.79);
                                            tileControls[1].Width = (int)(cc[hh].Width * 0.95);
                                            tileControls[1].Height = (int)(cc[hh].Height * 0.20);
                                        }
                                    }
                                    lb_numMachine.BackColor = Color.BurlyWood;
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                }
                                picHandle = pb.Handle;
                            }));
                        }
                        else
                        {
                            // On the UI thread, the bare picture is added without a tile or a
                            // layout pass.
                            flp.Controls.Add(pb);
                            picHandle = pb.Handle;
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }


                    // The name is registered even when creation threw, so a failed slot stays
                    // taken; without a window handle no tile was made and the caller tries the
                    // next slot.
                    namePicMap.Add(pb.Name, picHandle);
                    pic = picHandle;
                    return picHandle != IntPtr.Zero;
                }
                return false;
            }
        }

        /// <summary>
        /// 获取编号为id的设备的号牌，然后把他删除
        /// </summary>
        public string GetLicensePlate(int id)
        {
            // Blocks the caller for up to about 6 s: up to 3 s waiting for the counting round,
            // then up to 3 s searching LicBuffer. Returns the plate of the first node with this
            // id, or an empty string.
            string license = "";
            Task.Factory.StartNew(() =>
            {
                // Waits, releasing idCountMap so FilterLic can count, until the readings raise the
                // counter to 4, or for as many passes as the search below when the device sends
                // none (offline); then a new count starts.
                lock (idCountMap)
                {
                    // A device number with no counter skips the wait and goes straight to the
                    // search.
                    if (idCountMap.ContainsKey(id))
                    {
                        for (int wait = 6; idCountMap[id] < FILTERINGNUMBER && wait-- > 0;)
                        {
                            System.Threading.Monitor.Wait(idCountMap, REFRESHINGTIME);
                        }
                        // Setting 0 begins a new round; FilterLic clears the old counts at the
                        // next reading.
                        idCountMap[id] = 0;
                    }
                }
                parkMonitor.entity.NumberMachineNode nmn = null;

                // Up to 6 passes; each pass rotates through the buffer, removes the first node
                // with this id, and puts the others back at the tail, so a queued plate is
                // returned only once.
                for (int count = 6; nmn == null && count-- > 0;)
                {
                    lock (LicBuffer)
                    {
                        for (int linenumber = 0; linenumber < LicBuffer.Count; linenumber++)
                        {
                            nmn = LicBuffer.Dequeue();
                            if (nmn != null)
                            {
                                if (nmn.id == id)
                                {
                                    license = nmn.LicenseNum;
                                    break;
                                }
                                else
                                {
                                    LicBuffer.Enqueue(nmn);
                                    nmn = null;
                                }
                            }
                        }
                    }
                    Thread.Sleep(REFRESHINGTIME);
                    if (count == 0)
                    {
                        Console.WriteLine("本次未找到号牌");
                    }
                }
            }).Wait();
            return license;
        }

        /// <summary>
        /// 获取特定设备的实况图片
        /// </summary>
        public Image GetImage(int id)
        {
            return null;
        }
        /// <summary>
        /// Returns the shared message object itself, so callers see later changes to data and
        /// aNode.
        /// </summary>
        public parkMonitor.entity.AbstractMessage GetMessage()
        {
            return nmMsg;
        }

        /// <summary>
        /// 解绑
        /// </summary>
        public void SetMessage(parkMonitor.entity.AbstractMessage message)
        {
            // Handles two message kinds: a NumberMachineMessage whose aNode has an empty ip
            // unbinds that plate, and a Command picks the device whose next result OnPlateResult
            // saves as an image. Types must match exactly, so subclasses are ignored.
            if (message.GetType().Equals(typeof(parkMonitor.entity.NumberMachineMessage)))
            {
                parkMonitor.entity.NumberMachineNode nmn = ((parkMonitor.entity.NumberMachineMessage)message).aNode;
                lock (LicBuffer)
                {
                    if (nmn != null && nmn.ip != null && nmn.ip == "")
                    {
                        // If the plate is the bound one in nmMsg.aNode, it is requeued with an
                        // empty ip and the binding is cleared; Run then removes it on a later
                        // round.
                        if (nmMsg != null && nmMsg.aNode != null && nmMsg.aNode.LicenseNum == nmn.LicenseNum)
                        {
                            nmMsg.aNode.ip = "";
                            LicBuffer.Enqueue((parkMonitor.entity.NumberMachineNode)nmMsg.aNode.Clone());
                            nmMsg.aNode = null;
                        }
                        else
                        {
                            // Otherwise, the first queued node with the same plate gets an empty
                            // ip; the scan stops there, so the buffer is only partly rotated.
                            for (int linenumber = 0; linenumber < LicBuffer.Count; linenumber++)
                            {
                                parkMonitor.entity.NumberMachineNode nmnode = LicBuffer.Dequeue();
                                if (nmnode.LicenseNum == nmn.LicenseNum)
                                {
                                    nmnode.ip = "";
                                    LicBuffer.Enqueue(nmnode);
                                    break;
                                }
                                else
                                {
                                    LicBuffer.Enqueue(nmnode);
                                }
                            }
                        }
                    }
                }
            }
            if (message.GetType().Equals(typeof(parkMonitor.entity.Command)))
            {
                parkMonitor.entity.Command recv = (parkMonitor.entity.Command)message;
                // An id of 0 is treated as a parameter error.
                if (recv != null && recv.id != 0)
                {
                    int c;
                    lock (ipIdMap)
                    {
                        // Looks up the IP with this device number, then its open handle; with no
                        // open handle, snapshotDevHandle is left unchanged.
                        foreach (KeyValuePair<string, int> h in ipIdMap)
                        {
                            c = 0;
                            if (h.Value == recv.id)
                            {
                                if (ipHandleMap.TryGetValue(h.Key, out c))
                                {
                                    //存储snashotDevHandle贞的设备
                                    snapshotDevHandle = c;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Console.WriteLine("参数错误，图片未保存");
                }
            }
        }

        /// <summary>
        /// 获取设备连接状态
        /// </summary>
        /// <param name="devIP"></param>
        /// <returns></returns>
        private int GetStatus(string devIP)
        {
            // Returns the SDK's connection flag, which UpdateStatus reads as connected when it is
            // 1, or -1 when the IP has no handle, such as before linking or after Stop.
            if (ipHandleMap.TryGetValue(devIP, out int handle))
            {
                byte isConnect = 0;
                VzClientSDK.VzLPRClient_IsConnected(handle, ref isConnect);
                return isConnect;
            }
            return -1;
        }

        /// <summary>
        /// 通过句柄获取设备IP
        /// </summary>
        /// <param name="lprHandle"></param>
        /// <returns></returns>
        private string Get_IP(int lprHandle)
        {
            // The SDK fills a 32-byte buffer; it is decoded with the system default code page and
            // trailing NULs are trimmed, giving the same IP text used as the key in ipHandleMap
            // and ipIdMap.
            byte[] data = new byte[32];
            int size = 32;
            VzClientSDK.VzLPRClient_GetDeviceIP(lprHandle, ref data[0], size);
            string text = System.Text.Encoding.Default.GetString(data);
            return text.TrimEnd('\0');
        }
        /// <summary>
        /// True only for a node with a non-empty ip other than "used" and a non-empty plate.
        /// </summary>
        private bool NodeValidation(parkMonitor.entity.NumberMachineNode node)
        {
            if (node != null && node.ip != null && node.ip != "" && node.ip != "used" && node.LicenseNum != null && node.LicenseNum != "")
            {
                return true;
            }
            return false;
        }
    }
}
