/*
 * Shows, for each attendee chosen for the current event, the message texts that the server builds
 * for them. On Shown, a background worker sends the event id and JoinIds to the preview handler
 * and stores the returned array in list. Once ShowLoading returns, the UI thread fills lstUsers
 * from list. Choosing an entry copies that attendee's SMS, MMS and mail texts into the labels, and
 * the back link shows the owner form again before this one closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;

namespace talvoZo
{
    public partial class FormPreview : FormBase
    {
        /// <summary>
        /// Sent unchanged as the ids parameter, so it must be set before Shown runs.
        /// </summary>
        public string JoinIds;
        /// <summary>
        /// Holds the server's data array on success; stays null when the request fails or throws,
        /// which leaves lstUsers empty.
        /// </summary>
        private JArray list;

        public FormPreview()
        {
            InitializeComponent();
        }

        // The server fills {name} and {code} for each attendee; the list shows one attendee at a time.
        private void FormPreview_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            var worker = CreateBackgroundWorker();
            worker.DoWork += (s, a) =>
            {
                worker.ReportProgress(0, "获取预览内容...");
                try
                {
                    var p = new[]
                                {
                                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                                    new KeyValuePair<string, string>("ids", JoinIds),
                                };
                    var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/PreviewSignCodeMessageHandler.ashx"), HttpMethod.GET, p);
                    var json = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.GET, p));
                    // On failure the handler puts its message under data.error, so data is read as
                    // an array only when success is true.
                    if ((bool)json["success"])
                    {
                        list = (JArray)json["data"];
                    }
                    else
                    {
                        ShowMessageBoxInThread((string)json["data"]["error"]);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    // Every exception, whether network or JSON parsing, is logged and then
                    // reported to the user as a connection error.
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            };
            worker.RunWorkerAsync();
            ShowLoading();
            // list is read only after ShowLoading, so this relies on ShowLoading returning once
            // the worker has finished.
            if (list != null && list.Count > 0)
            {
                foreach (var t in list)
                {
                    lstUsers.Items.Add(t["RealName"] + "  " + t["Mobile"]);
                }
                // Setting index 0 raises SelectedIndexChanged, so the first attendee's messages
                // appear without a click.
                lstUsers.SelectedIndex = 0;
            }
        }

        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items were added to lstUsers in list order, so the selected index picks the same
            // attendee in list.
            var t = list[lstUsers.SelectedIndex];
            lblTo.Text = string.Format("{0}    手机：{1}    邮箱：{2}", t["RealName"], t["Mobile"], t["Email"]);
            lblSMSContent.Text = (string)t["SMSContent"];
            lblMMSTitle.Text = (string)t["MMSTitle"];
            lblMMSContent.Text = (string)t["MMSContent"];
            lblMailTitle.Text = (string)t["MailTitle"];
            lblMailContent.Text = (string)t["MailContent"];
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
