/*
 * Builds the PLC debug window in code and redraws it from the static Monitor settings, the shared
 * PLC object and the snapshots the polling thread publishes. A WinForms timer calls RefreshPLCData
 * on the UI thread every second. The constructor and the connect button also call it directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PLCS7;

namespace PLCConnector
{
    /// <summary>
    /// PLC 数据调试窗口：显示读入的 PLC 配置、连接状态，以及刷新线程从 PLC 读到的主控块与各终端数据，定时刷新
    /// </summary>
    public class FormPLCConf : Form
    {
        private Label lbl_conf;
        private Button btn_connect;
        private Label lbl_data;
        private Timer timer_refresh;

        public FormPLCConf()
        {
            Text = "PLC数据调试";
            Size = new Size(640, 460);
            lbl_conf = new Label { Dock = DockStyle.Top, Height = 70 };
            btn_connect = new Button { Text = "连接PLC", Dock = DockStyle.Top };
            btn_connect.Click += btn_connect_Click;
            lbl_data = new Label { Dock = DockStyle.Fill };
            // Added in reverse of screen order because WinForms docks the last-added control
            // first: lbl_conf goes at the top, the button below it, and lbl_data fills the rest.
            Controls.Add(lbl_data);
            Controls.Add(btn_connect);
            Controls.Add(lbl_conf);

            timer_refresh = new Timer { Interval = 1000 };
            timer_refresh.Tick += RefreshPLCData;
            timer_refresh.Start();
            // One direct call fills the labels before the first tick a second later.
            RefreshPLCData(null, null);
        }

        private void btn_connect_Click(object sender, EventArgs e)
        {
            //PLC对象在启动过程中才建立
            if (Monitor.Monitor.PLC != null && !Monitor.Monitor.PLC.isConnected)
            {
                // The connect result is not checked; the refresh below shows whatever state
                // followed.
                Monitor.Monitor.PLC.PLCConnect();
            }
            RefreshPLCData(null, null);
        }

        private void RefreshPLCData(object sender, EventArgs e)
        {
            // A null block list is shown as empty, so string.Join never receives null.
            lbl_conf.Text = "PLC地址：" + Monitor.Monitor.plcIPAddr + "  机架：" + Monitor.Monitor.plcRack + "  插槽：" + Monitor.Monitor.plcSlot
                + "\r\n数据块(主控,终端,车位)：" + (Monitor.Monitor.plcDatablockConfig == null ? "" : string.Join(",", Monitor.Monitor.plcDatablockConfig))
                + "  终端数：" + Monitor.Monitor.plcTerminalCount + "  车位数：" + Monitor.Monitor.plcParkingSpaceCount
                + "  刷新间隔：" + Monitor.Monitor.plcRefreshInterval + "ms"
                + "\r\n连接状态：" + (Monitor.Monitor.PLC != null && Monitor.Monitor.PLC.isConnected ? "已连接" : "未连接");

            // MainBlockStru is a struct, so mb is a copy and cannot change while the text is
            // built.
            MainBlockStru mb = Monitor.Monitor.mainBlockInfo;
            StringBuilder sb = new StringBuilder();
            sb.Append("主控块：终端 " + mb.terminalID + "，停车 " + mb.parkingRunning + "，取车 " + mb.fetchingRunning
                + "，流程完成 " + mb.processCompleted + "，流程中止 " + mb.processStopped
                + "，号牌机启动 " + mb.numMachineLaunch + "，号牌获取结果 " + mb.licenseReceived + "\r\n\r\n");
            // Iterates the list current at this moment; the polling thread assigns a new list
            // rather than editing this one.
            List<TerminalStru> terminals = Terminal.Terminal.terminalInfo;
            foreach (TerminalStru ts in terminals)
            {
                sb.Append("终端" + ts.terminalID + "：状态 " + ts.terminalStatus + "，地感 " + ts.groundStatus + "，号牌机启动 " + ts.numMachineLaunch
                    + "，按键 " + ts.btnStatus + "，凭证号 " + ts.receiptNum + "，用户号 " + ts.licenseCodeA
                    + "，号牌码 " + ts.licenseCodeB + "," + ts.licenseCodeC + "," + ts.licenseCodeD
                    + "\r\n    验证 " + ts.licVerification + "，费用 " + ts.parkingFee + "，支付状态 " + ts.paymentStatus + "，用户类型 " + ts.userType + "\r\n");
            }
            lbl_data.Text = sb.ToString();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops further ticks once the form and its labels are closed.
            timer_refresh.Stop();
            base.OnFormClosed(e);
        }
    }
}
