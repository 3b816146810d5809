/*
 * Adds a walk-in guest to the current event and signs them in at once. btnSave_Click checks the
 * name, builds a CLImportUser from the text boxes and passes it to a background worker. The worker
 * posts the guest to the add handler and saves the returned JoinId and sign-in code locally. It
 * then signs the guest in with that code and keeps the user from the reply in added. Once
 * ShowLoading returns, the click handler shows the code and goes back to Owner if added is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;

namespace talvoZo
{
    public partial class FormSigningInput : FormBase
    {
        /// <summary>
        /// Set only after both the add call and the sign-in call succeed; btnSave_Click reads it to
        /// decide whether to close.
        /// </summary>
        private CLImportUser added;

        public FormSigningInput()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormSigningInput_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            txtRealName.Focus();
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Owner is shown and refreshed before this form closes, so the form must be opened
            // with an Owner.
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the name is required; an empty mobile, company, position or group is sent as an
            // empty string.
            if (txtRealName.Text.Trim() == "")
            {
                MessageBox.Show(this, "请输入来宾姓名", "提示");
                return;
            }
            var user = CLImportUser.New;
            user.EventId = GlobalCache.CurrentEvent.EventId;
            user.RealName = txtRealName.Text.Trim();
            user.Mobile = txtMobile.Text.Trim();
            user.Company = txtCompany.Text.Trim();
            user.PosStatusEx = txtPosStatus.Text.Trim();
            user.UserGroup = txtUserGroup.Text.Trim();
            user.FromSite = HYEnum.JoinUserFromSite.SignInSiteIsCreated;
            user.AddTime = user.PayTime = DateTime.Now;
            user.BuyCount = 1;
            var worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            // The user object goes to the worker as its argument, so the worker never reads the
            // controls from another thread.
            worker.RunWorkerAsync(user);
            ShowLoading();
            // Read after ShowLoading returns; if the worker failed, added is still null and the
            // form stays open with the entered values, ready for another try.
            if (added != null)
            {
                MessageBox.Show(this, string.Format("{0} 已添加并签到，签到码：{1}", added.RealName, added.SignInCode), "提示");
                Owner.Show();
                Owner.Refresh();
                Close();
            }
        }

        // Admin calls are signed; a station calls unsigned with its spot, as FormSigning does.
        private static string Call(string path, params KeyValuePair<string, string>[] prms)
        {
            return GlobalCache.CurrentUser.UserId > 0
                ? HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), HttpMethod.POST, prms), HttpMethod.POST, prms)
                : HttpHelper.GetUrlContent(OAuthBase.BuildUri(path + "?source=10002&spot=" + GlobalCache.CurrentSpot.SpotId), HttpMethod.POST, prms);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((BackgroundWorker)sender).ReportProgress(0, "添加来宾...");
            try
            {
                var user = (CLImportUser)e.Argument;
                // The same eid pair is reused in both the add call and the sign-in call.
                var eid = new KeyValuePair<string, string>("eid", user.EventId.ToString());
                var json = Call("/event/AddEventUserJoinsHandler.ashx", eid, new KeyValuePair<string, string>("JoinUser", JsonConvert.SerializeObject(user)));
                var o = JObject.Parse(json);
                if (!(bool)o["success"] || o["data"].Type == JTokenType.Boolean)
                {
                    // data true: the mobile is already listed; false: a test event's 5 attendees.
                    ShowMessageBoxInThread(o["data"].Type != JTokenType.Boolean ? (string)o["data"]["error"] : (bool)o["data"] ? "该手机号的参会者已存在" : "测试会议只能添加5个参会用户");
                    return;
                }
                // The JoinId and SignInCode from the server are saved locally before sign-in is
                // tried, so the local record stays even if the sign-in step fails.
                user.JoinId = (long)o["data"]["Id"];
                user.SignInCode = (string)o["data"]["SignInCode"];
                user.Save();
                ((BackgroundWorker)sender).ReportProgress(0, "签到...");
                // Signs in with the code just returned by the add call, with counting fixed at
                // "0".
                json = Call("/event/signIn/SignInByCodeHandler.ashx", new KeyValuePair<string, string>("code", user.SignInCode),
                    new KeyValuePair<string, string>("counting", "0"), eid);
                o = JObject.Parse(json);
                if (!(bool)o["success"])
                {
                    ShowMessageBoxInThread((string)o["data"]["error"]);
                    return;
                }
                // added is built from the sign-in reply, so the name and code in the final message
                // come from the server, not from the local user.
                added = _31AppsLib.Classes.Logic.CLImportUserLogic.Instance.UserFromToken(o["data"]);
            }
            catch (Exception ex)
            {
                // Errors from either step end up here; if the add succeeded and the sign-in then
                // threw, the saved local record remains and added stays null.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }
    }
}
