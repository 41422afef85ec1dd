/*
 * Borrows a PictureBox from a TableLayoutPanel while the preview is open. The constructor saves
 * the box's Dock and Size, moves it into this form and fills the window with it; closing moves it
 * back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace centralController
{
    /// <summary>
    /// 号牌机预览：打开时把号牌机的图像框放大显示，关闭时放回原来的格子
    /// </summary>
    public class FormNumberMachinePreview : Form
    {
        private PictureBox pictureBox;
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Saved before the Dock change so that closing can undo it.
        /// </summary>
        private DockStyle originalDock;
        private Size originalSize;

        public FormNumberMachinePreview(string title, PictureBox pictureBox, TableLayoutPanel tableLayoutPanel)
        {
            this.pictureBox = pictureBox;
            this.tableLayoutPanel = tableLayoutPanel;
            originalDock = pictureBox.Dock;
            originalSize = pictureBox.Size;
            //NumMachineLinker 靠此名字判断图像框是否已在预览中
            Name = "FormNumberMachinePreview";
            Text = title;
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;

            tableLayoutPanel.Controls.Remove(pictureBox);
            pictureBox.Dock = DockStyle.Fill;
            Controls.Add(pictureBox);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Controls.Remove(pictureBox);
            pictureBox.Dock = originalDock;
            // Size is restored too, since filling the preview window resized the box.
            pictureBox.Size = originalSize;
            // Always goes back to column 0, row 1, whatever cell it came from.
            tableLayoutPanel.Controls.Add(pictureBox, 0, 1);
            //图像框仍排在标签之前，格子的缩放按此顺序设置大小
            tableLayoutPanel.Controls.SetChildIndex(pictureBox, 0);
            base.OnFormClosed(e);
        }
    }
}
