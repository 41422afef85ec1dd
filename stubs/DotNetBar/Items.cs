// 替身：代替 DevComponents.DotNetBar（商用 WinForms 控件库）的项：菜单与快捷栏的按钮项（ButtonItem）、
// 停靠栏的页签（DockContainerItem）等。项本身不是控件，由所在的 Bar 显示（见 Bar.cs）。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : List<BaseItem>
    {
    }

    public class BaseItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
    }

    /// <summary>
    /// 菜单项或快捷按钮，点击时引发 Click；有 SubItems 的为下拉菜单
    /// </summary>
    public class ButtonItem : BaseItem
    {
        public eButtonStyle ButtonStyle { get; set; }
        public Image Image { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public ePopupAnimation PopupAnimation { get; set; }
        public bool ShowSubItems { get; set; }

        public event EventHandler Click;

        internal void OnClick(object sender, EventArgs e)
        {
            Click?.Invoke(this, e);
        }
    }

    /// <summary>
    /// 停靠栏中的一个页签，Control 为其内容面板；Visible 为 false 时页签与面板都不显示
    /// </summary>
    public class DockContainerItem : BaseItem
    {
        internal Bar bar;
        private bool visible = true;

        public Control Control { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (bar != null)
                {
                    bar.ItemVisibleChanged(this);
                }
            }
        }
    }

    public class ControlContainerItem : BaseItem
    {
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
    }

    public class DotNetBarManager : Component
    {
        public DotNetBarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// AutoDispatchShortcuts only stores the keys here. DotNetBar's manager uses this list to
        /// send shortcuts such as Ctrl+C to the focused control.
        /// </summary>
        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
        public DockSite BottomDockSite { get; set; }
        public DockSite FillDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
