// PLC 数据块的字节布局（S7 惯例：Int 为 2 字节、DInt 为 4 字节，均为大端；号牌字符按文字顺序存放）。
// 终端与车位的编号不占字节：块中第 i 个记录（从 0 起）即编号 i+1。
//
// 主控块（plcDatablockId 第一项），14 字节：
//   0 terminalID        Int   当前流程所属终端编号
//   2 parkingRunning    Int   1 停车流程进行中
//   4 fetchingRunning   Int   1 取车流程进行中
//   6 processCompleted  Int   1 总流程完成
//   8 processStopped    Int   1 流程中止
//  10 numMachineLaunch  Int   号牌机启动指令，清零后停车流程继续
//  12 licenseReceived   Int   中控写：号牌获取结果（ServerInfo）
//
// 终端块（第二项），每个终端 36 字节，终端 k 起于 (k-1)*36：
//   0 terminalStatus    Int   1 终端可用
//   2 groundStatus      Int   1 地感有车
//   4 numMachineLaunch  Int   1 请求号牌机识别号牌
//   6 btnStatus         Int   0 无按键，1 会员，2 非会员（中控以 Button 写入清零）
//   8 receiptNum        DInt  凭证号，0 为无
//  12 licenseCodeA      DInt  会员用户号
//  16 licenseCodeB      4 字符 会员号牌：前 2 个为省份映射码（numberplatemapping.mappedString），后接号牌
//  20 licenseCodeC      4 字符
//  24 licenseCodeD      4 字符，不足补 0
//  28 licVerification   Int   中控写：0 未验证，1 通过，2 未通过
//  30 parkingFee        Int   中控写：停车费用，32767 为清除
//  32 paymentStatus     Int   支付状态
//  34 userType          Int   中控写：用户类型
//
// 车位块（第三项），每个车位 12 字节，车位 k 起于 (k-1)*12：
//   0 spaceStatus       Int   0 空闲，1 占用，2 已预约，3 不可用
//   2 floorNo           Int
//   4 coordX            Int
//   6 coordY            Int
//   8 receiptNum        DInt  停于此处车辆的凭证号
namespace PLCS7
{
    /// <summary>
    /// 主控块
    /// </summary>
    public struct MainBlockStru
    {
        public short terminalID;
        public short parkingRunning;
        public short fetchingRunning;
        public short processCompleted;
        public short processStopped;
        public short numMachineLaunch;
        public short licenseReceived;
    }

    /// <summary>
    /// 终端块中的一个终端
    /// </summary>
    public struct TerminalStru
    {
        public short terminalID;
        public short terminalStatus;
        public short groundStatus;
        public short numMachineLaunch;
        public short btnStatus;
        public int receiptNum;
        public int licenseCodeA;
        public int licenseCodeB;
        public int licenseCodeC;
        public int licenseCodeD;
        public short licVerification;
        public short parkingFee;
        public short paymentStatus;
        public short userType;
    }

    /// <summary>
    /// 车位块中的一个车位
    /// </summary>
    public struct ParkingSpaceStru
    {
        public int parkingSpace;
        public short spaceStatus;
        public short floorNo;
        public short coordX;
        public short coordY;
        public int receiptNum;
    }
}
