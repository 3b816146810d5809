/*
 * Creates or edits an event. An EventId above zero loads the existing values; any other value
 * starts from default times. Save checks the title and posts the fields on a background worker.
 * Once ShowLoading returns with a saved event, it makes that event current, reloads the owner's
 * event list and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public partial class FormEventEdit : FormBase
    {
        /// <summary>
        /// Event to edit, set by the opener before Load and never null. Its EventId chooses between
        /// create and edit and is sent as eid.
        /// </summary>
        public CLEvent ClEvent;
        /// <summary>
        /// Event parsed from the server reply; it stays null on refusal or error, which keeps the
        /// form open.
        /// </summary>
        private CLEvent saved;

        public FormEventEdit()
        {
            InitializeComponent();
        }

        private void FormEventEdit_Load(object sender, EventArgs e)
        {
            RefreshTopInfo();
            if (ClEvent.EventId > 0)
            {
                lblTitle.Text = "修改会议信息";
                txtTitle.Text = ClEvent.Title;
                txtAddress.Text = ClEvent.Address;
                dtStart.Value = ClEvent.StartTime;
                dtEnd.Value = ClEvent.EndTime;
            }
            else
            {
                // New events default to tomorrow from 09:00 to 17:00.
                dtStart.Value = DateTime.Today.AddDays(1).AddHours(9);
                dtEnd.Value = DateTime.Today.AddDays(1).AddHours(17);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text.Trim() == "")
            {
                MessageBox.Show(this, "请输入会议名称", "提示");
                return;
            }

            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoSaveWork;
            // Times are sent with the invariant culture and without seconds, so 9 AM tomorrow
            // becomes yyyy-MM-dd 09:00 with the same separators whatever the user's locale.
            worker.RunWorkerAsync(new[]
            {
                new KeyValuePair<string, string>("eid", ClEvent.EventId.ToString()),
                new KeyValuePair<string, string>("Title", txtTitle.Text.Trim()),
                new KeyValuePair<string, string>("StartTime", dtStart.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("EndTime", dtEnd.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("Address", txtAddress.Text.Trim())
            });
            ShowLoading();
            // saved is written on the worker thread, so this check relies on ShowLoading returning
            // only after the save ends.
            if (saved == null)
            {
                return;
            }

            // the saved event becomes the one being managed, and the owner's event list shows it
            ClEvent = saved;
            GlobalCache.CurrentEvent = saved;
            ((FormMain)Owner).ReloadEventsSelect();
            // The cast above requires the owner to be a FormMain.
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        private void worker_DoSaveWork(object sender, DoWorkEventArgs e)
        {
            ((BackgroundWorker)sender).ReportProgress(0, "保存会议信息...");
            var pars = (KeyValuePair<string, string>[])e.Argument;
            try
            {
                Uri uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/SaveEventHandler.ashx"), HttpMethod.POST, pars);
                JObject jo = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.POST, pars));
                if ((bool)jo["success"])
                {
                    // The reply's data token is turned into the event that the click handler makes
                    // current.
                    saved = CLEvent.GetCLEventFromToken(jo["data"]);
                }
                else
                {
                    ShowMessageBoxInThread((string)jo["data"]["error"]);
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        /// <summary>
        /// Leaves without sending anything, and any edits in the boxes are dropped.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
