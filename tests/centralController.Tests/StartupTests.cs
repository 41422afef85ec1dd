/*
 * Starts centralController.exe under mono in a fresh temporary folder, with an advert registered
 * in the cloud table, and reads its console output until startup finishes or 90 s pass. It then
 * checks the console messages, the daily INFO log, and the downloaded advert file inside that
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace centralController.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// 如用户一样启动程序（需要 X 显示），启动过程走完各阶段，控制台报"初始化成功"；
        /// 云端 advert 表所列广告在启动中已下载到 advertPath；屏显停在基础显示
        /// </summary>
        [Fact]
        public void TheProgramStartsUpToStageFive()
        {
            // A new working folder keeps the log and advert folders the program creates separate
            // from any other run.
            string dir = Path.Combine(Path.GetTempPath(), "startup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string advert = "startup_" + Guid.NewGuid().ToString("N") + ".txt";
            File.WriteAllText(Path.Combine(dir, "source.txt"), "启动广告");
            WebTests.AddAdvert(advert, new Uri(Path.Combine(dir, "source.txt")).AbsoluteUri);
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "centralController.exe") + "\"")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            StringBuilder output = new StringBuilder();
            try
            {
                using (Process program = Process.Start(info))
                {
                    // Output events arrive on another thread, so appends and the ToString reads in
                    // the loop share a lock; the final null Data only adds an empty line.
                    program.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
                    program.BeginOutputReadLine();
                    DateTime end = DateTime.Now.AddSeconds(90);
                    // 屏显在启动的最后阶段另起任务初始化，等它的基础显示也送出
                    while (DateTime.Now < end && !(output.ToString().Contains("初始化成功") && output.ToString().Contains("语音：欢迎光临")) && !program.HasExited)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    // One more second lets later output, such as a clear-screen line that the
                    // assertions forbid, reach the buffer before the process is killed.
                    System.Threading.Thread.Sleep(1000);
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                    program.WaitForExit();
                }
            }
            finally
            {
                WebTests.RemoveAdverts(advert);
            }
            Assert.Contains("初始化成功", output.ToString());
            // 基础显示送出后留在屏上
            Assert.Contains("窗口1 Static：蓝鲸泊车", output.ToString());
            Assert.DoesNotContain("清屏", output.ToString());
            // The log file is named from today's date, so a run crossing midnight would look for
            // the wrong file.
            Assert.Contains("初始化完成", File.ReadAllText(Path.Combine(dir, "log", DateTime.Now.ToString("yyyyMMdd") + "_INFO.log")));
            Assert.Equal("启动广告", File.ReadAllText(Path.Combine(dir, "advert", advert)));
            // The temporary folder is removed only when every assertion has passed.
            Directory.Delete(dir, true);
        }
    }
}
