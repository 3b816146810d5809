/*
 * Tops up the current user's account. On load it shows the balance and sets the amount picker's
 * floor to MinAmount; the charge button posts the amount on a background worker. The worker sets a
 * captured flag that the click handler reads after ShowLoading, and only a success goes back to
 * the owner form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;

namespace talvoZo
{
    public partial class FormCharge : FormBase
    {
        /// <summary>
        /// Lowest amount allowed. It is set by the opener before the form loads, because Load
        /// copies it into the picker's Minimum and starting Value.
        /// </summary>
        public int MinAmount;

        public FormCharge()
        {
            InitializeComponent();
        }

        private void FormCharge_Load(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // Shows paid plus present balance with at most two decimals: 12.5 and 3 give 15.5,
            // while 10 and 0 give 10.
            lblBalance.Text = string.Format("当前账户余额：{0:0.##}元", GlobalCache.CurrentUser.Charge + GlobalCache.CurrentUser.Present);
            lblTips.Text = string.Format("最低充值金额为{0}元", MinAmount);
            numAmount.Minimum = MinAmount;
            numAmount.Value = MinAmount;
        }

        // Top-up is billing done by the server; its refusal (or error) is shown and the form stays.
        private void btnCharge_Click(object sender, EventArgs e)
        {
            var done = false;
            // Whole-number text, so a Value of 50 is sent as "50".
            var amount = numAmount.Value.ToString("0");
            var worker = CreateBackgroundWorker();
            worker.DoWork += (s, a) =>
            {
                worker.ReportProgress(0, "正在提交充值...");
                try
                {
                    var p = new KeyValuePair<string, string>("amount", amount);
                    var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/user/ChargeHandler.ashx"), HttpMethod.POST, p);
                    var json = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.POST, p));
                    done = (bool)json["success"];
                    if (!done)
                    {
                        ShowMessageBoxInThread((string)json["data"]["error"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            };
            worker.RunWorkerAsync();
            ShowLoading();
            // done is written on the worker thread, so this check relies on ShowLoading returning
            // only after the work ends.
            if (done)
            {
                linkLabelBack_LinkClicked(null, null);
            }
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
