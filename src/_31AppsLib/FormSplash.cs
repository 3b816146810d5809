/*
 * Builds a 300×80 borderless loading box: a white panel inset by one pixel leaves a 1-pixel
 * band-coloured frame around a centred status label. SetStatus replaces the label text, and
 * FormBase shows this box modally and updates it from worker progress.
 */
using System.Drawing;
using System.Windows.Forms;

namespace _31AppsLib.Classes
{
    /// <summary>The small borderless "loading" box shown while a worker runs.</summary>
    public class FormSplash : Form
    {
        private readonly Label lblStatus;

        public FormSplash()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.FromArgb(36, 104, 178);
            ClientSize = new Size(300, 80);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Text = "请稍候";
            // The 298×78 inner panel at (1,1) leaves one pixel of BackColor showing on every side.
            var inner = new Panel { Location = new Point(1, 1), Size = new Size(298, 78), BackColor = Color.White };
            lblStatus = new Label
            {
                Name = "lblStatus", Text = "正在加载，请稍候...", Location = new Point(10, 10), Size = new Size(278, 58),
                TextAlign = ContentAlignment.MiddleCenter, Font = new Font("宋体", 10.5F)
            };
            inner.Controls.Add(lblStatus);
            Controls.Add(inner);
        }

        public void SetStatus(string status)
        {
            lblStatus.Text = status;
        }
    }
}
