/*
 * Fills the parking-record grid from Monitor.Monitor.GetParkingRecords using the date pickers and
 * plate box, and exports the grid's rows to an Excel workbook through a hidden Excel instance. The
 * export button goes through SaveRecord, which picks a folder and names the file after the
 * selected tab, then Export writes headers and cells and saves a copy. Export reads whatever the
 * grid currently holds, so a search must run first for it to have rows.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Office.Interop.Excel;
using Monitor;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace centralController
{
    public partial class FormRecordsManager : Form
    {
        public FormRecordsManager()
        {
            InitializeComponent();
        }

        private void btnx_parkingRecordSearch_Click(object sender,EventArgs e)
        {
            string license;
            DateTime startDate, endDate;
            try
            {
                // Parses the picker text; a parse failure shows the message and returns before the
                // grid is touched.
                startDate = DateTime.Parse(dtp_startDate.Text);
                endDate = DateTime.Parse(dtp_endDate.Text);
                license = tb_license.Text;
            }
            catch
            {
                MessageBox.Show("日期输入异常，请重新输入");
                return;
            }
                
            // Old rows are cleared first so each search shows only its own results.
            dgvx_parkingRecords.Rows.Clear();

            // Both bounds are passed as yyyy-MM-dd text with no time part, and the upper bound is
            // the day after the picked end date, so picking the same day for both gives a one-day
            // span.
            foreach (object[] obj in Monitor.Monitor.GetParkingRecords(license,startDate.ToString("yyyy-MM-dd"), endDate.AddDays(1).ToString("yyyy-MM-dd")))
            {
                // Each object[] becomes one row filled into the nine columns in order, so its
                // elements must follow the grid's column order from record ID to payment status.
                dgvx_parkingRecords.Rows.Add(obj);
            }
        }

        private void btnx_parkingRecordExport_Click(object sender,EventArgs e)
        {
            SaveRecord();
        }

        private void SaveRecord()
        {
            var selectPath = new FolderBrowserDialog();
            selectPath.Description = @"请选择日志将要导出的目标文件夹";
            if (selectPath.ShowDialog() == DialogResult.OK)
            {
                // On an empty selection, the user is offered the current directory instead.
                if (string.IsNullOrEmpty(selectPath.SelectedPath))
                {
                    var result = MessageBox.Show("文件夹路径为空" +
                                                  "\n" + @"使用默认位置" +
                                                  Directory.GetCurrentDirectory() + "?", "提示",
                        MessageBoxButtons.OKCancel);
                    if (result.Equals(DialogResult.OK))
                    {
                        Export(dgvx_parkingRecords, (Directory.GetCurrentDirectory() + @"\"),this.stc_recordManager.SelectedTab.Text);
                    }
                }
                else
                {
                    var result = MessageBox.Show("将日志保存到" + selectPath.SelectedPath + "?", "提示",
                        MessageBoxButtons.OKCancel);
                    if (result.Equals(DialogResult.OK))
                    {
                        Export(dgvx_parkingRecords , selectPath.SelectedPath + @"\",this.stc_recordManager.SelectedTab.Text);
                    }
                }
            }
        }

        private void Export(DataGridViewX dataGridView1, string path,string name)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            bool saved = false;
            try
            {
                // The grid's last row is the empty new-row placeholder, so a count of one means no
                // data; the row loop below stops before it for the same reason.
                if (dataGridView1.Rows.Count <= 1)
                {
                    return;
                }
                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlApp.Visible = false;

                Workbook workBook = xlApp.Workbooks.Add(true);
                Worksheet wkSheet = (Microsoft.Office.Interop.Excel.Worksheet)workBook.Worksheets[1];
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    if (dataGridView1.Columns[i].Visible == true)
                    {
                        // Row 1 holds headers; grid column i goes to sheet column i+1, so a hidden
                        // column leaves an empty sheet column.
                        wkSheet.Cells[1, i + 1] = dataGridView1.Columns[i].HeaderText;
                    }
                }

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Pumps messages per row so the form keeps repainting during a long export.
                    System.Windows.Forms.Application.DoEvents();
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if (dataGridView1.Columns[j].Visible == true)
                        {
                            if (dataGridView1[j, i].ValueType == typeof(string))
                            {
                                // The leading apostrophe makes Excel keep string cells as text, so
                                // plate numbers or IDs with leading zeros aren't turned into
                                // numbers.
                                wkSheet.Cells[i + 2, j + 1] = "'" + dataGridView1[j, i].Value.ToString();
                            }
                            else
                            {
                                wkSheet.Cells[i + 2, j + 1] = dataGridView1[j, i].Value.ToString();
                            }
                        }
                    }
                }
                xlApp.DisplayAlerts = false;//设置禁用消息框 
                xlApp.AlertBeforeOverwriting = false;

                wkSheet.Cells.Columns.AutoFit();
                workBook.Saved = true;
                if (Directory.Exists(path))
                {
                    // With path "D:\out\" and the first tab selected, the file is "D:\out\" plus
                    // today's yyyy-MM-dd plus "原始停取记录.xls". If the folder no longer exists,
                    // nothing is written and no message is shown.
                    string fileName = path + DateTime.Now.ToString("yyyy-MM-dd") + name +".xls";

                    // A second export of the same tab on the same day replaces the first.
                    FileStream fs = new FileStream(fileName, FileMode.Create);
                    fs.Close();
                    fs.Dispose();
                    workBook.SaveCopyAs(fileName);
                    saved = true;
                }
                // Closes without saving, since SaveCopyAs has already written the file.
                workBook.Close(false, System.Type.Missing, System.Type.Missing);

                xlApp.Quit();
                // Releasing each COM reference and then collecting lets the Excel process exit
                // after Quit.
                Marshal.ReleaseComObject(wkSheet);
                Marshal.ReleaseComObject(workBook);
                Marshal.ReleaseComObject(xlApp);
                xlApp = null;
                wkSheet = null;
                workBook = null;
                //确保Excel进程关闭  
                GC.Collect();
            }
            catch (Exception ex)
            {
                // Excel is quit here too, so a failed export leaves no Excel process; the user is
                // told when no file was written.
                if (xlApp != null)
                    xlApp.Quit();
                Console.WriteLine("导出excel文件异常，" + ex.Message);
                if (!saved)
                    MessageBox.Show("导出excel文件异常，" + ex.Message, "提示");
            }
        }
    }
}
