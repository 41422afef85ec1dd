/*
 * Builds a read-only grid of number machines and rebuilds it every second on the UI thread from
 * the linker's current message. Each refresh clears the rows and adds one per node, so a machine
 * no longer in the message disappears on the next tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PLC_Communication
{
    /// <summary>
    /// 号牌机调试窗口：列出号牌机连接器已知的号牌机（编号、IP、状态、最近号牌），定时刷新
    /// </summary>
    public class FormModbus : Form
    {
        private DataGridView dgv_numMachines;
        private Timer timer_refresh;

        public FormModbus()
        {
            Text = "号牌机调试";
            Size = new Size(600, 300);
            dgv_numMachines = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgv_numMachines.Columns.Add("id", "编号");
            dgv_numMachines.Columns.Add("ip", "IP");
            dgv_numMachines.Columns.Add("status", "状态");
            dgv_numMachines.Columns.Add("license", "最近号牌");
            dgv_numMachines.Columns.Add("time", "识别时间");
            Controls.Add(dgv_numMachines);

            timer_refresh = new Timer { Interval = 1000 };
            timer_refresh.Tick += RefreshNumMachines;
            timer_refresh.Start();
            RefreshNumMachines(null, null);
        }

        private void RefreshNumMachines(object sender, EventArgs e)
        {
            //号牌机连接器在启动过程中才建立
            if (Monitor.Monitor.numMachineLinker == null)
            {
                // Returning before Clear leaves the grid as it was until the linker exists.
                return;
            }
            // GetMessage returns the base AbstractMessage, which is cast here to reach the node
            // list.
            parkMonitor.entity.NumberMachineMessage nmMsg = (parkMonitor.entity.NumberMachineMessage)Monitor.Monitor.numMachineLinker.GetMessage();
            dgv_numMachines.Rows.Clear();
            // ToArray gives the loop its own array instead of walking the live collection.
            foreach (parkMonitor.entity.NumberMachineNode node in nmMsg.data.ToArray())
            {
                // Any status other than Normal is shown as offline.
                dgv_numMachines.Rows.Add(node.id, node.ip, node.status == parkMonitor.entity.EnumNumberMachineStatus.Normal ? "在线" : "离线", node.LicenseNum, node.time);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops ticks after the form closes.
            timer_refresh.Stop();
            base.OnFormClosed(e);
        }
    }
}
