/*
 * Declares the web server contract: start on a port, stop, and two booking operations.
 */
namespace WebServer
{
    public interface IWebServer
    {
        bool Start(int port);
        void Stop();
        void bookParkRecord();
        void bookFetchRecord();
    }
}
