/*
 * Drives the WinForms main window and the records manager on separate STA threads, reaching
 * private controls and methods by reflection. It checks that exports write a tab-separated file
 * named after the date, that a failed write shows a message, that the tools menu connects a PLC,
 * and that the view menu reopens closed panes. WithMainWindow swaps Monitor's static state for a
 * bare instance around each window and restores it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace centralController.Tests
{
    /// <summary>
    /// 主窗口与记录管理窗口：导出记录、视图菜单。窗体需要 X 显示，须在 xvfb-run 下运行；
    /// 导出的路径以反斜杠结尾，须以 MONO_IOMAP=all 运行（与程序的运行方式相同）。
    /// 每个窗体在自己的界面线程上建立，线程结束后其计时器不再触发。
    /// </summary>
    public class UiTests
    {
        /// <summary>
        /// These column titles must form the export's first line, joined by tabs.
        /// </summary>
        private static readonly string[] headers = { "停车记录ID", "用户ID", "号牌", "车位编号", "实际停入时间", "实际取出时间", "凭证号", "停车费用", "收费状态" };
        /// <summary>
        /// One grid row; an export line is these values joined by tabs, with the same order as
        /// headers.
        /// </summary>
        private static readonly object[] record = { 7, 12, "京A12345", 3, "2024-05-01 08:00:00", "2024-05-01 10:30:00", 1234, 15, 1 };

        private static T Field<T>(object form, string name)
        {
            // Finds public or non-public instance fields; a wrong name makes GetField return null
            // and GetValue then throws NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        private static void OnUiThread(Action action)
        {
            Exception error = null;
            // Each action runs on its own STA thread, and the caller blocks until that thread
            // finishes.
            Thread ui = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (error != null)
            {
                // ExceptionDispatchInfo rethrows the UI thread's exception on the test thread with
                // its original stack trace, so assertion failures inside the action still fail the
                // test.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// 主窗口只建界面、不启动系统：没有号牌机面板句柄时 Monitor.Start 什么也不做；启动阶段不为 5，
        /// 进度任务就不会刷新记录表。Monitor 的静态状态在之后还原。
        /// </summary>
        private static void WithMainWindow(Action<centralController> action)
        {
            OnUiThread(() =>
            {
                global::Monitor.Monitor ins = global::Monitor.Monitor.ins;
                IntPtr flpHandle = global::Monitor.Monitor.flpHandle;
                int initializeState = global::Monitor.Monitor.initializeState;
                // GetUninitializedObject creates a Monitor without running its constructor.
                global::Monitor.Monitor.ins = (global::Monitor.Monitor)FormatterServices.GetUninitializedObject(typeof(global::Monitor.Monitor));
                global::Monitor.Monitor.flpHandle = IntPtr.Zero;
                global::Monitor.Monitor.initializeState = 0;
                centralController window = new centralController();
                try
                {
                    window.Show();
                    // DoEvents processes pending messages so the window's Load and layout have run
                    // before the action looks at its controls.
                    Application.DoEvents();
                    action(window);
                }
                finally
                {
                    window.Hide();
                    window.Dispose();
                    // The static fields are restored even when the action throws.
                    global::Monitor.Monitor.ins = ins;
                    global::Monitor.Monitor.flpHandle = flpHandle;
                    global::Monitor.Monitor.initializeState = initializeState;
                }
            });
        }

        private static ToolStripItem MenuItem(centralController window, string menu, string item)
        {
            // Single throws if the bar has more than one MenuStrip or if the menu or item text is
            // not unique.
            MenuStrip menuStrip = Field<Bar>(window, "bar_Menu").Controls.OfType<MenuStrip>().Single();
            ToolStripMenuItem top = menuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == menu);
            return top.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item);
        }

        [Theory]
        [InlineData(2)]
        [InlineData(0)]
        public void MainMenuExport_WritesTodaysRecordsFileWithTheGridRows(int rows)
        {
            // The main menu export writes to the current directory, with the date in yyyy-MM-dd
            // form followed by the file name.
            string file = Path.Combine(Directory.GetCurrentDirectory(), DateTime.Now.ToString("yyyy-MM-dd") + "停车记录.xls");
            File.Delete(file);
            if (rows > 0)
            {
                // 当天已导出过一次：新的导出取代它
                File.WriteAllText(file, "上一次导出");
            }
            try
            {
                WithMainWindow(window =>
                {
                    DataGridViewX grid = Field<DataGridViewX>(window, "dgvx_parkingRecords");
                    for (int i = 0; i < rows; i++)
                    {
                        grid.Rows.Add(record);
                    }
                    // The test expects no message box to be left open by the export here.
                    Assert.Null(DbTests.CloseMessage(window, () => MenuItem(window, "文件", "导出最近记录").PerformClick()));
                });

                if (rows == 0)
                {
                    // 记录表为空（只有供添加的空行）时不写文件
                    Assert.False(File.Exists(file));
                    return;
                }
                string[] lines = File.ReadAllLines(file);
                // One header line plus one line per grid row: 3 lines for the 2-row case.
                Assert.Equal(1 + rows, lines.Length);
                Assert.Equal(string.Join("\t", headers), lines[0]);
                Assert.Equal(string.Join("\t", record), lines[1]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // 写不出文件（同名的是个文件夹）时告诉用户
        [Fact]
        public void MainMenuExport_ThatCannotWriteTheFileTellsTheUser()
        {
            string file = Path.Combine(Directory.GetCurrentDirectory(), DateTime.Now.ToString("yyyy-MM-dd") + "停车记录.xls");
            File.Delete(file);
            // A directory with the export file's name makes the file write fail.
            Directory.CreateDirectory(file);
            try
            {
                WithMainWindow(window =>
                {
                    Field<DataGridViewX>(window, "dgvx_parkingRecords").Rows.Add(record);
                    Assert.Equal("提示", DbTests.CloseMessage(window, () => MenuItem(window, "文件", "导出最近记录").PerformClick()));
                });
            }
            finally
            {
                // Directory.Delete without recursion works because the blocking directory stays
                // empty.
                Directory.Delete(file);
            }
        }

        [Fact]
        public void RecordsManagerExport_WritesDateAndShownTabFileIntoTheFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "recordsExport" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                OnUiThread(() =>
                {
                    FormRecordsManager manager = new FormRecordsManager();
                    try
                    {
                        manager.Show();
                        Application.DoEvents();
                        Field<DataGridViewX>(manager, "dgvx_parkingRecords").Rows.Add(record);
                        SuperTabControl tabs = Field<SuperTabControl>(manager, "stc_recordManager");
                        // The expected file name at the end requires the tab at index 1 to be
                        // titled 按日总结.
                        tabs.SelectedIndex = 1;
                        Application.DoEvents();
                        // SaveRecord 在选好文件夹并确认之后这样调用；当天已导出过的文件被取代，写不出文件时告诉用户
                        MethodInfo export = typeof(FormRecordsManager).GetMethod("Export", BindingFlags.NonPublic | BindingFlags.Instance);
                        // A file from an earlier export that day is created first, so the export
                        // has to replace it.
                        File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd") + tabs.SelectedTab.Text + ".xls"), "上一次导出");
                        // The folder is passed with a trailing backslash, which on mono depends on
                        // MONO_IOMAP=all.
                        Assert.Null(DbTests.CloseMessage(manager, () => export.Invoke(manager, new object[] { Field<DataGridViewX>(manager, "dgvx_parkingRecords"), folder + @"\", tabs.SelectedTab.Text })));
                        string blocked = Path.Combine(folder, "blocked");
                        // Inside the blocked subfolder, a directory with the export's exact name
                        // stops the second export from writing its file.
                        Directory.CreateDirectory(Path.Combine(blocked, DateTime.Now.ToString("yyyy-MM-dd") + tabs.SelectedTab.Text + ".xls"));
                        Assert.Equal("提示", DbTests.CloseMessage(manager, () => export.Invoke(manager, new object[] { Field<DataGridViewX>(manager, "dgvx_parkingRecords"), blocked + @"\", tabs.SelectedTab.Text })));
                    }
                    finally
                    {
                        manager.Dispose();
                    }
                });

                string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
                // GetFiles lists files only, so the blocked subfolder does not appear and the
                // replaced export must be the one file.
                Assert.Equal(new[] { DateTime.Now.ToString("yyyy-MM-dd") + "按日总结.xls" }, files);
                Assert.Equal(new[] { string.Join("\t", headers), string.Join("\t", record) }, File.ReadAllLines(Path.Combine(folder, files[0])));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LinkPlcMenuItem_ConnectsADisconnectedPlc()
        {
            PLCS7.AbstractPLCLinker plc = global::Monitor.Monitor.PLC;
            try
            {
                // The new linker on blocks 81 to 83 starts unconnected; the menu item is expected
                // to connect this object in place.
                global::Monitor.Monitor.PLC = new PLCS7.PLCLinker(S7.Net.CpuType.S71500, "127.0.0.1", 0, 1, 81, 82, 83, 2, 10);
                WithMainWindow(window => MenuItem(window, "工具", "连接PLC").PerformClick());
                Assert.True(global::Monitor.Monitor.PLC.isConnected);
            }
            finally
            {
                global::Monitor.Monitor.PLC = plc;
            }
        }

        /// <summary>
        /// 用户以停靠栏的关闭按钮关掉所选的页签（栏中最后一个页签关掉时整栏隐藏），视图菜单再把它显示出来
        /// </summary>
        [Theory]
        [InlineData("bar_mainWin", "dci_Test", "testPanel", "测试")]
        [InlineData("bar_side", "dci_terminal", "terminalMonitorPanel", "终端视图")]
        public void ViewMenu_ShowsAClosedPaneAgain(string barName, string tabName, string panelName, string viewItem)
        {
            WithMainWindow(window =>
            {
                Bar bar = Field<Bar>(window, barName);
                Control panel = Field<Control>(window, panelName);
                Assert.True(panel.Visible);

                // The bar's close button is the ToolStrip item whose text is ×.
                bar.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "×").PerformClick();
                Application.DoEvents();
                Assert.False(panel.Visible);
                // After the close, bar_mainWin is expected to stay visible and bar_side to be
                // hidden.
                Assert.Equal(barName == "bar_mainWin", bar.Visible);

                MenuItem(window, "视图", viewItem).PerformClick();
                Application.DoEvents();
                Assert.True(bar.Visible);
                // Reopening must show the bar, the dock tab and the panel inside it.
                Assert.True(Field<DockContainerItem>(window, tabName).Visible);
                Assert.True(panel.Visible);
            });
        }
    }
}
