/*
 * Converts objects to UTF-8 JSON bytes with Json.NET and back, and decoding tolerates receive
 * buffers padded with zero bytes.
 */
using Newtonsoft.Json;
using System.Text;

namespace parkMonitor.Tools
{
    /// <summary>
    /// 对象与UTF-8 JSON字节之间的转换
    /// </summary>
    public class JsonByByteToObjectTools
    {
        public static byte[] ObjToJsonByte(object obj)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj));
        }

        /// <summary>
        /// 接收缓冲区末尾补零的部分不属于JSON，先去掉
        /// </summary>
        public static T JsonByteToObj<T>(byte[] data)
        {
            string json = Encoding.UTF8.GetString(data).TrimEnd('\0');
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
