// 替身：代替 Microsoft.Office.Interop.Excel（Excel 宿主程序的 COM 接口），只含两个导出方法所用的成员。
// 此处没有 Excel：工作簿只在内存中记下写入的单元格，SaveCopyAs 把第一张表写成文本文件，一行一行，单元格以制表符分隔。
// 这些对象不是 COM 对象，Marshal.ReleaseComObject 对其抛 ArgumentException；调用方在文件写完之后才释放，并捕获异常。
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public bool AlertBeforeOverwriting { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Quit does nothing here; in Excel it ends the Excel application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public interface _Workbook
    {
        void SaveCopyAs(object Filename);

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        public bool Saved { get; set; }

        public void SaveCopyAs(object Filename)
        {
            Range cells = ((Worksheet)Worksheets[1]).Cells;
            int rows = 0, columns = 0;
            foreach (var key in cells.values.Keys)
            {
                rows = Math.Max(rows, key.Item1);
                columns = Math.Max(columns, key.Item2);
            }
            var lines = new List<string>();
            for (int r = 1; r <= rows; r++)
            {
                var line = new string[columns];
                for (int c = 1; c <= columns; c++)
                {
                    object value;
                    line[c - 1] = cells.values.TryGetValue(Tuple.Create(r, c), out value) ? Convert.ToString(value) : "";
                }
                lines.Add(string.Join("\t", line));
            }
            File.WriteAllLines(Filename.ToString(), lines);
        }

        /// <summary>
        /// Close ignores its arguments and does nothing here, whereas Excel closes the workbook and
        /// saves it when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly Worksheet[] sheets = { new Worksheet() };

        // Excel 的表从 1 开始编号
        public object this[object Index]
        {
            get { return sheets[Convert.ToInt32(Index) - 1]; }
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        internal readonly Dictionary<Tuple<int, int>, object> values = new Dictionary<Tuple<int, int>, object>();

        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                // 单撇号开头的文本在 Excel 中只是“按文本保存”的标记，不属于单元格的值
                string text = value as string;
                values[Tuple.Create(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex))] = text != null && text.StartsWith("'") ? text.Substring(1) : value;
            }
        }

        /// <summary>
        /// Columns returns the same range here instead of that range's columns, and AutoFit below
        /// does nothing where Excel widens columns to fit their contents.
        /// </summary>
        public Range Columns
        {
            get { return this; }
        }

        public void AutoFit()
        {
        }
    }
}
