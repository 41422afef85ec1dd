/*
 * Drives the plate-camera linker against camera files that the fixture writes, with a form running
 * its own message loop as the camera panel. The fixture writes two camera files, starts the form
 * on an STA thread and waits until the form is shown. It then makes sure Monitor has a board,
 * starts a NumMachineLinker on the panel handle and waits for one tile per camera. Every test
 * class in the "cameras" collection shares this one fixture, so camera files and the linker's
 * static buffers carry over between tests, and a test that deletes a file writes it back. Board
 * output is checked by capturing the console while a call runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using allInOneMachine;
using NumMachine;
using parkMonitor.entity;
using PLC_Communication;
using Xunit;

namespace centralController.Tests
{
    /// <summary>
    /// 号牌机连接器按程序的接法启动：两个相机文件，号牌机面板是一个有窗口句柄、在自己的界面线程上运行的面板。
    /// 界面控件需要 X 显示（无 X 时 CreatePic 在设置号牌回调之前就抛出），测试须在 xvfb-run 下运行。
    /// </summary>
    public class CameraFixture : IDisposable
    {
        /// <summary>
        /// Created on the UI thread; read or change form and panel only through OnUi.
        /// </summary>
        public Form form;
        public FlowLayoutPanel panel;
        public NumMachineLinker linker;

        public CameraFixture()
        {
            if (Directory.Exists("cameras"))
            {
                Directory.Delete("cameras", true);
            }
            Directory.CreateDirectory("cameras");
            File.WriteAllText(Path.Combine("cameras", "127.0.0.1.txt"), "京A12345");
            File.WriteAllText(Path.Combine("cameras", "127.0.0.2.txt"), "");

            // shown is set by the Shown event, so once WaitOne returns the panel exists and its
            // handle can be taken.
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                form = new Form { Size = new Size(700, 350) };
                panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Shown += (o, e) => shown.Set();
                Application.Run(form);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!shown.WaitOne(10000))
            {
                throw new InvalidOperationException("号牌机面板需要 X 显示，测试须在 xvfb-run 下运行");
            }

            //过滤出的号牌会送上屏显
            if (global::Monitor.Monitor.allInOneMachine == null)
            {
                // Guarded so that a board already stored in Monitor's static field is reused and
                // not started a second time.
                BroadcastLinker.Start();
                global::Monitor.Monitor.allInOneMachine = BroadcastLinker.ins;
            }
            // The handle is read on the UI thread, as WinForms requires; the linker is also put
            // into Monitor so that code reading it from there finds this instance.
            linker = new NumMachineLinker(OnUi(() => panel.Handle));
            global::Monitor.Monitor.numMachineLinker = linker;
            linker.Start();
            // Waits up to 100 × 100 ms = 10 s for both tiles; it does not fail here, and the tile
            // test then catches a missing tile through its label check.
            for (int i = 0; i < 100 && OnUi(() => panel.Controls.Count) < 2; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Invoke runs f on the form's thread and blocks until it returns, so a test thread can
        /// read or change controls.
        /// </summary>
        public T OnUi<T>(Func<T> f)
        {
            return (T)form.Invoke(f);
        }

        /// <summary>
        /// The linker stops while the panel still exists; closing the form makes Application.Run
        /// return, which ends the UI thread.
        /// </summary>
        public void Dispose()
        {
            linker.Stop();
            OnUi(() => { form.Close(); return 0; });
        }
    }

    /// <summary>
    /// 程序只建一个号牌机连接器（其状态多为静态），用到它的测试类共用这一个
    /// </summary>
    [CollectionDefinition("cameras")]
    public class CameraCollection : ICollectionFixture<CameraFixture>
    {
    }

    [Collection("cameras")]
    public class CameraTests
    {
        private CameraFixture fx;

        public CameraTests(CameraFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void EachCameraGetsATileAndThePreviewPutsItBack()
        {
            // In each tile the second control is its label; sorting removes any dependence on the
            // order in which tiles were added.
            string[] labels = fx.OnUi(() => fx.panel.Controls.Cast<Control>().Select(t => t.Controls[1].Text).OrderBy(t => t).ToArray());
            Assert.Equal(new[] { "编号1\nIP:127.0.0.1", "编号2\nIP:127.0.0.2" }, labels);

            Control[] placed = fx.OnUi(() =>
            {
                // The picture box sits in column 0, row 1 of the tile. While the preview is open
                // it holds the box, so the box's top-level control is the preview form. After
                // Close, the box must be back in the same cell.
                TableLayoutPanel tile = (TableLayoutPanel)fx.panel.Controls.Cast<Control>().First(t => t.Controls[1].Text.EndsWith("127.0.0.1"));
                PictureBox pb = (PictureBox)tile.GetControlFromPosition(0, 1);
                FormNumberMachinePreview preview = new FormNumberMachinePreview("编号1, IP:127.0.0.1", pb, tile);
                preview.Show();
                Control whileOpen = pb.TopLevelControl;
                preview.Close();
                return new Control[] { whileOpen, pb, tile.GetControlFromPosition(0, 1), tile.Controls[0] };
            });
            Assert.Equal("FormNumberMachinePreview", placed[0].Name);
            Assert.Same(placed[1], placed[2]);
            //图像框仍排在标签之前，格子缩放时按此顺序定大小
            Assert.Same(placed[1], placed[3]);
        }

        [Theory]
        [InlineData(1, "京A12345")]
        [InlineData(2, "")]
        public void PlateOfACameraIsFilteredAndShownOnTheBoard(int id, string plate)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            // A synchronized writer is used because the board writes from other threads while this
            // thread sleeps.
            Console.SetOut(TextWriter.Synchronized(output));
            string license;
            try
            {
                // Camera 1 gives 京A12345; camera 2's "_no plate_" reply from the stub must come
                // back as an empty string. The 1.5 s sleep gives the board time to print before
                // the console is restored.
                license = fx.linker.GetLicensePlate(id);
                Thread.Sleep(1500);
            }
            finally
            {
                Console.SetOut(original);
            }
            Assert.Equal(plate, license);
            string board = output.ToString();
            // For a real plate both lines must appear, and for the empty one neither. For example,
            // id 1 needs "窗口2 Dynamic(3)：京A12345" and "窗口3 Dynamic(3)：号牌机编号：1".
            Assert.Equal(plate != "", board.Contains("窗口2 Dynamic(3)：" + plate) && board.Contains("窗口3 Dynamic(3)：号牌机编号：" + id));
        }

        // 相机离线（不再回传号牌）时，每次取号牌都在有限时间内返回空
        [Fact]
        public void AnOfflineCameraGivesNoPlate()
        {
            string camera = Path.Combine("cameras", "127.0.0.2.txt");
            // Without its file, camera 2's ForceTrigger in the stub returns -1 and sends no
            // callback, and IsConnected reports 0.
            File.Delete(camera);
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    // Each call runs on its own long-running task, so a hang shows up as a failed
                    // 20 s wait. The second round checks that a request after a timed-out one also
                    // returns.
                    Task<string> license = Task.Factory.StartNew(() => fx.linker.GetLicensePlate(2), TaskCreationOptions.LongRunning);
                    Assert.True(license.Wait(20000));
                    Assert.Equal("", license.Result);
                }
            }
            finally
            {
                // Written back in finally so that later tests still find camera 2.
                File.WriteAllText(camera, "");
            }
            //状态线程每 10 秒查看一次，等它把相机重新记为在线
            NumberMachineNode node = ((NumberMachineMessage)fx.linker.GetMessage()).data.First(n => n.ip == "127.0.0.2");
            // Up to 150 × 100 ms = 15 s. The loop only waits and asserts nothing, so a camera
            // still offline at the end does not fail this test.
            for (int i = 0; i < 150 && node.status != EnumNumberMachineStatus.Normal; i++)
            {
                Thread.Sleep(100);
            }
        }

        // 切换方式 2：显示到时后该窗口回到基础显示，其它窗口不动
        [Fact]
        public void ABoardMessageInSwitchModeTwoGivesItsWindowBackToTheBaseDisplay()
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                // The 3 s sleep outlasts the message, so the captured output should hold "暂停服务" in
                // window 1 and, after it, window 1's base text "蓝鲸泊车".
                global::Monitor.Monitor.allInOneMachine.DispForAWhile(1, "暂停服务", 1, 2, "");
                Thread.Sleep(3000);
            }
            finally
            {
                Console.SetOut(original);
            }
            string board = output.ToString();
            // Order is checked by index; the whole output is passed as the failure message so the
            // board text can be read when the test fails.
            Assert.True(board.IndexOf("窗口1 Dynamic(3)：暂停服务") >= 0 && board.IndexOf("窗口1 Static：蓝鲸泊车") > board.IndexOf("窗口1 Dynamic(3)：暂停服务"), board);
            Assert.DoesNotContain("窗口0 清屏", board);
            Assert.DoesNotContain("窗口1 清屏", board);
        }

        [Fact]
        public void UnboundPlateIsNotHandedOut()
        {
            // LicBuffer is a private static queue of the linker, reached by reflection. A node
            // with camera 2's IP and plate 京B54321 goes straight into it, bypassing the camera.
            Queue<NumberMachineNode> buffer = (Queue<NumberMachineNode>)typeof(NumMachineLinker).GetField("LicBuffer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (buffer)
            {
                buffer.Enqueue(new NumberMachineNode("127.0.0.2", 2, "京B54321", "", 1));
            }
            // The message names the same plate and machine 2 but with an empty IP. After a 1 s
            // wait, GetLicensePlate(2) must still give an empty string.
            fx.linker.SetMessage(new NumberMachineMessage { aNode = new NumberMachineNode("", 2, "京B54321", "", 1) });
            Thread.Sleep(1000);
            Assert.Equal("", fx.linker.GetLicensePlate(2));
        }

        [Fact]
        public void SnapshotCommandSavesOnePictureUnderLogPath()
        {
            string dir = Path.Combine(ConfigurationManager.AppSettings["LogPath"].TrimEnd('\\', '/'), DateTime.Now.ToString("yyyyMMdd"));
            if (Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir, "127.0.0.1-*.jpg"))
                {
                    File.Delete(f);
                }
            }
            // A Command for id 1 must lead to one picture of camera 1; in the stub,
            // ImageSaveToJpeg writes a blank 320×240 JPEG, and the test allows 2.5 s for it.
            fx.linker.SetMessage(new Command { id = 1 });
            Thread.Sleep(2500);
            Assert.Single(Directory.GetFiles(dir, "127.0.0.1-*.jpg"));
        }

        [Fact]
        public void PlateMachineWindowListsTheCameras()
        {
            // Gives the linker a second to refresh camera states before the window lists them.
            Thread.Sleep(1000);
            string[] rows = fx.OnUi(() =>
            {
                FormModbus window = new FormModbus();
                window.Show();
                DataGridView grid = window.Controls.OfType<DataGridView>().Single();
                string[] r = grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value))).ToArray();
                window.Close();
                return r;
            });
            Assert.Contains("1 127.0.0.1 在线 京A12345", rows);
            Assert.Contains("2 127.0.0.2 在线 ", rows);
        }
    }
}
