/*
 * Startup dialog that shows AppConfig.VERSION under the title; its OK button closes it with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace WPFClass
{
    // 起動画面です
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
            lblVersion.Text = "バージョン " + AppConfig.VERSION;
        }
    }
}
