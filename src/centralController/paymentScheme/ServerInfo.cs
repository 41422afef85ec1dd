namespace centralController.paymentScheme
{
    /// <summary>
    /// 与 PLC 及数据库约定的状态值
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// 终端 licVerification 与主控块 licenseReceived 的号牌验证结果
        /// </summary>
        public enum AuthenticationCode
        {
            //未验证
            NoValid = 0,
            Valid = 1,
            Invalid = 2
        }

        /// <summary>
        /// 主控块 fetchingRunning
        /// </summary>
        public enum FetchingRunningStatus
        {
            //取车流程进行中
            Valid = 1
        }

        /// <summary>
        /// vehicle 表 vehiclepParkState
        /// </summary>
        public enum ParkingStatus
        {
            Free = 0,
            Parking = 1
        }

        /// <summary>
        /// 未按会员或非会员键时写入 licenseReceived 的值
        /// </summary>
        public enum ServerPriorityStatus
        {
            Free = 0
        }

        /// <summary>
        /// 主控块 licenseReceived
        /// </summary>
        public enum TransactionStatus
        {
            //未获得号牌，与 AuthenticationCode.Invalid 同值，终端按未通过处理
            InvalidReceive = 2
        }

        /// <summary>
        /// 主控块 numMachineLaunch
        /// </summary>
        public enum NumberMachineStartResetStatus
        {
            //号牌机启动指令已清零
            Valid = 0
        }

        /// <summary>
        /// 主控块 parkingRunning
        /// </summary>
        public enum ParkingFinishedStatus
        {
            //停车流程进行中，等待总流程完成
            Valid = 1
        }

        /// <summary>
        /// 停车记录插入后写入 vehicle 表 vehiclepParkState 的值
        /// </summary>
        public enum ParkingStatusInUpdateVhcState
        {
            //已停入
            IsParking = 1
        }
    }

    /// <summary>
    /// 终端 btnStatus，0 为未按键
    /// </summary>
    public enum ButtonDefine
    {
        Vip = 1,
        NonVip = 2
    }
}
