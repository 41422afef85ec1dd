/*
 * Reports the version of the assembly this code is compiled into, as dotted text.
 */
using System.Reflection;

namespace parkMonitor.model
{
    /// <summary>
    /// 系统常量
    /// </summary>
    public class SysConst
    {
        public static string version()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
