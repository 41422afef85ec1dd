/*
 * Carries only a machine number; the action is implied by the type itself.
 */
namespace parkMonitor.entity
{
    /// <summary>
    /// 对编号为id的号牌机的指令（抓拍）
    /// </summary>
    public class Command : AbstractMessage
    {
        public int id;
    }
}
