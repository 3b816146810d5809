using System;
using System.Reflection;
using System.Windows.Forms;

namespace talvoZo
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            lblVersion.Text = "版本 " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        // FormMain is up: the splash stays a moment over it, then goes.
        public void StartClose()
        {
            lblStatus.Text = "启动完成";
            BringToFront();
            timerClose.Start();
        }

        // Mono ignores Close() while a modal box is up (e.g. the update notice): the timer tries again until the form is gone.
        private void timerClose_Tick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
