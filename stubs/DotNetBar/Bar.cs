// 替身：代替 DevComponents.DotNetBar（商用 WinForms 控件库）的 Bar 与 DockSite。
// Bar 在 EndInit 时按其项建出界面：LayoutType 为 DockContainer 的停靠栏上方是一排页签（ToolStrip），
// 下面显示所选页签（SelectedDockTab）的面板，CanHide 的停靠栏另有关闭按钮“×”，关掉所选页签，页签全关时整栏隐藏；
// 其余的 Bar（菜单栏、快捷栏）显示为 MenuStrip，点击项即引发其 Click。
// DockSite 把其中的 Bar 按 DocumentDockContainer 给的大小依次排开（不可拖动改变大小），隐藏的 Bar 让出地方；
// 没有 DocumentDockContainer 的 DockSite（工具栏）把 Bar 自上而下排列。
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : Control, ISupportInitialize
    {
        private ToolStrip tabStrip;
        private int selectedDockTab;
        // 自身的可见性；Visible 读出的还取决于父控件，窗体显示前总为 false
        internal bool shown = true;

        public SubItemsCollection Items { get; } = new SubItemsCollection();
        public eLayoutType LayoutType { get; set; }
        public bool CanHide { get; set; }
        /// <summary>
        /// AlwaysDisplayDockTab only keeps its value here. The tab strip shows even for a single
        /// tab, which DotNetBar does only when this property is true.
        /// </summary>
        public bool AlwaysDisplayDockTab { get; set; }
        /// <summary>
        /// AutoHide, CanUndock, the CanDock properties and the other plain properties below only
        /// keep what the designer sets. In DotNetBar they let the bar auto-hide, float and move
        /// between dock sides.
        /// </summary>
        public bool AutoHide { get; set; }
        public int AutoHideAnimationTime { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockDocument { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanUndock { get; set; }
        public bool CloseSingleTab { get; set; }
        public int DockLine { get; set; }
        public eDockSide DockSide { get; set; }
        /// <summary>
        /// DockTabAlignment only keeps its value: this stub always puts the tab strip on top,
        /// whereas DotNetBar places it on the side this property names.
        /// </summary>
        public eTabStripAlignment DockTabAlignment { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool IsMaximized { get; set; }
        public bool MenuBar { get; set; }
        public Color SingleLineColor { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool TabNavigation { get; set; }

        public int SelectedDockTab
        {
            get { return selectedDockTab; }
            set
            {
                selectedDockTab = value;
                ShowTabs();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (LayoutType == eLayoutType.DockContainer)
            {
                tabStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
                foreach (DockContainerItem item in Items)
                {
                    item.bar = this;
                    item.Control.Dock = DockStyle.Fill;
                    ToolStripButton tab = new ToolStripButton(item.Text);
                    tab.Click += (sender, e) => SelectedDockTab = Items.IndexOf(item);
                    tabStrip.Items.Add(tab);
                }
                if (CanHide)
                {
                    ToolStripButton close = new ToolStripButton("×") { Alignment = ToolStripItemAlignment.Right, ToolTipText = "关闭" };
                    close.Click += (sender, e) => CloseSelectedTab();
                    tabStrip.Items.Add(close);
                }
                // 后加入的先停靠，页签排在面板之上
                Controls.Add(tabStrip);
                ShowTabs();
            }
            else
            {
                MenuStrip menu = new MenuStrip { Dock = DockStyle.Fill };
                foreach (ButtonItem item in Items)
                {
                    menu.Items.Add(CreateMenuItem(item));
                }
                Controls.Add(menu);
                // 最后停靠，只占设计器放入的面板（如快捷栏右侧的车位面板）余下的地方
                menu.BringToFront();
            }
        }

        internal void ItemVisibleChanged(DockContainerItem item)
        {
            if (item.Visible)
            {
                selectedDockTab = Items.IndexOf(item);
            }
            ShowTabs();
        }

        protected override void SetVisibleCore(bool value)
        {
            shown = value;
            base.SetVisibleCore(value);
            Parent?.PerformLayout();
        }

        /// <summary>
        /// 只显示可见的页签，只显示所选页签的面板；所选的页签不可见时改选第一个可见的（都不可见时为 -1）
        /// </summary>
        private void ShowTabs()
        {
            if (tabStrip == null)
            {
                return;
            }
            if (selectedDockTab < 0 || selectedDockTab >= Items.Count || !((DockContainerItem)Items[selectedDockTab]).Visible)
            {
                selectedDockTab = Items.FindIndex(item => ((DockContainerItem)item).Visible);
            }
            for (int i = 0; i < Items.Count; i++)
            {
                DockContainerItem item = (DockContainerItem)Items[i];
                ToolStripButton tab = (ToolStripButton)tabStrip.Items[i];
                tab.Visible = item.Visible;
                tab.Checked = i == selectedDockTab;
                item.Control.Visible = i == selectedDockTab;
            }
        }

        private void CloseSelectedTab()
        {
            if (selectedDockTab >= 0)
            {
                ((DockContainerItem)Items[selectedDockTab]).Visible = false;
            }
            if (selectedDockTab < 0)
            {
                Visible = false;
            }
        }

        private static ToolStripMenuItem CreateMenuItem(ButtonItem item)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, item.Image);
            if (item.ImagePosition == eImagePosition.Top)
            {
                menuItem.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            menuItem.Click += item.OnClick;
            foreach (ButtonItem subItem in item.SubItems)
            {
                menuItem.DropDownItems.Add(CreateMenuItem(subItem));
            }
            return menuItem;
        }
    }

    public class DockSite : Control
    {
        private Size designSize;

        public DockSite()
        {
            // 窗体是 AutoSize 的：DockSite 以设计器给的大小为其所需大小，窗体才按设计器的大小排开
            AutoSize = true;
        }

        public DocumentDockContainer DocumentDockContainer { get; set; }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Size) != 0)
            {
                designSize = new Size(width, height);
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return designSize;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (DocumentDockContainer != null && DocumentDockContainer.documents.Length > 0)
            {
                DocumentDockContainer.Arrange(DisplayRectangle);
                return;
            }
            int top = 0;
            foreach (Bar bar in Controls)
            {
                if (bar.shown)
                {
                    bar.SetBounds(0, top, Width, bar.Height);
                    top += bar.Height;
                }
            }
        }
    }

    public abstract class DocumentBaseContainer
    {
        internal abstract Size Size { get; }

        internal abstract bool Shown { get; }

        internal abstract void Arrange(Rectangle bounds);
    }

    public class DocumentBarContainer : DocumentBaseContainer
    {
        private readonly Bar bar;
        private readonly Size size;

        public DocumentBarContainer(Bar bar, int width, int height)
        {
            this.bar = bar;
            size = new Size(width, height);
        }

        internal override Size Size
        {
            get { return size; }
        }

        internal override bool Shown
        {
            get { return bar.shown; }
        }

        internal override void Arrange(Rectangle bounds)
        {
            bar.Bounds = bounds;
        }
    }

    /// <summary>
    /// 把其中各块横排（Horizontal）或竖排（Vertical）
    /// </summary>
    public class DocumentDockContainer : DocumentBaseContainer
    {
        internal readonly DocumentBaseContainer[] documents;
        private readonly bool horizontal;

        public DocumentDockContainer() : this(new DocumentBaseContainer[0], eOrientation.Horizontal)
        {
        }

        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            this.documents = documents;
            horizontal = orientation == eOrientation.Horizontal;
        }

        internal override Size Size
        {
            get
            {
                return horizontal
                    ? new Size(documents.Sum(d => d.Size.Width), documents.Max(d => d.Size.Height))
                    : new Size(documents.Max(d => d.Size.Width), documents.Sum(d => d.Size.Height));
            }
        }

        internal override bool Shown
        {
            get { return documents.Any(d => d.Shown); }
        }

        /// <summary>
        /// 显示着的各块按设计器给的宽（高）依次排开，间隔 3 像素，最后一块占去余下的地方
        /// </summary>
        internal override void Arrange(Rectangle bounds)
        {
            DocumentBaseContainer[] shownDocuments = documents.Where(d => d.Shown).ToArray();
            int position = horizontal ? bounds.Left : bounds.Top;
            int end = horizontal ? bounds.Right : bounds.Bottom;
            for (int i = 0; i < shownDocuments.Length; i++)
            {
                int length = i == shownDocuments.Length - 1 ? end - position : (horizontal ? shownDocuments[i].Size.Width : shownDocuments[i].Size.Height);
                length = Math.Max(0, length);
                shownDocuments[i].Arrange(horizontal
                    ? new Rectangle(position, bounds.Top, length, bounds.Height)
                    : new Rectangle(bounds.Left, position, bounds.Width, length));
                position += length + 3;
            }
        }
    }
}
