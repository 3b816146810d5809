/*
 * Edits one lottery prize item in a form that first sends the edited values to the server and only
 * then writes them into the local item. On show, the attendee checklist comes from the local
 * imported-user store, and a remote sync is started first when that store has no users for the
 * current event. Save copies the inputs into a throwaway item, posts it from a background worker
 * and, once the server succeeds, copies the same inputs into LotteryItem on the UI thread. The new
 * ItemId is stored with them, the item is saved locally and the owning setup form's table is
 * updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes.Entity;
using Newtonsoft.Json.Linq;
using static _31AppsLib.Classes.Entity.HYEnum;

namespace talvoZo
{
    // Edits one prize item (new: Id 0) and its attendee list; saved on the server, then locally.
    public partial class FormLotteryItemEdit : FormBase
    {
        public CLLotteryItem LotteryItem { get; set; }

        public FormLotteryItemEdit()
        {
            InitializeComponent();
        }

        private void FormLotteryItemEdit_Load(object sender, EventArgs e)
        {
            lblTitle.Text = LotteryItem.Id > 0 ? "修改奖项" : "添加奖项";
            txtTitle.Text = LotteryItem.Title;
            txtPrize.Text = LotteryItem.Prize;
            // The spinner never shows less than 1, so an unset MaxCount of 0 loads as 1.
            txtMaxCount.Value = Math.Max(LotteryItem.MaxCount, 1);
            txtSortId.Value = LotteryItem.SortId;
            // An empty list means every attendee, whatever UsersType says, matching how Apply
            // stores that choice.
            if (string.IsNullOrEmpty(LotteryItem.UsersList))
                radioUserTypeAll.Checked = true;
            else if (LotteryItem.UsersType == LotteryUsersType.Restrict)
                radioUserType1.Checked = true;
            else
                radioUserType0.Checked = true;
        }

        private void FormLotteryItemEdit_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // With no local attendees for this event, a sync runs first and the checklist stays
            // empty until SyncUsersDone reloads it.
            if (CLImportUser.GetCount(CLImportUser.Column.EventId == GlobalCache.CurrentEvent.EventId) == 0)
                SyncRemoteUsers();
            else
                ReloadUsers();
        }

        /// <summary>
        /// Base-class hook that refills the checklist from the local store.
        /// </summary>
        protected override void SyncUsersDone()
        {
            ReloadUsers();
        }

        private void ReloadUsers()
        {
            users = CLImportUser.Find(CLImportUser.Column.EventId == GlobalCache.CurrentEvent.EventId);
            // Checklist rows are added in the same order as users, and Apply depends on that by
            // mapping checked indices back through users[i]; an empty list splits to a single ""
            // and ticks nobody.
            var ids = (LotteryItem.UsersList ?? "").Split(',');
            chkUsers.Items.Clear();
            foreach (var user in users)
                chkUsers.Items.Add(user.RealName + "  " + user.Mobile, ids.Contains(user.JoinId.ToString()));
        }

        private void radioUserTypeAll_CheckedChanged(object sender, EventArgs e)
        {
            chkUsers.Enabled = !radioUserTypeAll.Checked;
        }

        // Writes the inputs into item; "all attendees" is ExcludeUsers with an empty list.
        private CLLotteryItem Apply(CLLotteryItem item)
        {
            item.Title = txtTitle.Text.Trim();
            item.Prize = txtPrize.Text.Trim();
            item.MaxCount = Num(txtMaxCount);
            item.SortId = Num(txtSortId);
            item.UsersType = radioUserType1.Checked ? LotteryUsersType.Restrict : LotteryUsersType.ExcludeUsers;
            // Checked rows become joined JoinIds: rows 0 and 2 with JoinIds 15 and 42 give
            // "15,42".
            item.UsersList = radioUserTypeAll.Checked ? "" : string.Join(",", chkUsers.CheckedIndices.Cast<int>().Select(i => users[i].JoinId.ToString()).ToArray());
            return item;
        }

        // Under Mono a typed number stays only in Text until the box loses focus.
        private static int Num(NumericUpDown n)
        {
            decimal v;
            // Clamps the typed text into the box's range and truncates: "250" with Maximum 100
            // gives 100 and "3.7" gives 3. Unparsable text falls back to Value.
            return (int)(decimal.TryParse(n.Text, out v) ? Math.Min(n.Maximum, Math.Max(n.Minimum, v)) : n.Value);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text.Trim() == "")
            {
                MessageBox.Show(this, "请输入奖项名称");
                return;
            }
            // The values go into a fresh item, so LotteryItem stays untouched if the server
            // rejects or the request fails.
            var edited = Apply(CLLotteryItem.New);
            var param = new[]
            {
                new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                new KeyValuePair<string, string>("sid", LotteryItem.ItemId.ToString()),
                new KeyValuePair<string, string>("Title", edited.Title),
                new KeyValuePair<string, string>("Prize", edited.Prize),
                new KeyValuePair<string, string>("MaxCount", edited.MaxCount.ToString()),
                new KeyValuePair<string, string>("SortId", edited.SortId.ToString()),
                new KeyValuePair<string, string>("UsersType", ((int)edited.UsersType).ToString()),
                new KeyValuePair<string, string>("UsersList", edited.UsersList)
            };
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync(param);
            ShowLoading();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var param = (KeyValuePair<string, string>[])e.Argument;
            ((BackgroundWorker)sender).ReportProgress(0, "正在保存信息...");
            try
            {
                // The same parameters go both into the signed call URI and into the POST body.
                string s = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                    OAuthBase.BuildUri("/event/lottery/SaveLotteryItemHandler.ashx"), HttpMethod.POST, param), HttpMethod.POST, param);
                JObject json = JObject.Parse(s);
                // Runs on the worker thread, so success is marshalled to the UI thread through
                // Invoke before any control or Owner is touched.
                if ((bool)json["success"])
                    Invoke(new MethodInvoker(() => SaveDone((long)json["data"]["ItemId"])));
                else
                    ShowMessageBoxInThread((string)json["data"]["error"]);
            }
            catch (Exception ex)
            {
                // Network, JSON parsing and missing-key failures all end here and show the same
                // network message.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        // On the UI thread after the server accepted the item.
        private void SaveDone(long itemId)
        {
            // Read before Save, so the add-or-update choice below reflects the item as the form
            // opened it.
            bool isNew = LotteryItem.Id == 0;
            Apply(LotteryItem).ItemId = itemId;
            LotteryItem.Save();
            HideLoading();
            // Owner must be a FormLotterySetup, otherwise this cast throws after the local save
            // has already happened.
            var owner = (FormLotterySetup)Owner;
            if (isNew)
                owner.AddNewItemToTable(LotteryItem);
            else
                owner.UpdateItemInTable(LotteryItem);
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        /// <summary>
        /// Returns without saving, so edits made in this form are dropped.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
