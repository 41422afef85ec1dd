using System.Collections.Generic;

namespace PLCS7
{
    /// <summary>
    /// 写入 PLC 的数据类别
    /// </summary>
    public enum PLCDataType
    {
        //终端：身份验证、费用、支付状态、用户类型；MainBlockStru 则为主控块的号牌获取结果
        Terminal,
        //终端按键状态
        Button
    }

    public abstract class AbstractPLCLinker
    {
        public abstract bool isConnected { get; }

        public abstract bool PLCConnect();

        /// <summary>
        /// TerminalStru 按 type 写入其终端的对应字段，MainBlockStru 写入 licenseReceived；失败返回 false
        /// </summary>
        public abstract bool WriteToPLC(object data, PLCDataType type);

        //以下读取失败时抛出异常
        public abstract MainBlockStru ReadMainBlock();

        public abstract List<TerminalStru> ReadTerminals();

        public abstract List<ParkingSpaceStru> ReadParkingSpaces();
    }
}
