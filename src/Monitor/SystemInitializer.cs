/*
 * Brings the system up in stages on one thread: it reads the app settings into Monitor's statics,
 * connects the PLC with retries, builds both database pools and starts the web server. It then
 * loads the payment scheme and starts the plate-reader linker, the display broadcaster, the
 * adverts and the terminal. When an early stage fails, Init posts a notification and returns,
 * leaving Monitor.initializeState at the last stage it finished. Stop shuts down whichever of
 * these components were created.
 */
using parkMonitor.language;
using parkMonitor.LOG;
using parkMonitor.model;
using parkMonitor.tools;
using System;
using System.Configuration;
using WebServer;

namespace Monitor
{
    class SystemInitializer
    {
        internal void Init(IntPtr flpHandle)
        {
            Log.WriteLog(LogType.process, LogFile.INFO, "***************** 初始化开始 ****************");

            bool result = false;
            int retryCount = 0;
            string remoteDBConnStr = "", localDBConnStr = "";
            int connectTimeout = 0;

            // Times the whole sequence. The interval is printed only when every stage succeeds.
            MyTimer timer = new MyTimer();
            timer.StartTiming();
            try
            {
                //***************************初始化******************************
                Monitor.SetNotification("读取配置文件中...");

                ////-----------1.读取配置文件
                retryCount = Convert.ToInt32(ConfigurationManager.AppSettings.Get("retryCount"));
                // Convert.ToInt32 turns a missing setting into 0, so an absent retryCount means
                // PLCInit makes no connect attempt.
                remoteDBConnStr = ConfigurationManager.AppSettings.Get("remoteDBConnStr");
                localDBConnStr = ConfigurationManager.AppSettings.Get("localDBConnStr");
                connectTimeout = Convert.ToInt32(ConfigurationManager.AppSettings.Get("DBtimeout"));

                Monitor.plcIPAddr = ConfigurationManager.AppSettings.Get("plcIpAddress");
                Monitor.plcRack = Convert.ToInt32(ConfigurationManager.AppSettings.Get("plcRack"));
                Monitor.plcSlot = Convert.ToInt32(ConfigurationManager.AppSettings.Get("plcSlot"));
                // An absent plcDatablockId makes Split throw on null, which lands in the catch
                // below as a configuration failure.
                Monitor.plcDatablockConfig = ConfigurationManager.AppSettings.Get("plcDatablockId").Split(new char[] { ',' });
                Monitor.plcTerminalCount = Convert.ToInt32(ConfigurationManager.AppSettings.Get("plcTerminalCount"));
                Monitor.plcParkingSpaceCount = Convert.ToInt32(ConfigurationManager.AppSettings.Get("plcParkingSpaceCount"));
                Monitor.plcRefreshInterval = Convert.ToInt32(ConfigurationManager.AppSettings.Get("plcRefreshInterval"));
                Monitor.webPort = Convert.ToInt32(ConfigurationManager.AppSettings.Get("webPort"));

                //--------------读取车库基本信息、配置信息
                Monitor.garageID = Convert.ToInt32(ConfigurationManager.AppSettings.Get("garageID"));

                Monitor.advertPath = ConfigurationManager.AppSettings.Get("advertPath");

                // Reached only if every setting parsed. Any exception jumps to the catch with
                // initializeState still 0.
                Monitor.initializeState = 1;
                result = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("初始化，" + e.Message);
                // A config failure leaves initializeState at 0; it is logged and posted like the
                // other failed stages.
                Log.WriteLog(LogType.process, LogFile.ERROR, "初始化，" + e.Message);
                Monitor.SetNotification("配置文件读写异常");
                return;
            }

            //--------------2.初始化PLC
            Monitor.SetNotification("初始化PLC连接...");
            // A retryCount of 0 or less never tries at all.
            result &= PLCInit(retryCount);
            if (!result)
            {
                Monitor.SetNotification("PLC连接失败，请检查设备");
                return;
            }

            Monitor.initializeState = 2;

            //--------------4.远程数据库对象初始化：连接池初始化
            Monitor.SetNotification("初始化数据库...");
            // Both handles are assigned before pooling starts, so they are non-null even when
            // pooling fails.
            Monitor.remoteDBOper = new db.DBOperation(remoteDBConnStr, connectTimeout);
            Monitor.localDBOper = new db.DBOperation(localDBConnStr, connectTimeout);

            result &= Monitor.remoteDBOper.InitConnPooling(10);
            // && skips the local pool when the remote pool failed, so InitConnPooling is never
            // called on localDBOper in that case.
            result = result && Monitor.localDBOper.InitConnPooling(10);
            if (!result)
            {
                Monitor.SetNotification("数据库初始化异常");
                return;
            }

            Monitor.initializeState = 3;

            Monitor.SetNotification("初始化云端连接...");
            //---------------开启webserver功能
            Monitor.webServer = new CentralForWeb();
            // A web server that fails to start stops initialization with initializeState still at
            // 3.
            result &= Monitor.webServer.Start(Monitor.webPort);
            if (!result)
            {
                Monitor.SetNotification("webServer初始化异常");
                return;
            }


            Monitor.initializeState = 4;

            // From here on, no step's return value feeds result, so each of the remaining
            // components starts whether or not the one before it succeeded.
            Monitor.SetNotification("读取计费策略...");
            centralController.model.PaymentScheme.ins = centralController.model.PaymentScheme.GetCurrentPaymentScheme(1);

            Monitor.SetNotification("扫描已接入号牌机...");
            Monitor.numMachineLinker = new NumMachine.NumMachineLinker(flpHandle);
            Monitor.numMachineLinker.Start();

            //--------------10.开启allInOne显示屏程序
            Monitor.SetNotification("初始化屏显...");
            allInOneMachine.BroadcastLinker.Start();
            Monitor.allInOneMachine = allInOneMachine.BroadcastLinker.ins;

            //--------------广告管理初始化
            Monitor.advertMgr = new centralController.advert.AdvertManager();
            // The boolean is discarded, so a failure to load adverts does not stop initialization.
            AdvertMgrInit(retryCount);

            Terminal.Terminal.Start();

            if (!result)
            {
                return;
            }


            Monitor.initializeState = 5;
            timer.EndTiming();
            Console.WriteLine("初始化耗时：" + timer.GetInterval().TotalSeconds);
            Log.WriteLog(LogType.process, LogFile.INFO, "初始化完成");

            switch (Monitor.initializeState)
            {
                case 0:
                    Console.WriteLine("配置文件读写异常");
                    Monitor.SetNotification("配置文件读写异常");
                    break;
                case 1:
                    Console.WriteLine("PLC初始化异常");
                    Monitor.SetNotification("PLC初始化异常");
                    break;
                case 2:
                    Console.WriteLine("数据库初始化异常");
                    Monitor.SetNotification("数据库初始化异常");
                    break;
                case 3:
                    Console.WriteLine("webServer初始化异常");
                    Monitor.SetNotification("webServer初始化异常");
                    break;
                case 4:
                    Console.WriteLine("其他异常");
                    Monitor.SetNotification("其他异常");
                    break;
                case 5:
                    Console.WriteLine("初始化成功");
                    // Clearing first removes the progress lines, so the success message is left as
                    // the only entry.
                    Monitor.SetNotification("clear");
                    Monitor.SetNotification("初始化成功");
                    break;
            }
        }

