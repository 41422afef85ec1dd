using DevComponents.DotNetBar;
using System.Drawing;

namespace centralController
{
    partial class FormSysInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Nothing is ever added to components here, so it stays null; the check skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the label and button through Controls.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbx_sysInfo = new DevComponents.DotNetBar.LabelX();
            this.btnx_close = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // lbx_sysInfo
            this.lbx_sysInfo.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lbx_sysInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbx_sysInfo.ForeColor = System.Drawing.Color.Black;
            this.lbx_sysInfo.Location = new System.Drawing.Point(12, 10);
            this.lbx_sysInfo.Name = "lbx_sysInfo";
            this.lbx_sysInfo.Size = new System.Drawing.Size(285, 264);
            this.lbx_sysInfo.TabIndex = 3;
            this.lbx_sysInfo.Text = "sample";
            this.lbx_sysInfo.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lbx_sysInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // btnx_close
            this.btnx_close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnx_close.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnx_close.Location = new System.Drawing.Point(119, 286);
            this.btnx_close.Name = "btnx_close";
            this.btnx_close.Size = new System.Drawing.Size(75, 23);
            this.btnx_close.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnx_close.TabIndex = 2;
            this.btnx_close.Text = "关闭";
            this.btnx_close.Click += new System.EventHandler(this.btnx_close_Click);
            // FormSysInfo
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(309, 315);
            this.Controls.Add(this.lbx_sysInfo);
            this.Controls.Add(this.btnx_close);
            this.Name = "FormSysInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统信息";
            this.ResumeLayout(false);

        }

        #endregion

        private LabelX lbx_sysInfo;
        private ButtonX btnx_close;
    }
}
