// 替身：代替西门子 S7 PLC 通讯库 S7.Net（S7netplus）及 PLC 本身，只含 PLCLinker 所用的成员。
// PLC 在此无法接入，每个数据块的字节存于工作目录下的文件 plc/DB<n>.bin（读取时文件不够长则以零补足），
// 人或测试在程序运行时改写这些文件，即是终端与 PLC 报来的数据；写入只改写所写的那几个字节。
// 只连接本机地址（127.x.x.x）上的 PLC，其他地址 Open 抛出 PlcException。
using System;
using System.IO;
using System.Net;

namespace S7.Net
{
    public enum CpuType
    {
        S71500 = 40
    }

    public enum DataType
    {
        DataBlock = 132
    }

    public class PlcException : Exception
    {
        public PlcException(string message) : base(message)
        {
        }
    }

    public class Plc
    {
        /// <summary>
        /// 数据块文件所在目录
        /// </summary>
        private const string PLC_DIR = "plc";

        public string IP { get; private set; }
        public bool IsConnected { get; private set; }

        /// <summary>
        /// cpu, rack and slot are ignored here; S7.Net uses rack and slot to address the CPU when
        /// it opens the connection.
        /// </summary>
        public Plc(CpuType cpu, string ip, short rack, short slot)
        {
            IP = ip;
        }

        public void Open()
        {
            IPAddress address;
            if (!IPAddress.TryParse(IP, out address) || !IPAddress.IsLoopback(address))
            {
                throw new PlcException("无法连接PLC " + IP);
            }
            Directory.CreateDirectory(PLC_DIR);
            IsConnected = true;
        }

        /// <summary>
        /// dataType is ignored and the data-block file is always used, whereas S7.Net reads the
        /// memory area that dataType names.
        /// </summary>
        public byte[] ReadBytes(DataType dataType, int db, int startByteAdr, int count)
        {
            byte[] data = new byte[count];
            using (FileStream fs = OpenBlock(db))
            {
                if (fs.Length < startByteAdr + count)
                {
                    fs.SetLength(startByteAdr + count);
                }
                fs.Seek(startByteAdr, SeekOrigin.Begin);
                int read = 0, n;
                while (read < count && (n = fs.Read(data, read, count - read)) > 0)
                {
                    read += n;
                }
            }
            return data;
        }

        public void WriteBytes(DataType dataType, int db, int startByteAdr, byte[] value)
        {
            using (FileStream fs = OpenBlock(db))
            {
                fs.Seek(startByteAdr, SeekOrigin.Begin);
                fs.Write(value, 0, value.Length);
            }
        }

        private FileStream OpenBlock(int db)
        {
            if (!IsConnected)
            {
                throw new PlcException("PLC未连接");
            }
            return new FileStream(Path.Combine(PLC_DIR, "DB" + db + ".bin"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        }
    }
}
