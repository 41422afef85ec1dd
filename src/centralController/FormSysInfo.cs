/*
 * Shows caller-supplied system information text in a dialog, which closes when its button is
 * clicked.
 */
using System;
using System.Windows.Forms;

namespace centralController
{
    public partial class FormSysInfo : Form
    {
        public FormSysInfo(string sysInfo)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the label and sets its placeholder
            // text.
            this.lbx_sysInfo.Text = sysInfo;
        }
        private void btnx_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
