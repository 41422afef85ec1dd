// 替身：代替 DevComponents.DotNetBar（商用 WinForms 控件库）的简单控件，各以相近的 WinForms 控件为底：
// LabelX 即 Label，ButtonX 即 Button，TextBoxX 即 TextBox，DataGridViewX 即 DataGridView，GroupPanel 与 PanelDockContainer 即 Panel，OfficeForm 即 Form。
// 只改外观的设置（样式、配色、圆角等）在此只是不起作用的属性。
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 外观设置：各控件的 Style、BackgroundStyle、Border 等，只记下设计器所设的值
    /// </summary>
    public class LookSettings
    {
        public StringAlignment Alignment { get; set; }
        public LookColor BackColor1 { get; } = new LookColor();
        public LookColor BorderColor { get; } = new LookColor();
        public LookColor ForeColor { get; } = new LookColor();
        public int GradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public string Class { get; set; }
    }

    public class LookColor
    {
        public eColorSchemePart ColorSchemePart { get; set; }
        public Color Color { get; set; }
    }

    public class LabelX : Label
    {
        public LookSettings BackgroundStyle { get; } = new LookSettings();
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public bool FontBold { get; set; }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class OfficeForm : Form
    {
    }

    /// <summary>
    /// 停靠栏（Bar）中一个页签的内容面板，由 Bar 按所选页签显示或隐藏
    /// </summary>
    public class PanelDockContainer : Panel
    {
        public Color DisabledBackColor { get; set; }
        public LookSettings Style { get; } = new LookSettings();
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public LookSettings Border { get; } = new LookSettings();
        public Color DisabledBackColor { get; set; }
        /// <summary>
        /// PreventEnterBeep only keeps its value here; in DotNetBar it suppresses the beep a
        /// single-line box gives on Enter.
        /// </summary>
        public bool PreventEnterBeep { get; set; }
    }

    public class DataGridViewX : DataGridView
    {
    }

    public class GroupPanel : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public LookSettings Style { get; } = new LookSettings();
        public LookSettings StyleMouseDown { get; } = new LookSettings();
        public LookSettings StyleMouseOver { get; } = new LookSettings();
    }
}
