/*
 * Shows the result of a finished send. The sender sets the three public fields before Show, Load
 * formats them into labels, and both the back link and the OK button return to the owner.
 */
using System;
using System.Windows.Forms;
using _31AppsLib.Classes;

namespace talvoZo
{
    public partial class FormSendFinished : FormBase
    {
        public int TotalNumber;
        public int TotalPrice;
        public decimal ChargeRemain;

        public FormSendFinished()
        {
            InitializeComponent();
        }

        private void FormSendFinished_Load(object sender, EventArgs e)
        {
            RefreshTopInfo();
            lblNumber.Text = string.Format("发送人数：{0}人", TotalNumber);
            lblPrice.Text = string.Format("本次费用：{0}元", TotalPrice);
            // "0.##" drops trailing zeros, so 12.50 shows as 12.5 and 3.00 as 3.
            lblRemain.Text = string.Format("账户余额：{0:0.##}元", ChargeRemain);
        }

        // The sending form is already closed: this one brings its owner back.
        private void linkLabelBack_LinkClicked(object sender, EventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
