/*
 * Declares the monitor contract: notifications, space counts, and start and stop.
 */
namespace Monitor
{
    public interface IMonitor
    {
        string GetNotification();
        int GetFreeSpaceCount(int state);
        int GetBookableSpaceCount();
        void Start();
        void Stop();
    }
}
