/*
 * Keeps the interface texts as instance fields reached through one static shared instance, so code
 * reading through ins sees any replacement's texts.
 */
namespace parkMonitor.language
{
    /// <summary>
    /// 界面文字
    /// </summary>
    public class Language
    {
        public static Language ins = new Language();

        public string autoPackSys = "自动泊车系统";
        public string centralPort = "中央控制端";
        public string version = "版本";
        public string hostName = "主机名";
        public string os = "操作系统";
        public string cpu = "处理器";
        public string mem = "内存";
        public string gpu = "显卡";
    }
}
