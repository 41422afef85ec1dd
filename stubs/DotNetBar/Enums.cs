// 替身：代替 DevComponents.DotNetBar（商用 WinForms 控件库）的枚举，只含窗体设计器代码所用的值。
namespace DevComponents.DotNetBar
{
    public enum eButtonColor { Flat, OrangeWithBackground }

    public enum eButtonStyle { ImageAndText }

    public enum eColorSchemePart { BarBackground, BarDockedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public enum eCornerType { Rounded, Square }

    public enum eDockSide { Top }

    public enum eDotNetBarStyle { Office2007, StyleManagerControlled, VS2005 }

    public enum eGrabHandleStyle { Caption }

    // Left 为默认：图在文字左边
    public enum eImagePosition { Left, Top }

    // Toolbar 为默认：菜单栏、工具栏
    public enum eLayoutType { Toolbar, DockContainer }

    public enum eMenuVisibility { VisibleAlways }

    public enum eOrientation { Horizontal, Vertical }

    public enum ePopupAnimation { ManagerControlled }

    public enum eShortcut { F1, CtrlC, CtrlA, CtrlV, CtrlX, CtrlZ, CtrlY, Del, Ins }

    public enum eStyleBorderType { Solid }

    public enum eStyleTextAlignment { Center, Near }

    public enum eTabStripAlignment { Left, Top }
}
