namespace parkMonitor.entity
{
    /// <summary>
    /// 各模块之间传递的消息
    /// </summary>
    public abstract class AbstractMessage
    {
    }
}
