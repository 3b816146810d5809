/*
 * Edits one attendee of the current event. The constructor builds twenty labelled fields plus five
 * fixed controls in three columns: the first ten fields at x 30, the fixed controls at 300 and the
 * ten custom fields at 570, titled from the event's custom field names. On Shown, reflection over
 * props fills the fields from user, and a JSON snapshot is kept in before. Save writes the
 * controls back into user and posts it from a background worker. It then either updates the
 * owner's table and goes back, or restores user from the snapshot. user and a FormUsers Owner must
 * be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public partial class FormUserEdit : FormBase
    {
        /// <summary>
        /// Edited in place, so the caller's object carries the changes; it is restored from before
        /// when the save fails.
        /// </summary>
        public CLImportUser user;
        // The text properties behind the boxes: first column, then the ten custom fields. Boxes 5-7
        // are combos whose text is the *Ex value; the coded value follows the text when it is a
        // listed name.
        static readonly string[] props = "RealName;Email;Mobile;UserGroup;Company;IndustriesEx;DepartmentEx;PosStatusEx;Address;Memo;Field0;Field1;Field2;Field3;Field4;Field5;Field6;Field7;Field8;Field9".Split(';');
        /// <summary>
        /// For boxes 5 to 7, coded[i - 5] names the int property whose keys index lists[i - 5].
        /// </summary>
        static readonly string[] coded = { "Industries", "Department", "PosStatus" };
        static readonly Dictionary<int, string>[] lists = { HYEnum.Industries, HYEnum.Departments, HYEnum.PosStatuses };
        /// <summary>
        /// Index i matches props[i]: 0 to 9 are the first column and 10 to 19 are Field0 to Field9.
        /// </summary>
        readonly Control[] boxes = new Control[20];
        /// <summary>
        /// JSON of user taken on Shown; PopulateObject copies it back after a failed save.
        /// </summary>
        string before;
        /// <summary>
        /// Set true on the UI thread by the worker only when the server accepts the save.
        /// </summary>
        bool saved;

        public FormUserEdit()
        {
            InitializeComponent();
            SetupRegion();
            var names = CLEventCustomFieldNames.FindOne(CLEventCustomFieldNames._.EventId == GlobalCache.CurrentEvent.EventId);
            var titles = "姓名;Email;手机;分组;公司;行业;部门;职位;地址;备注".Split(';');
            for (int i = 0; i < 20; i++)
            {
                if (i >= 5 && i <= 7)
                {
                    var cb = new ComboBox();
                    // The default DropDown style lets the user type text that is not in the list;
                    // such text is kept in the Ex property, and its coded value becomes 0.
                    cb.Items.AddRange(lists[i - 5].Values.ToArray<object>());
                    boxes[i] = cb;
                }
                else
                {
                    boxes[i] = new TextBox();
                }
                string title = i < 10 ? titles[i] : null;
                if (i >= 10 && names != null)
                {
                    // Reads Field0Name to Field9Name by reflection; a null or empty name falls
                    // back to "自定义字段" plus the index.
                    title = (string)typeof(CLEventCustomFieldNames).GetProperty("Field" + (i - 10) + "Name").GetValue(names, null);
                }
                // For example, i = 13 goes to x 570, y = 70 + 3 * 36 = 178, titled by Field3Name
                // or "自定义字段3".
                Place(i < 10 ? 30 : 570, 70 + i % 10 * 36, string.IsNullOrEmpty(title) ? "自定义字段" + (i - 10) : title, boxes[i]);
            }
            Place(300, 70, "性别", cmbSex);
            Place(300, 106, "已付款", chkPaid);
            Place(300, 142, "付款金额", numPayMoney);
            Place(300, 178, "付款时间", dtpPayTime);
            Place(300, 214, "人数", numBuyCount);
        }

        private void Place(int x, int y, string title, Control c)
        {
            // The label is 75 pixels wide with an ellipsis, and the control sits 75 pixels to its
            // right at 170 wide, so each column uses 245 pixels.
            panelMain.Controls.Add(new Label { Text = title + "：", AutoSize = false, AutoEllipsis = true, Size = new Size(75, 16), Location = new Point(x, y + 4) });
            c.Location = new Point(x + 75, y);
            c.Width = 170;
            panelMain.Controls.Add(c);
        }

        private void FormUserEdit_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            before = JsonConvert.SerializeObject(user);
            for (int i = 0; i < 20; i++)
            {
                // For boxes 5 to 7, a positive coded value wins and its listed name is shown; for
                // example, Industries 3 shows lists[0][3]. Otherwise the text property is used.
                int id = i >= 5 && i <= 7 ? (int)typeof(CLImportUser).GetProperty(coded[i - 5]).GetValue(user, null) : 0;
                boxes[i].Text = id > 0 ? lists[i - 5][id] : (string)typeof(CLImportUser).GetProperty(props[i]).GetValue(user, null);
            }
            // The index follows the item order 未知, 男, 女, so Sex is expected to be 0 to 2.
            cmbSex.SelectedIndex = user.Sex;
            chkPaid.Checked = user.IsPaid;
            numPayMoney.Value = user.PayMoney;
            // A PayTime earlier than the picker's MinDate, such as an unset DateTime, is replaced
            // by the current time.
            dtpPayTime.Value = user.PayTime < dtpPayTime.MinDate ? DateTime.Now : user.PayTime;
            numBuyCount.Value = user.BuyCount;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // boxes[0] is the name and boxes[2] is the mobile.
            if (boxes[0].Text.Trim() == "" || boxes[2].Text.Trim() == "")
            {
                MessageBox.Show(this, "姓名和手机不能为空", "提示");
                return;
            }
            for (int i = 0; i < 20; i++)
            {
                string text = boxes[i].Text.Trim();
                // Every text property is overwritten, including the Ex text behind each combo.
                typeof(CLImportUser).GetProperty(props[i]).SetValue(user, text, null);
                if (i >= 5 && i <= 7)
                {
                    // Reverse lookup: a listed name gives its key, and any other text gives 0, the
                    // default KeyValuePair's key.
                    typeof(CLImportUser).GetProperty(coded[i - 5]).SetValue(user, lists[i - 5].FirstOrDefault(p => p.Value == text).Key, null);
                }
            }
            user.Sex = cmbSex.SelectedIndex;
            user.IsPaid = chkPaid.Checked;
            user.PayMoney = numPayMoney.Value;
            // PayTime changes only when paid is checked; otherwise the earlier value is kept.
            if (chkPaid.Checked)
            {
                user.PayTime = dtpPayTime.Value;
            }
            user.BuyCount = (int)numBuyCount.Value;
            var worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            // The user is serialized on the UI thread before the worker starts, so the worker
            // sends a fixed snapshot.
            worker.RunWorkerAsync(JsonConvert.SerializeObject(user));
            ShowLoading();
            // Closed only once the loading box is gone: Mono ignores Close() while it is modal.
            if (saved)
            {
                ((FormUsers)Owner).UpdateUserInTable(user);
                Back(null, null);
            }
            else
            {
                // Restores user's fields so the owner's object keeps no unsaved edits; the
                // controls keep what was entered.
                JsonConvert.PopulateObject(before, user);
            }
        }

        // AddEventUserJoinsHandler with the attendee's JoinId updates it on the server.
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((BackgroundWorker)sender).ReportProgress(0, "正在保存...");
            try
            {
                var p = new[]
                {
                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                    new KeyValuePair<string, string>("JoinUser", (string)e.Argument)
                };
                // This call is always signed, whatever the current user.
                var str = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/AddEventUserJoinsHandler.ashx"), HttpMethod.POST, p), HttpMethod.POST, p);
                var jo = JObject.Parse(str);
                // A success whose data is not an object counts as a failure and shows the refresh
                // message.
                if ((bool)jo["success"] && jo["data"] is JObject)
                {
                    // Invoke runs the local save and sets the flag on the UI thread, where
                    // btnSave_Click reads it.
                    Invoke((MethodInvoker)(() => { user.Save(); saved = true; }));
                }
                else
                {
                    ShowMessageBoxInThread(!(bool)jo["success"] ? (string)jo["data"]["error"] : "保存失败，请刷新用户列表后重试");
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void Back(object sender, EventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