        /// <summary>
        /// Each loop pass does one action: build the linker and connect it if it is absent, return
        /// true if it is connected, otherwise try to reconnect. A connect on the last pass is
        /// checked after the loop.
        /// </summary>
        internal bool PLCInit(int retryCount)
        {
            int remainCount = retryCount;

            // Runs exactly retryCount passes. With 3, pass 1 builds and connects, and passes 2 and
            // 3 each return true if connected or else reconnect.
            while (remainCount-- > 0)
            {
                if (Monitor.PLC == null)
                {
                    //初始化plc对象，并连接plc
                    Monitor.PLC = new PLCS7.PLCLinker(S7.Net.CpuType.S71500, Monitor.plcIPAddr, (short)Monitor.plcRack, (short)Monitor.plcSlot,
                                              int.Parse(Monitor.plcDatablockConfig[0]), int.Parse(Monitor.plcDatablockConfig[1]), int.Parse(Monitor.plcDatablockConfig[2]),
                                                    Monitor.plcTerminalCount, Monitor.plcParkingSpaceCount);
                    Monitor.PLC.PLCConnect();
                }
                else
                {
                    if (Monitor.PLC.isConnected)
                    {
                        return true;
                    }
                    else
                    {
                        // The result of PLCConnect is not checked; the next pass, or the check after
                        // the loop, reads isConnected instead.
                        Monitor.PLC.PLCConnect();
                    }
                }
            }
            // Also false when retryCount was 0 or less and no linker existed beforehand.
            return Monitor.PLC != null && Monitor.PLC.isConnected;
        }

        internal bool AdvertMgrInit(int retryCount)
        {
            string info = "";
            int remainCount = retryCount;
            // Calls UpdateAdvert back to back with no delay, up to retryCount times. The info text
            // it returns is not used.
            while (remainCount-- > 0)
            {
                if (Monitor.advertMgr != null && Monitor.advertMgr.UpdateAdvert(out info))
                {
                    return true;
                }
            }
            return false;
        }

        internal void Stop()
        {
            // Each part is null-checked because Init may have returned before creating it.
            // Terminal.Stop is called unconditionally.
            if (Monitor.numMachineLinker != null)
                Monitor.numMachineLinker.Stop();

            if (Monitor.webServer != null)
                Monitor.webServer.Stop();

            if (Monitor.remoteDBOper != null)
                Monitor.remoteDBOper.DBClose();
            if (Monitor.localDBOper != null)
                Monitor.localDBOper.DBClose();

            Terminal.Terminal.Stop();
        }
    }
}
