using System;
using System.Windows.Forms;
using _31AppsLib.Classes;

namespace talvoZo
{
    public partial class FormImportUsers : FormBase
    {
        // Set by the set-up wizard (FormScanSpot's next step); only the title tells the step.
        public bool IsWizard;

        public FormImportUsers()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormImportUsers_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            if (IsWizard)
            {
                lblTitle.Text = "会议设置向导：导入参会人员";
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtFile.Text = openFileDialog.FileName;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (txtFile.Text == "")
            {
                MessageBox.Show(this, "请先选择要导入的文件", "提示");
                return;
            }
            // FormImportFields shows this form's owner again when it ends, so it gets that owner.
            FormImportFields frm = new FormImportFields();
            frm.FileName = txtFile.Text;
            frm.Show(Owner);
            Close();
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
