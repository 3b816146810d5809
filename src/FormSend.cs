/*
 * Shows the SMS, MMS and mail texts sent with sign-in codes for the current event, lets the user
 * edit, reset or preview them, and in send mode charges for and sends the codes to the
 * participants in JoinIds. When the form is first shown, a background worker fetches the price
 * (send mode only) and the texts from the server, stores the texts in the local CLMessage record
 * for the event, and fills the labels on the UI thread. The load, reset and send paths each run
 * their HTTP work on a worker from CreateBackgroundWorker and use Invoke for every control update.
 * Price, ClMessage and the cached GlobalCache.CurrentUser balances are shared by these paths. When
 * OnlySetupMode is set, the form only edits the texts: no price is requested, the charge panel is
 * not made visible, and the send button just returns to the owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lephone.Data;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using Common = _31AppsLib.Classes.Common;
using Entity = _31AppsLib.Classes.Entity;

namespace talvoZo
{
    public partial class FormSend : FormBase
    {
        /// <summary>
        /// Null until the load or reset worker assigns it; UpdateLabel and the edit link read it
        /// without a check.
        /// </summary>
        public _31AppsLib.Classes.Entity.CLMessage ClMessage;
        /// <summary>
        /// Set by the caller before the form loads; FormSend_Load, GetRemoteMessage, btnSend_Click
        /// and FormSend_Layout all branch on it.
        /// </summary>
        public bool OnlySetupMode;
        /// <summary>
        /// Comma-separated participant ids sent as "ids"; an empty string hides the preview button
        /// in FormSend_Load.
        /// </summary>
        public string JoinIds = "";
        /// <summary>
        /// Cost from the price request, compared with Charge plus Present; it stays 0 in setup mode
        /// or when that request does not succeed, and then the balance check in btnSend_Click
        /// passes.
        /// </summary>
        private int Price;

        public FormSend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows and repaints the owner before closing, so the form must have been shown with an
        /// owner.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (OnlySetupMode)
            {
                Owner.Show();
                Owner.Refresh();
                Close();
                return;
            }
            // Both balances count: Price 200 with Charge 150 and Present 60 gives 210, so sending
            // goes ahead.
            if (Price > GlobalCache.CurrentUser.Charge + GlobalCache.CurrentUser.Present)
            {
                MessageBox.Show(this, Common.ConfigurationManager.GetAppSetting("InsuffcientCharge"), "错误");
                return;
            }
            var worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWorkSend;
            worker.RunWorkerAsync();
            // SendDone hides the loading overlay once the server has replied.
            ShowLoading();
        }

        /// <summary>
        /// Called on the UI thread from the send worker. On success it lowers the cached balances
        /// locally instead of fetching them again, saves the user, opens the finished form under
        /// this form's owner and closes this form.
        /// </summary>
        private void SendDone(bool success)
        {
            HideLoading();
            if (success)
            {
                var frm = new FormSendFinished();
                // Empty entries are dropped, so "3,5," counts 2 participants.
                frm.TotalNumber = JoinIds.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Length;
                frm.TotalPrice = Price;
                // Charge pays first and Present the rest, as the server takes it.
                var fromCharge = Math.Min(Math.Max(GlobalCache.CurrentUser.Charge, 0), Price);
                // Example: Price 200, Charge 150, Present 60 gives fromCharge 150, so Present
                // drops by 50 to 10 and Charge to 0; a negative Charge is clamped to 0, so Present
                // covers the whole price.
                GlobalCache.CurrentUser.Present -= Price - fromCharge;
                GlobalCache.CurrentUser.Charge -= fromCharge;
                GlobalCache.CurrentUser.Save();
                // Only Charge is passed on as the remaining balance; Present is not included.
                frm.ChargeRemain = GlobalCache.CurrentUser.Charge;
                frm.Show(Owner);
                Close();
            }
            else
            {
                MessageBox.Show(@"发送失败，请重试或联系技术支持");
            }
        }

        /// <summary>
        /// Runs on the worker thread. A network error, a reply that does not parse, or one with no
        /// boolean success all end in the catch, which logs the exception and shows a message from
        /// the worker thread.
        /// </summary>
        private void worker_DoWorkSend(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "准备批量发送...");
            try
            {
                var param = new[]
                                {
                                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                                    new KeyValuePair<string, string>("ids", JoinIds),
                                };
                var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/SendSignInClientCodeMsgHandler.ashx"), _31AppsLib.Classes._OAuth.HttpMethod.POST, param);
                var content = HttpHelper.GetUrlContent(url, _31AppsLib.Classes._OAuth.HttpMethod.POST, param);
                // The reply's success flag tells whether it was sent. SendDone touches controls,
                // so it is marshalled to the UI thread.
                Invoke((MethodInvoker)(() => SendDone((bool)Newtonsoft.Json.Linq.JObject.Parse(content)["success"])));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void FormSend_Shown(object sender, EventArgs e)
        {
            // Draws the top info from cached values first; the load worker refreshes it again
            // after the price reply updates Charge.
            RefreshTopInfo();

            var worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWorkLoad;
            worker.RunWorkerAsync();
            ShowLoading();
        }

        /// <summary>
        /// Runs on the worker thread. In send mode it first asks for the price of sending codes to
        /// JoinIds and, on success, stores Price and the server's Charge and saves the user. It
        /// then fetches the event's texts, copies them into the local CLMessage for the event and
        /// saves it.
        /// </summary>
        private _31AppsLib.Classes.Entity.CLMessage GetRemoteMessage()
        {
            if (!OnlySetupMode)
            {
                var priceParam = new[]
                                     {
                                         new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                                         new KeyValuePair<string, string>("ids", JoinIds),
                                         new KeyValuePair<string, string>("type", "code"),
                                     };
                var priceUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/GetSignCodeMessagePriceHandler.ashx"), _31AppsLib.Classes._OAuth.HttpMethod.POST, priceParam);
                var priceResult = HttpHelper.GetUrlContent(priceUri, _31AppsLib.Classes._OAuth.HttpMethod.POST, priceParam);
                var priceJson = Newtonsoft.Json.Linq.JObject.Parse(priceResult);
                if ((bool) priceJson["success"])
                {
                    // Price is parsed as int and Charge as decimal; a price string such as "12.5"
                    // throws, and the load worker's catch handles it.
                    Price = int.Parse((string) priceJson["data"]["Price"]);
                    GlobalCache.CurrentUser.Charge = decimal.Parse((string) priceJson["data"]["Charge"]);
                    GlobalCache.CurrentUser.Save();
                    // RefreshTopInfo touches controls, so it is marshalled to the UI thread.
                    Invoke((MethodInvoker) RefreshTopInfo);
                }
            }

            var param = new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
            var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/GetSignCodeMessageHandler.ashx"), _31AppsLib.Classes._OAuth.HttpMethod.GET, param);
            var content = HttpHelper.GetUrlContent(url, _31AppsLib.Classes._OAuth.HttpMethod.GET, param);
            var json = Newtonsoft.Json.Linq.JObject.Parse(content);
            // The lookup comes before the success check, so a failed reply still returns the
            // existing record, or a new unsaved one when none exists.
            var cl = Entity.CLMessage.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
            if(cl == null)
            {
                cl = Entity.CLMessage.New;
            }
            if ((bool)json["success"])
            {
                var data = json["data"];

                cl.MsgId = (long) data["MsgId"];
                cl.EventId = (long) data["EventId"];
                cl.SMSContent = (string) data["SMSContent"];
                cl.MMSTitle = (string) data["MMSTitle"];
                cl.MMSContent = (string) data["MMSContent"];
                cl.MailTitle = (string) data["MailTitle"];
                cl.MailSender = (string) data["MailSender"];
                cl.MailContent = (string) data["MailContent"];
                cl.Save();
            }
            return cl;
        }

        /// <summary>
        /// Must run on the UI thread after ClMessage is set; the cost line shows the current Price,
        /// which is 0 if no price was fetched.
        /// </summary>
        public void UpdateLabel()
        {
            lblSMSContent.Text = ClMessage.SMSContent;
            lblMMSTitle.Text = ClMessage.MMSTitle;
            lblMMSContent.Text = ClMessage.MMSContent;
            lblMailSender.Text = ClMessage.MailSender;
            lblMailTitle.Text = ClMessage.MailTitle;
            lblMailContent.Text = ClMessage.MailContent;

            lblResult.Text = string.Format("本次发送需要{0}元，您的账户余额为{1}元",Price, GlobalCache.CurrentUser.Charge);
        }

        /// <summary>
        /// Shared completion step for both the load worker and the reset worker.
        /// </summary>
        private void LoadDone()
        {
            UpdateLabel();
        }

        private void worker_DoWorkLoad(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取发送内容...");
            try
            {
                // ClMessage is assigned on the worker thread before the Invoke, so LoadDone reads
                // the new value.
                ClMessage = GetRemoteMessage();
                Invoke((MethodInvoker)LoadDone);
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void linkLabelEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The editor gets the same ClMessage object, and this form is hidden rather than
            // closed, so Price and JoinIds are kept for when it returns.
            var frm = new FormSendEdit();
            frm.ClMessage = ClMessage;
            frm.Show(this);
            Hide();
        }

        /// <summary>
        /// Posts all six texts of ClMessage with the event id to the update handler and ignores the
        /// reply; it blocks the calling thread for the request and needs ClMessage set.
        /// </summary>
        public void SaveMessageRemote()
        {
            var param = new[]
                            {
                                new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                                new KeyValuePair<string, string>("SMSContent", ClMessage.SMSContent),
                                new KeyValuePair<string, string>("MMSContent", ClMessage.MMSContent),
                                new KeyValuePair<string, string>("MMSTitle", ClMessage.MMSTitle),
                                new KeyValuePair<string, string>("MailTitle", ClMessage.MailTitle),
                                new KeyValuePair<string, string>("MailSender", ClMessage.MailSender),
                                new KeyValuePair<string, string>("MailContent", ClMessage.MailContent),
                            };
            var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/UpdateSignCodeMessageHandler.ashx"), _31AppsLib.Classes._OAuth.HttpMethod.POST, param);
            HttpHelper.GetUrlContent(url, _31AppsLib.Classes._OAuth.HttpMethod.POST, param);
        }

        private void FormSend_Load(object sender, EventArgs e)
        {
            if (OnlySetupMode)
            {
                lblTitle.Text = @"电子码发送内容设置";
                Text = lblTitle.Text;
                btnSend.Image = Properties.Resources.pic19;
            }

            // Test events show a notice that code sending can be tried for free.
            if (GlobalCache.CurrentEvent.IsTest())
            {
                labelTestTips.Visible = true;
            }

            if (JoinIds.Length <= 0)
            {
                btnPreview.Visible = false;
            }
        }

        /// <summary>
        /// The minimum top-up is at least 100: Price 250 gives 250, Price 40 gives 100.
        /// </summary>
        private void btnCharge_Click(object sender, EventArgs e)
        {
            var frm = new FormCharge();
            frm.MinAmount = Math.Max(100, Price);
            frm.Show(this);
            Hide();
        }

        private void linkLabelRestore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only OK starts the reset; Cancel leaves the texts as they are.
            var d = MessageBox.Show(this, "要将发送内容还原为系统默认内容吗？", "提示", MessageBoxButtons.OKCancel);
            if (d == DialogResult.OK)
            {
                var worker = CreateBackgroundWorker();
                worker.DoWork += worker_DoWorkRestore;
                worker.RunWorkerAsync();
                ShowLoading();
            }
        }

        private void worker_DoWorkRestore(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取发送内容...");
            try
            {
                var param = new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
                var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/ResetSignCodeMessageHandler.ashx"), _31AppsLib.Classes._OAuth.HttpMethod.GET, param);
                var content = HttpHelper.GetUrlContent(url, _31AppsLib.Classes._OAuth.HttpMethod.GET, param);
                var json = Newtonsoft.Json.Linq.JObject.Parse(content);
                var cl = Entity.CLMessage.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
                if (cl == null)
                {
                    cl = Entity.CLMessage.New;
                }
                // ClMessage is replaced only when the reset succeeds; otherwise LoadDone redraws
                // the texts that were already loaded.
                if ((bool)json["success"])
                {
                    var data = json["data"];

                    cl.MsgId = (long)data["MsgId"];
                    cl.EventId = (long)data["EventId"];
                    cl.SMSContent = (string)data["SMSContent"];
                    cl.MMSTitle = (string)data["MMSTitle"];
                    cl.MMSContent = (string)data["MMSContent"];
                    cl.MailTitle = (string)data["MailTitle"];
                    cl.MailSender = (string)data["MailSender"];
                    cl.MailContent = (string)data["MailContent"];
                    cl.Save();
                    ClMessage = cl;
                }
                Invoke((MethodInvoker)LoadDone);
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        /// <summary>
        /// Fires on both hide and show, including on return from the edit, charge and preview
        /// forms, so the cost line picks up any change to the cached Charge.
        /// </summary>
        private void FormSend_VisibleChanged(object sender, EventArgs e)
        {
            RefreshTopInfo();
            lblResult.Text = string.Format("本次发送需要{0}元，您的账户余额为{1}元", Price, GlobalCache.CurrentUser.Charge);
        }

        /// <summary>
        /// In send mode the panel is shown unless ChangeControl hides it for an agent client. In
        /// setup mode it stays hidden.
        /// </summary>
        private void FormSend_Layout(object sender, LayoutEventArgs e)
        {
            if (!OnlySetupMode)
            {
                pnlSMSSendInfo.Visible = true;
            }
            // Runs on every layout pass after the visibility is set, so its result is applied last
            // each time.
            Common.AgentControl.ChangeControl(pnlSMSSendInfo);
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Passes JoinIds to the preview and hides this form, which keeps its state for the
            // return.
            var frm = new FormPreview();
            frm.JoinIds = JoinIds;
            frm.Show(this);
            Hide();
        }
    }
}
