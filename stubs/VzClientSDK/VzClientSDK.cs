// 替身：代替号牌机（车牌识别相机）厂商 SDK 的 C# 封装 VzClientSDK（原为对其原生库的 P/Invoke）。
// 相机在此无法接入，故以文件代替：工作目录下每个 cameras/<ip>.txt 即一台该 IP 的相机（端口 80），
// 文件内容为其前方的号牌（空文件：无车牌，报为 "_无_"）。抓拍回调号牌，存图写空白 JPEG，实况只把窗口涂成纯色。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VzClientSDKDemo
{
    public class VzClientSDK
    {
        /// <summary>
        /// 相机文件所在目录
        /// </summary>
        private const string CAMERA_DIR = "cameras";

        public enum VZ_LPRC_RESULT_TYPE
        {
            VZ_LPRC_RESULT_REALTIME,
            VZ_LPRC_RESULT_FORCE_TRIGGER
        }

        /// <summary>
        /// 号牌以 char[] 传递：.NET 按 UTF-16 编组，mono 按 UTF-8 编组，两者都保留汉字
        /// （mono 下 CharSet.Unicode 反而把每个字符截成一个字节）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TH_PlateResult
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U2)]
            public char[] license;
        }

        public struct VZ_LPR_MSG_PLATE_INFO
        {
            public string plate;
        }

        public delegate void VZLPRC_FIND_DEVICE_CALLBACK_EX(string pStrDevName, string pStrIPAddr, ushort usPort1, ushort usPort2, uint SL, uint SH, string netmask, string gateway, IntPtr pUserData);

        public delegate int VZLPRC_PLATE_INFO_CALLBACK(int handle, IntPtr pUserData, IntPtr pResult, uint uNumPlates, VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip);

        private class Device
        {
            public string ip;
            public VZLPRC_PLATE_INFO_CALLBACK callback;
            public IntPtr userData;
        }

        private static Dictionary<int, Device> devices = new Dictionary<int, Device>();
        /// <summary>
        /// 待回调的识别结果，由一个回调线程依次执行
        /// </summary>
        private static BlockingCollection<Action> callbacks = new BlockingCollection<Action>();

        static VzClientSDK()
        {
            new Thread(() =>
            {
                foreach (Action callback in callbacks.GetConsumingEnumerable())
                {
                    try
                    {
                        callback();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("号牌回调异常，" + e.Message);
                    }
                }
            }) { IsBackground = true }.Start();
        }
        private static int lastHandle = 0;
        /// <summary>
        /// 搜索的代数，每次开始或停止搜索加一，旧的搜索线程随之结束
        /// </summary>
        private static int findGeneration = 0;

        /// <summary>
        /// Does nothing and returns 0 in this stub, whereas the SDK initialises its native library
        /// here.
        /// </summary>
        public static int VzLPRClient_Setup()
        {
            return 0;
        }

        /// <summary>
        /// 搜索设备：每秒查看一次相机目录，每台新出现的相机回调一次，直到 StopFindDevice
        /// </summary>
        public static int VZLPRClient_StartFindDeviceEx(VZLPRC_FIND_DEVICE_CALLBACK_EX func, IntPtr pUserData)
        {
            int generation = Interlocked.Increment(ref findGeneration);
            new Thread(() =>
            {
                HashSet<string> found = new HashSet<string>();
                while (generation == findGeneration)
                {
                    if (Directory.Exists(CAMERA_DIR))
                    {
                        foreach (string file in Directory.GetFiles(CAMERA_DIR, "*.txt"))
                        {
                            string ip = Path.GetFileNameWithoutExtension(file);
                            if (generation == findGeneration && found.Add(ip))
                            {
                                // Every camera is reported on port 80 with a fixed name, netmask
                                // and zero serial numbers, and with its own IP as the gateway; the
                                // SDK reports what each device announces.
                                func("camera", ip, 80, 80, 0, 0, "255.255.255.0", ip, pUserData);
                            }
                        }
                    }
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true }.Start();
            return 0;
        }

        public static int VZLPRClient_StopFindDevice()
        {
            Interlocked.Increment(ref findGeneration);
            return 0;
        }

        /// <summary>
        /// 打开设备，相机文件存在时返回大于0的句柄，否则返回0
        /// </summary>
        public static int VzLPRClient_Open(string pStrIP, ushort wPort, string pStrUserName, string pStrPassword)
        {
            // wPort, the user name and the password are ignored here; the SDK logs in to the
            // device at that address and port with them.
            if (!File.Exists(CameraFile(pStrIP)))
            {
                return 0;
            }
            lock (devices)
            {
                devices.Add(++lastHandle, new Device { ip = pStrIP });
                return lastHandle;
            }
        }

        public static int VzLPRClient_Close(int handle)
        {
            lock (devices)
            {
                return devices.Remove(handle) ? 0 : -1;
            }
        }

        /// <summary>
        /// Only checks the handle in this stub; the SDK sets the camera's video encoding to
        /// cEncodeType.
        /// </summary>
        public static int VzLPRClient_SetVideoEncodeType(int handle, int cEncodeType)
        {
            return GetDevice(handle) != null ? 0 : -1;
        }

        /// <summary>
        /// bEnableImage is ignored: callbacks here always get zero image pointers, where the SDK
        /// can pass the full and plate-clip images.
        /// </summary>
        public static int VzLPRClient_SetPlateInfoCallBack(int handle, VZLPRC_PLATE_INFO_CALLBACK func, IntPtr pUserData, int bEnableImage)
        {
            Device device = GetDevice(handle);
            if (device == null)
            {
                return -1;
            }
            device.callback = func;
            device.userData = pUserData;
            return 0;
        }

        /// <summary>
        /// 强制抓拍：读出相机文件里的号牌，以非实时结果回调
        /// </summary>
        public static int VzLPRClient_ForceTrigger(int handle)
        {
            Device device = GetDevice(handle);
            if (device == null || !File.Exists(CameraFile(device.ip)))
            {
                return -1;
            }
            string plate = File.ReadAllText(CameraFile(device.ip)).Trim();
            if (plate == "")
            {
                plate = "_无_";
            }
            VZLPRC_PLATE_INFO_CALLBACK callback = device.callback;
            if (callback != null)
            {
                //如相机一样，识别结果稍后在 SDK 自己的回调线程上依次回调，回调中的异常不传回调用者
                callbacks.Add(() =>
                {
                    TH_PlateResult result = new TH_PlateResult { license = new char[16] };
                    plate.CopyTo(0, result.license, 0, Math.Min(plate.Length, result.license.Length - 1));
                    int size = Marshal.SizeOf(typeof(TH_PlateResult));
                    IntPtr pResult = Marshal.AllocHGlobal(size);
                    try
                    {
                        //先清零：mono 只写号牌本身的字节，其后须为0才读得回原号牌
                        Marshal.Copy(new byte[size], 0, pResult, size);
                        Marshal.StructureToPtr(result, pResult, false);
                        callback(handle, device.userData, pResult, 1, VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_FORCE_TRIGGER, IntPtr.Zero, IntPtr.Zero);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(pResult);
                    }
                });
            }
            return 0;
        }

        /// <summary>
        /// 相机文件存在即为已连接
        /// </summary>
        public static int VzLPRClient_IsConnected(int handle, ref byte pStatus)
        {
            Device device = GetDevice(handle);
            pStatus = (byte)(device != null && File.Exists(CameraFile(device.ip)) ? 1 : 0);
            return device != null ? 0 : -1;
        }

        /// <summary>
        /// 把设备IP写入调用者的缓冲区（以0结尾）
        /// </summary>
        public static int VzLPRClient_GetDeviceIP(int handle, ref byte ip, int max_count)
        {
            Device device = GetDevice(handle);
            if (device == null)
            {
                return -1;
            }
            byte[] bytes = Encoding.ASCII.GetBytes(device.ip);
            int i = 0;
            for (; i < bytes.Length && i < max_count - 1; i++)
            {
                Unsafe.Add(ref ip, i) = bytes[i];
            }
            Unsafe.Add(ref ip, i) = 0;
            return 0;
        }

        /// <summary>
        /// 实况：没有视频，只把窗口涂成纯色
        /// </summary>
        public static int VzLPRClient_StartRealPlay(int handle, IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            if (GetDevice(handle) == null || control == null)
            {
                return -1;
            }
            control.BeginInvoke(new Action(() =>
            {
                control.BackColor = Color.DimGray;
            }));
            return handle;
        }

        /// <summary>
        /// Does nothing in this stub; the SDK stops the live video that StartRealPlay opened.
        /// </summary>
        public static int VzLPRClient_StopRealPlay(int hRealHandle)
        {
            return 0;
        }

        /// <summary>
        /// 存图：写一张空白的 JPEG 到 pFullPathName
        /// </summary>
        public static int VzLPRClient_ImageSaveToJpeg(IntPtr pImgInfo, string pFullPathName, int nQuality)
        {
            // pImgInfo and nQuality are ignored here; the SDK encodes the image that pImgInfo
            // points to at quality nQuality.
            try
            {
                //调用者按 Windows 写路径（'\\' 分隔）并已建好其目录；在本机换成本机的分隔符，目录随之另建
                string path = pFullPathName.Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                using (Bitmap bitmap = new Bitmap(320, 240))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.DimGray);
                    }
                    bitmap.Save(path, ImageFormat.Jpeg);
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static string CameraFile(string ip)
        {
            return Path.Combine(CAMERA_DIR, ip + ".txt");
        }

        private static Device GetDevice(int handle)
        {
            lock (devices)
            {
                devices.TryGetValue(handle, out Device device);
                return device;
            }
        }
    }
}
