/*
 * Sends one SMS text to the attendees listed in JoinIds. Load counts the distinct recipients.
 * Shown asks the server for the price and the balance, and VisibleChanged redraws the cost line
 * each time the form becomes visible again, including after the charge form. Send checks for text,
 * fetches the price again for the current text, and checks it against Charge plus Present before
 * posting the send. Both steps run in one worker through Run. On success it deducts the price
 * locally, opens FormSendFinished for this form's owner and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using Common = _31AppsLib.Classes.Common;

namespace talvoZo
{
    public partial class FormSendSMS : FormBase
    {
        // Comma list of JoinIds; may repeat ids or be empty (the server then refuses the send).
        public string JoinIds;
        /// <summary>
        /// Price changes only on a successful price reply and otherwise keeps its last value, 0 at
        /// first; count is the number of distinct, non-empty ids.
        /// </summary>
        private int Price, count;
        /// <summary>
        /// A copy of the text box taken on the UI thread, so that Post can read it from the worker.
        /// </summary>
        private string content;

        public FormSendSMS()
        {
            InitializeComponent();
        }

        private void FormSendSMS_Load(object sender, EventArgs e)
        {
            // JoinIds must be set before load, since Split on null throws. For example, "3,5,,3"
            // gives {3,5}, so count is 2.
            count = JoinIds.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Distinct().Count();
            lblTo.Text = string.Format("收信人：共{0}位参会者（没有手机号码的参会者不会收到短信）", count);
            // Starts the counter at the designer's initial text length.
            txtContent_TextChanged(null, null);
        }

        private void FormSendSMS_Shown(object sender, EventArgs e)
        {
            Run("获取发送费用...", () => { });
        }

        private void FormSendSMS_VisibleChanged(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // Price is shown as an integer and the balance with at most two decimals.
            lblResult.Text = string.Format("本次发送需要{0}元，您的账户余额为{1:0.##}元", Price, GlobalCache.CurrentUser.Charge);
        }

        // Fetches the price of the text for these attendees (and the balance), then runs the rest of
        // the work, all in a worker behind the loading box; returns when it is done.
        private void Run(string status, Action then)
        {
            content = txtContent.Text;
            var worker = CreateBackgroundWorker();
            worker.DoWork += (s, a) =>
            {
                worker.ReportProgress(0, status);
                try
                {
                    var json = Post("/event/msg/GetSignCodeMessagePriceHandler.ashx", new KeyValuePair<string, string>("type", "sms"));
                    // When success is false the old Price stays, and then still runs with it.
                    if ((bool)json["success"])
                    {
                        Price = int.Parse((string)json["data"]["Price"]);
                        GlobalCache.CurrentUser.Charge = decimal.Parse((string)json["data"]["Charge"]);
                        GlobalCache.CurrentUser.Save();
                    }
                    // Because then runs inside the try, a network failure during the send is
                    // reported with the same message.
                    then();
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            };
            worker.RunWorkerAsync();
            ShowLoading();
            // Redraws the cost line with whatever price and balance the worker left.
            FormSendSMS_VisibleChanged(null, null);
        }

        private JObject Post(string path, params KeyValuePair<string, string>[] extra)
        {
            // Every call sends the event, the ids and the content snapshot; the price request adds
            // type=sms, and the send adds nothing.
            var p = new[]
                        {
                            new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                            new KeyValuePair<string, string>("ids", JoinIds),
                            new KeyValuePair<string, string>("content", content),
                        }.Concat(extra).ToArray();
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), HttpMethod.POST, p);
            return JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.POST, p));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtContent.Text.Trim()))
            {
                MessageBox.Show(this, "请输入要发送的内容", "错误");
                return;
            }
            var sent = false;
            Run("准备批量发送...", () =>
            {
                // The same check as FormSend: refused only when Price is above Charge plus Present.
                var user = GlobalCache.CurrentUser;
                // For example, Price 30 with Charge 20 and Present 15 gives 30 > 35, which is
                // false, so the send goes ahead.
                if (Price > user.Charge + user.Present)
                {
                    ShowMessageBoxInThread(Common.ConfigurationManager.GetAppSetting("InsuffcientCharge"));
                    return;
                }
                var json = Post("/event/msg/SendSMSHandler.ashx");
                if ((bool)json["success"])
                {
                    sent = true;
                }
                else
                {
                    ShowMessageBoxInThread((string)json["data"]["error"]);
                }
            });
            if (sent)
            {
                var frm = new FormSendFinished();
                frm.TotalNumber = count;
                frm.TotalPrice = Price;
                // Charge pays first and Present the rest, as the server takes it.
                var fromCharge = Math.Min(Math.Max(GlobalCache.CurrentUser.Charge, 0), Price);
                GlobalCache.CurrentUser.Present -= Price - fromCharge;
                GlobalCache.CurrentUser.Charge -= fromCharge;
                GlobalCache.CurrentUser.Save();
                frm.ChargeRemain = GlobalCache.CurrentUser.Charge;
                frm.Show(Owner);
                Close();
            }
        }

        private void btnCharge_Click(object sender, EventArgs e)
        {
            var frm = new FormCharge();
            // The minimum top-up is 100, or the current price if that is higher. Hiding this form
            // means VisibleChanged refreshes the cost line when it is shown again.
            frm.MinAmount = Math.Max(100, Price);
            frm.Show(this);
            Hide();
        }

        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            // Counts characters without any cap: 75 characters show as (75/70).
            lblCount.Text = string.Format("({0}/70)", txtContent.Text.Length);
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
