/*
 * Declares number-machine linker start and stop, per-id plate and image lookup, and message
 * exchange.
 */
using System.Drawing;

namespace NumMachine
{
    public interface INumMachineLinker
    {
        void Start();
        void Stop();
        string GetLicensePlate(int id);
        Image GetImage(int id);
        parkMonitor.entity.AbstractMessage GetMessage();
        void SetMessage(parkMonitor.entity.AbstractMessage message);
    }
}
