namespace parkMonitor.entity
{
    /// <summary>
    /// 与云端之间的消息，cmd：'0'上线，'a'预约，'b'，'c'广告更新
    /// </summary>
    public class MessageUTF8 : AbstractMessage
    {
        public char cmd;
        /// <summary>
        /// 预约时间
        /// </summary>
        public string bookTime;
        /// <summary>
        /// 预约时长（小时）
        /// </summary>
        public int bookLength;
    }
}
