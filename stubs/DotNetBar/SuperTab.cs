// 替身：代替 DevComponents.DotNetBar（商用 WinForms 控件库）的 SuperTabControl 一族，以 TabControl 为底：
// 每个 SuperTabControlPanel 是一个 TabPage，页签文字取自其 TabItem；SelectedTab 为所显示页的 SuperTabItem。
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControl : TabControl, ISupportInitialize
    {
        public TabControlBox ControlBox { get; } = new TabControlBox();
        public SubItemsCollection Tabs { get; } = new SubItemsCollection();
        /// <summary>
        /// ReorderTabsEnabled, TabFont, SelectedTabFont and TabAlignment only keep their values. In
        /// DotNetBar they allow dragging tabs into a new order and set the tab fonts and the side
        /// of the strip.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }

        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public new SuperTabItem SelectedTab
        {
            get { return ((SuperTabControlPanel)base.SelectedTab).TabItem; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (SuperTabControlPanel panel in TabPages)
            {
                panel.Text = panel.TabItem.Text;
            }
        }
    }

    public class SuperTabControlPanel : TabPage
    {
        public SuperTabItem TabItem { get; set; }
    }

    public class SuperTabItem : BaseItem
    {
        public Control AttachedControl { get; set; }
        public bool GlobalItem { get; set; }
    }

    public class TabControlBox : BaseItem
    {
        public BaseItem MenuBox { get; } = new BaseItem();
        public BaseItem CloseBox { get; } = new BaseItem();
    }
}
