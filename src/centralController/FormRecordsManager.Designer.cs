using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace centralController
{
    partial class FormRecordsManager
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            stc_recordManager = new SuperTabControl();
            superTabControlPanel1 = new SuperTabControlPanel();
            tlp_parkingRecord = new TableLayoutPanel();
            dgvx_parkingRecords = new DataGridViewX();
            tableLayoutPanel1 = new TableLayoutPanel();
            dtp_endDate = new DateTimePicker();
            lbx_startDate = new LabelX();
            labelX1 = new LabelX();
            btnx_parkingRecordSearch = new ButtonX();
            btnx_export = new ButtonX();
            labelX2 = new LabelX();
            tb_license = new TextBox();
            dtp_startDate = new DateTimePicker();
            sti_parkingRecords = new SuperTabItem();
            superTabControlPanel3 = new SuperTabControlPanel();
            sti_dailySummary = new SuperTabItem();
            sti_carRecords = new SuperTabItem();
            parkingRecordsID = new DataGridViewTextBoxColumn();
            userID = new DataGridViewTextBoxColumn();
            numberPlate = new DataGridViewTextBoxColumn();
            parkingSpaceID = new DataGridViewTextBoxColumn();
            realParkTime = new DataGridViewTextBoxColumn();
            realGetTime = new DataGridViewTextBoxColumn();
            receiptNum = new DataGridViewTextBoxColumn();
            parkingPrice = new DataGridViewTextBoxColumn();
            paymentStatus = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize) stc_recordManager).BeginInit();
            stc_recordManager.SuspendLayout();
            superTabControlPanel1.SuspendLayout();
            tlp_parkingRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) dgvx_parkingRecords).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // stc_recordManager
            // 
            stc_recordManager.ControlBox.CloseBox.Name = "";
            stc_recordManager.ControlBox.MenuBox.Name = "";
            stc_recordManager.ControlBox.Name = "";
            stc_recordManager.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            stc_recordManager.ControlBox.MenuBox,
            stc_recordManager.ControlBox.CloseBox});
            stc_recordManager.Controls.Add(superTabControlPanel1);
            stc_recordManager.Controls.Add(superTabControlPanel3);
            stc_recordManager.Dock = DockStyle.Fill;
            stc_recordManager.Location = new Point(0, 0);
            stc_recordManager.Name = "stc_recordManager";
            stc_recordManager.ReorderTabsEnabled = true;
            stc_recordManager.SelectedTabFont = new Font("宋体", 9F, FontStyle.Bold);
            stc_recordManager.SelectedTabIndex = 0;

            stc_recordManager.Size = new Size(1031, 481);
            stc_recordManager.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            stc_recordManager.TabFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            stc_recordManager.TabIndex = 0;
            stc_recordManager.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            sti_parkingRecords,
            sti_dailySummary});
            stc_recordManager.Text = "superTabControl1";
            // 
            // superTabControlPanel1
            // 
            superTabControlPanel1.Controls.Add(tlp_parkingRecord);
            superTabControlPanel1.Dock = DockStyle.Fill;
            superTabControlPanel1.Location = new Point(99, 0);
            superTabControlPanel1.Name = "superTabControlPanel1";
            superTabControlPanel1.Size = new Size(932, 481);
            superTabControlPanel1.TabIndex = 1;
            superTabControlPanel1.TabItem = sti_parkingRecords;
            // 
            // tlp_parkingRecord
            // 
            tlp_parkingRecord.ColumnCount = 1;
            tlp_parkingRecord.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_parkingRecord.Controls.Add(dgvx_parkingRecords, 0, 1);
            tlp_parkingRecord.Controls.Add(tableLayoutPanel1, 0, 0);
            tlp_parkingRecord.Dock = DockStyle.Fill;
            tlp_parkingRecord.Location = new Point(0, 0);
            tlp_parkingRecord.Name = "tlp_parkingRecord";
            tlp_parkingRecord.RowCount = 2;
            tlp_parkingRecord.RowStyles.Add(new RowStyle(SizeType.Percent, 15F));
            tlp_parkingRecord.RowStyles.Add(new RowStyle(SizeType.Percent, 85F));
            tlp_parkingRecord.Size = new Size(932, 481);
            tlp_parkingRecord.TabIndex = 2;
            // 
            // dgvx_parkingRecords
            // 
            dgvx_parkingRecords.BackgroundColor = System.Drawing.SystemColors.ActiveCaption;
            dgvx_parkingRecords.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvx_parkingRecords.Columns.AddRange(new DataGridViewColumn[] {
            parkingRecordsID,
            userID,
            numberPlate,
            parkingSpaceID,
            realParkTime,
            realGetTime,
            receiptNum,
            parkingPrice,
            paymentStatus});
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dgvx_parkingRecords.DefaultCellStyle = dataGridViewCellStyle4;
            dgvx_parkingRecords.Dock = DockStyle.Fill;
            dgvx_parkingRecords.GridColor = Color.FromArgb(208, 215, 229);
            dgvx_parkingRecords.Location = new Point(3, 75);
            dgvx_parkingRecords.MinimumSize = new Size(389, 0);
            dgvx_parkingRecords.Name = "dgvx_parkingRecords";
            dgvx_parkingRecords.RowTemplate.Height = 23;
            dgvx_parkingRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvx_parkingRecords.Size = new Size(926, 403);
            dgvx_parkingRecords.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 8;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84F));
            tableLayoutPanel1.Controls.Add(dtp_endDate, 3, 0);
            tableLayoutPanel1.Controls.Add(lbx_startDate, 0, 0);
            tableLayoutPanel1.Controls.Add(labelX1, 2, 0);
            tableLayoutPanel1.Controls.Add(btnx_parkingRecordSearch, 6, 0);
            tableLayoutPanel1.Controls.Add(btnx_export, 7, 0);
            tableLayoutPanel1.Controls.Add(labelX2, 4, 0);
            tableLayoutPanel1.Controls.Add(tb_license, 5, 0);
            tableLayoutPanel1.Controls.Add(dtp_startDate, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tableLayoutPanel1.Location = new Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(926, 66);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // dtp_endDate
            // 
            dtp_endDate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            dtp_endDate.CalendarFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dtp_endDate.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dtp_endDate.Location = new Point(342, 20);
            dtp_endDate.Name = "dtp_endDate";
            dtp_endDate.Size = new Size(163, 26);
            dtp_endDate.TabIndex = 12;
            // 
            // lbx_startDate
            // 
            lbx_startDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lbx_startDate.Dock = DockStyle.Fill;
            lbx_startDate.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lbx_startDate.Location = new Point(3, 3);
            lbx_startDate.Name = "lbx_startDate";
            lbx_startDate.Size = new Size(79, 60);
            lbx_startDate.TabIndex = 3;
            lbx_startDate.Text = "起始日期:";
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Dock = DockStyle.Fill;
            labelX1.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            labelX1.Location = new Point(257, 3);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(79, 60);
            labelX1.TabIndex = 4;
            labelX1.Text = "截止日期:";
            // 
            // btnx_parkingRecordSearch
            // 
            btnx_parkingRecordSearch.AccessibleRole = AccessibleRole.PushButton;
            btnx_parkingRecordSearch.Anchor = AnchorStyles.Left;
            btnx_parkingRecordSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnx_parkingRecordSearch.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnx_parkingRecordSearch.Location = new Point(764, 15);
            btnx_parkingRecordSearch.Name = "btnx_parkingRecordSearch";
            btnx_parkingRecordSearch.Size = new Size(74, 35);
            btnx_parkingRecordSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnx_parkingRecordSearch.TabIndex = 7;
            btnx_parkingRecordSearch.Text = "查询";
            btnx_parkingRecordSearch.Click += btnx_parkingRecordSearch_Click;
            // 
            // btnx_export
            // 
            btnx_export.AccessibleRole = AccessibleRole.PushButton;
            btnx_export.Anchor = AnchorStyles.Left;
            btnx_export.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnx_export.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnx_export.Location = new Point(844, 15);
            btnx_export.Name = "btnx_export";
            btnx_export.Size = new Size(75, 35);
            btnx_export.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnx_export.TabIndex = 8;
            btnx_export.Text = "导出";
            btnx_export.Click += btnx_parkingRecordExport_Click;
            // 
            // labelX2
            // 
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Dock = DockStyle.Fill;
            labelX2.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            labelX2.Location = new Point(511, 3);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(79, 60);
            labelX2.TabIndex = 9;
            labelX2.Text = "车辆号牌:";
            // 
            // tb_license
            // 
            tb_license.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tb_license.Location = new Point(596, 20);
            tb_license.Name = "tb_license";
            tb_license.Size = new Size(162, 26);
            tb_license.TabIndex = 10;
            // 
            // dtp_startDate
            // 
            dtp_startDate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            dtp_startDate.CalendarFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dtp_startDate.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dtp_startDate.Location = new Point(88, 20);
            dtp_startDate.Name = "dtp_startDate";
            dtp_startDate.Size = new Size(163, 26);
            dtp_startDate.TabIndex = 11;
            // 
            // sti_parkingRecords
            // 
            sti_parkingRecords.AttachedControl = superTabControlPanel1;
            sti_parkingRecords.GlobalItem = false;
            sti_parkingRecords.Name = "sti_parkingRecords";
            sti_parkingRecords.Text = "原始停取记录";
            // 
            // superTabControlPanel3
            // 
            superTabControlPanel3.Dock = DockStyle.Fill;
            superTabControlPanel3.Location = new Point(92, 0);
            superTabControlPanel3.Name = "superTabControlPanel3";
            superTabControlPanel3.Size = new Size(851, 464);
            superTabControlPanel3.TabIndex = 0;
            superTabControlPanel3.TabItem = sti_dailySummary;
            // 
            // sti_dailySummary
            // 
            sti_dailySummary.AttachedControl = superTabControlPanel3;
            sti_dailySummary.GlobalItem = false;
            sti_dailySummary.Name = "sti_dailySummary";
            sti_dailySummary.Text = "按日总结";
            // 
            // sti_carRecords
            // 
            sti_carRecords.GlobalItem = false;
            sti_carRecords.Name = "sti_carRecords";
            sti_carRecords.Text = "车辆停取记录";
            // 
            // parkingRecordsID
            // 
            parkingRecordsID.HeaderText = "停车记录ID";
            parkingRecordsID.MaxInputLength = 11;
            parkingRecordsID.Name = "parkingRecordsID";
            parkingRecordsID.ReadOnly = true;
            parkingRecordsID.Width = 90;
            // 
            // userID
            // 
            userID.HeaderText = "用户ID";
            userID.MaxInputLength = 8;
            userID.Name = "userID";
            userID.ReadOnly = true;
            userID.Width = 70;
            // 
            // numberPlate
            // 
            numberPlate.HeaderText = "号牌";
            numberPlate.MaxInputLength = 9;
            numberPlate.Name = "numberPlate";
            numberPlate.ReadOnly = true;
            numberPlate.SortMode = DataGridViewColumnSortMode.NotSortable;
            numberPlate.Width = 80;
            // 
            // parkingSpaceID
            // 
            parkingSpaceID.HeaderText = "车位编号";
            parkingSpaceID.MaxInputLength = 4;
            parkingSpaceID.Name = "parkingSpaceID";
            parkingSpaceID.ReadOnly = true;
            parkingSpaceID.SortMode = DataGridViewColumnSortMode.NotSortable;
            parkingSpaceID.Width = 80;
            // 
            // realParkTime
            // 
            realParkTime.HeaderText = "实际停入时间";
            realParkTime.MaxInputLength = 50;
            realParkTime.Name = "realParkTime";
            realParkTime.ReadOnly = true;
            realParkTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            realParkTime.Width = 140;
            // 
            // realGetTime
            // 
            realGetTime.HeaderText = "实际取出时间";
            realGetTime.MaxInputLength = 50;
            realGetTime.Name = "realGetTime";
            realGetTime.ReadOnly = true;
            realGetTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            realGetTime.Width = 140;
            // 
            // receiptNum
            // 
            receiptNum.HeaderText = "凭证号";
            receiptNum.MaxInputLength = 8;
            receiptNum.Name = "receiptNum";
            receiptNum.ReadOnly = true;
            receiptNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // parkingPrice
            // 
            parkingPrice.HeaderText = "停车费用";
            parkingPrice.MaxInputLength = 11;
            parkingPrice.Name = "parkingPrice";
            parkingPrice.ReadOnly = true;
            parkingPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // paymentStatus
            // 
            paymentStatus.HeaderText = "收费状态";
            paymentStatus.MaxInputLength = 11;
            paymentStatus.Name = "paymentStatus";
            paymentStatus.ReadOnly = true;
            // 
            // FormRecordsManager
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1031, 481);
            Controls.Add(stc_recordManager);
            Name = "FormRecordsManager";
            Text = "FormRecordsManager";
            ((System.ComponentModel.ISupportInitialize) stc_recordManager).EndInit();
            stc_recordManager.ResumeLayout(false);
            superTabControlPanel1.ResumeLayout(false);
            tlp_parkingRecord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) dgvx_parkingRecords).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private SuperTabControl stc_recordManager;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabItem sti_parkingRecords;
        private TableLayoutPanel tlp_parkingRecord;
        private DataGridViewX dgvx_parkingRecords;
        private SuperTabControlPanel superTabControlPanel3;
        private SuperTabItem sti_dailySummary;
        private SuperTabItem sti_carRecords;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelX lbx_startDate;
        private LabelX labelX1;
        private ButtonX btnx_parkingRecordSearch;
        private ButtonX btnx_export;
        private LabelX labelX2;
        private TextBox tb_license;
        private DateTimePicker dtp_endDate;
        private DateTimePicker dtp_startDate;
        private DataGridViewTextBoxColumn parkingRecordsID;
        private DataGridViewTextBoxColumn userID;
        private DataGridViewTextBoxColumn numberPlate;
        private DataGridViewTextBoxColumn parkingSpaceID;
        private DataGridViewTextBoxColumn realParkTime;
        private DataGridViewTextBoxColumn realGetTime;
        private DataGridViewTextBoxColumn receiptNum;
        private DataGridViewTextBoxColumn parkingPrice;
        private DataGridViewTextBoxColumn paymentStatus;
    }
}
