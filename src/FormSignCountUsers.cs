/*
 * Lists the current event's attendees who have not been scanned in round Counting. On Shown the
 * form sets its title, builds a five-column table and starts a background worker. The worker
 * fetches the list from the server and hands it back to the UI thread through Invoke to LoadDone,
 * which fills the rows and the count label. Counting must be set before the form is shown, because
 * both the title and the request read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;
using XPTable.Models;

namespace talvoZo
{
    public partial class FormSignCountUsers : FormBase
    {
        public int Counting;

        public FormSignCountUsers()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormSignCountUsers_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            lblTitle.Text = string.Format("第{0}次扫描未扫描人员", Counting);
            var cm = new ColumnModel();
            tbl.ColumnModel = cm;
            // A new TableModel is made each time Shown runs, and LoadDone adds rows to it, so it
            // has to exist before the worker starts.
            tbl.TableModel = new TableModel { RowHeight = 30 };
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
            cm.Columns.Add(new TextColumn("姓名", 120));
            cm.Columns.Add(new TextColumn("签到码", 100));
            cm.Columns.Add(new TextColumn("手机", 120));
            cm.Columns.Add(new TextColumn("分组", 140));
            cm.Columns.Add(new TextColumn("公司", 290));
            var worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync();
            ShowLoading();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((BackgroundWorker)sender).ReportProgress(0, "读取未扫描人员...");
            try
            {
                var prms = new[] { new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                    new KeyValuePair<string, string>("counting", Counting.ToString()) };
                // Stations call unsigned with their spot, as in FormSigning.
                var path = "/event/signIn/GetUncountedUsersHandler.ashx";
                // Both branches send eid and counting as parameters; the unsigned branch also puts
                // source and the station's spot in the query string.
                var json = GlobalCache.CurrentUser.UserId > 0
                    ? HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), HttpMethod.GET, prms), HttpMethod.GET, prms)
                    : HttpHelper.GetUrlContent(OAuthBase.BuildUri(path + "?source=10002&spot=" + GlobalCache.CurrentSpot.SpotId), HttpMethod.GET, prms);
                var o = JObject.Parse(json);
                // When success is false, the server's data.error text is shown and LoadDone is
                // never called, so no rows are added and the count label stays empty.
                if (!(bool)o["success"])
                {
                    ShowMessageBoxInThread((string)o["data"]["error"]);
                    return;
                }
                // Invoke runs LoadDone on the UI thread, because the worker runs off it; data is
                // cast to an array of user objects.
                Invoke(new MethodInvoker(() => LoadDone((JArray)o["data"])));
            }
            catch (Exception ex)
            {
                // Any exception, whether from the network or from parsing, is logged and reported
                // with the same generic message.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void LoadDone(JArray users)
        {
            foreach (var u in users)
            {
                // Each user becomes one row in column order: name, sign-in code, mobile, group,
                // company; a missing key gives a null cell text.
                tbl.TableModel.Rows.Add(new Row(new[] { new Cell((string)u["RealName"]), new Cell((string)u["SignInCode"]),
                    new Cell((string)u["Mobile"]), new Cell((string)u["UserGroup"]), new Cell((string)u["Company"]) }));
            }
            // For example, three users give "共3人未扫描", and an empty array gives 0.
            lblCount.Text = string.Format("共{0}人未扫描", users.Count);
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // If the form was opened with ShowDialog, setting DialogResult closes it and returns
            // OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
