/*
 * Appends timestamped lines to log files under the folder named by the LogPath app setting, one
 * file per day and level. One static lock covers both creating the folder and appending, so
 * concurrent writers do not interleave. Any failure goes to the console and is never thrown.
 */
using System;
using System.Configuration;
using System.IO;

namespace parkMonitor.LOG
{
    public enum LogType
    {
        process
    }

    public enum LogFile
    {
        INFO,
        WARNING,
        ERROR
    }

    /// <summary>
    /// 日志：按日期与级别追加到 LogPath 下的文件
    /// </summary>
    public class Log
    {
        private static object logLock = new object();

        public static void WriteLog(LogType logType, LogFile logFile, string message)
        {
            try
            {
                string path = ConfigurationManager.AppSettings["LogPath"];
                lock (logLock)
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // Folder and file name are joined by plain concatenation, so LogPath must end
                    // in a separator or the date becomes part of the folder name.
                    File.AppendAllText(path + DateTime.Now.ToString("yyyyMMdd") + "_" + logFile + ".log",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + logType + "] " + message + Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("日志写入失败，" + e.Message);
            }
        }
    }
}
