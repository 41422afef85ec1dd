/*
 * NumberMachineNode casts raw integers here; values other than 0 and 1 stay unnamed.
 */
namespace parkMonitor.entity
{
    /// <summary>
    /// 号牌机状态，与连接状态值一致：1在线
    /// </summary>
    public enum EnumNumberMachineStatus
    {
        Offline = 0,
        Normal = 1
    }
}
