using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;
using Lephone.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using talvoZo;
using XPTable.Models;
using Xunit;

namespace Tests
{
    // The lottery: setup, prize items, media upload, participants, and the draw.
    public class LotteryTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static T F<T>(object o, string name) => Ui.Run(() => Priv.Field<T>(o, name));
        static void Call(object o, string m, params object[] a) => Priv.Call(o, m, a);

        static JToken Api(string path, HttpMethod m, params string[] kv)
        {
            // Pairs the arguments as key, value, key, value; a trailing odd key is dropped by the
            // integer division, so ("eid", "5", "Title") sends only eid=5.
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            // The same pairs go into the signed call URI and the request, and only the response's
            // "data" member is returned.
            return JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), m, p), m, p))["data"];
        }

        static string Eid => GlobalCache.CurrentEvent.EventId.ToString();
        static JToken Setting() => Api("/event/lottery/GetEventLotterySettingHandler.ashx", HttpMethod.GET, "eid", Eid);

        // A logged-in admin, a new event with these attendees, synced locally; returns their JoinIds.
        static string[] NewEvent(params string[] names)
        {
            Session.LoginNewAdmin();
            var ev = CLEvent.New;
            // The server assigns the event id; the local event takes it before it becomes current,
            // since Eid reads it from there.
            ev.EventId = (long)Api("/event/SaveEventHandler.ashx", HttpMethod.POST, "eid", "0", "Title", "年会", "StartTime", "2030-01-01 09:00", "EndTime", "2030-01-01 18:00", "Address", "上海")["EventId"];
            ev.Title = "年会";
            ev.Save();
            GlobalCache.CurrentEvent = ev;
            for (int i = 0; i < names.Length; i++)
                Api("/event/AddEventUserJoinsHandler.ashx", HttpMethod.POST, "eid", Eid, "JoinUser", JsonConvert.SerializeObject(new { RealName = names[i], Mobile = "1390000000" + i }));
            CLImportUserLogic.Instance.GetRemoteUserList();
            // JoinIds come back in the order of names, not the server's order, so the names must
            // be distinct for FindOne to match each one.
            return names.Select(n => CLImportUser.FindOne(CK.K["RealName"] == n).JoinId.ToString()).ToArray();
        }

        /// <summary>
        /// LotteryType 0 draws at random and 1 draws by prize item. UsersType 1 restricts the draw
        /// to UsersList and 0 leaves UsersList out. UsersList holds comma-separated JoinIds.
        /// </summary>
        static void SaveSetting(int lotteryType, int usersType, string usersList) =>
            Api("/event/lottery/UpdateEventLotterySettingHandler.ashx", HttpMethod.POST, "eid", Eid, "Title", "抽奖", "FontSize", "40",
                "FontColorR", "255", "FontColorG", "255", "FontColorB", "255", "LotteryType", lotteryType.ToString(), "UsersType", usersType.ToString(), "UsersList", usersList);

        /// <summary>
        /// The form is made and shown on the UI thread, owned by a new form.
        /// </summary>
        static T Open<T>(Func<T> make) where T : Form => Ui.Run(() => { var o = new Form(); o.Show(); var f = make(); f.Show(o); return f; });

        static FormLotterySetup OpenSetup()
        {
            var f = Open(() => new FormLotterySetup());
            // A non-null items field marks the settings as fetched; WaitIdle lets the rest of the
            // queued UI work finish before controls are read.
            Ui.WaitUntil(() => F<object>(f, "items") != null, what: "settings loaded");
            Ui.WaitIdle();
            return f;
        }

        // Opened as FormMain's btnLotteryTest does: the settings are fetched from the server.
        static FormLotteryMain OpenDraw()
        {
            FormLotteryMain f = null;
            // Posted, not run, so a message box raised while the form opens cannot hold up the
            // test thread; f is filled in on the UI thread and polled here.
            Ui.Post(() => { var o = new Form(); o.Show(); f = new FormLotteryMain { IsTest = true }; f.Show(o); });
            Ui.WaitUntil(() => f != null && F<object>(f, "allUsers") != null, what: "draw loaded");
            Ui.WaitIdle();
            return f;
        }

        // Start, let the names spin, stop; returns the name shown ("" when none).
        static string Draw(FormLotteryMain f)
        {
            Ui.Post(() => Call(f, "btnNext_Click", null, EventArgs.Empty));
            // The second click must find the draw running, or it would start another spin instead
            // of stopping this one.
            Ui.WaitUntil(() => F<bool>(f, "Running"));
            // The spin's ticks take no stack: work done on the UI thread while it spins sees the same depth.
            int depth = Ui.Run(() => new System.Diagnostics.StackTrace().FrameCount);
            // Lets several ticks of the spin pass before the depth is checked again.
            Thread.Sleep(200);
            Assert.Equal(depth, Ui.Run(() => new System.Diagnostics.StackTrace().FrameCount));
            Ui.Post(() => Call(f, "btnNext_Click", null, EventArgs.Empty));
            Ui.WaitUntil(() => !F<bool>(f, "Running"));
            // The label holds tab-separated fields with the name first; an empty label splits to a
            // single "", which is returned.
            return F<Label>(f, "lblShow").Text.Split('\t')[0];
        }

        static int Winners(FormLotteryMain f) => Ui.Run(() => F<Table>(f, "tbl").TableModel.Rows.Count);

        // A mouse click (and the second click of a double click) on a cell, as the table receives it.
        static void ClickCell(Table t, int row, int col, bool twice = false) => Ui.Post(() =>
        {
            // Clicks land 5 pixels inside the cell's own rectangle, so they fall in that cell and
            // not its border.
            var r = (System.Drawing.Rectangle)t.GetType().GetMethod("CellRect", All).Invoke(t, new object[] { row, col });
            Call(t, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + 5, 0));
            if (twice)
                Call(t, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, r.X + 5, r.Y + 5, 0));
        });

        static void Set<T>(Form f, string name, Action<T> a) => Ui.Run(() => a(F<T>(f, name)));
        /// <summary>
        /// Posted because a button may open a modal dialog, which would block a waiting call.
        /// </summary>
        static void Click(Form f, string button) => Ui.Post(() => F<Button>(f, button).PerformClick());

        // Files picked through Mono's file dialog. Its folder listing thread (also run when a watched
        // folder changes) crashes the process once the dialog is disposed, so this folder is
        // written once, before any dialog, and never changed.
        static readonly string Media = MakeMedia();

        static string MakeMedia()
        {
            var dir = Path.Combine(Path.GetTempPath(), "talvoZoLotteryMedia");
            // The dialogs list pick/ (one empty folder), not the media: Mono deadlocks closing a dialog
            // while it still makes thumbnails of the images it lists.
            Directory.CreateDirectory(Path.Combine(dir, "pick", "sub"));
            // The big files are 10 × 1024 × 1024 + 1 = 10485761 bytes, one byte over the 10M
            // limit. Their content is irrelevant, so only the length is set. Existing files are
            // kept, so the folder is not touched once written.
            foreach (var (name, size) in new[] { ("bg.png", 2000L), ("music.mp3", 3000L), ("big.mp3", 10L * 1024 * 1024 + 1), ("big.png", 10L * 1024 * 1024 + 1) })
                if (!File.Exists(Path.Combine(dir, name)))
                    using (var fs = File.Create(Path.Combine(dir, name))) fs.SetLength(size);
            return dir;
        }

        // Picks a file through the setup's "浏览" button and Mono's file dialog.
        static void Pick(FormLotterySetup f, string button, string path)
        {
            var dlg = F<OpenFileDialog>(f, "openFileDialog1");
            // The empty "sub" folder gives the listing one item, which is how "folder listed"
            // below is detected.
            Ui.Run(() => dlg.InitialDirectory = Path.Combine(Media, "pick"));
            Click(f, button);
            // The dialog is found by its title, not by reference.
            Func<bool> shown = () => Application.OpenForms.Cast<Form>().Any(x => x.Text == "选择本地文件" && x.Visible);
            Ui.WaitUntil(shown, what: "file dialog");
            // Closing it before its folder is listed makes Mono's listing thread crash the process.
            var view = (ListView)typeof(FileDialog).GetField("mwfFileView", All).GetValue(dlg);
            Ui.WaitUntil(() => view.Items.Count > 0, what: "folder listed");
            Ui.Run(() =>
            {
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dlg)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(dlg)).PerformClick();
            });
            Ui.WaitUntil(() => !shown(), what: "file dialog closed");
        }

        static void SaveSetup(FormLotterySetup f)
        {
            Click(f, "btnSave");
            // The setup form closes itself only after a successful save, so its disposal marks the
            // save as done.
            Ui.WaitUntil(() => f.IsDisposed, what: "setup saved");
        }

        [Fact]
        public void SettingsSavedAndReadBack()
        {
            try
            {
                NewEvent("张三");
                var f = OpenSetup();
                Assert.Equal("抽奖", F<TextBox>(f, "txtTitle").Text);
                Set<TextBox>(f, "txtTitle", t => t.Text = "2030年会抽奖");
                Set<NumericUpDown>(f, "txtFontSize", n => n.Value = 60);
                Set<RadioButton>(f, "radioLotteryType1", r => r.Checked = true);
                SaveSetup(f);
                var s = Setting();
                Assert.Equal("2030年会抽奖", (string)s["Title"]);
                Assert.Equal(60, (int)s["FontSize"]);
                Assert.Equal(1, (int)s["LotteryType"]);
                f = OpenSetup();
                Assert.Equal("2030年会抽奖", F<TextBox>(f, "txtTitle").Text);
                Assert.True(F<RadioButton>(f, "radioLotteryType1").Checked);
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void PrizeItemsAddedEditedDeleted()
        {
            try
            {
                var ids = NewEvent("张三", "李四", "王五");
                var f = OpenSetup();
                Click(f, "btnLotteryAdd");
                var ed = Ui.WaitForm<FormLotteryItemEdit>();
                Ui.WaitUntil(() => F<CheckedListBox>(ed, "chkUsers").Items.Count == 3);
                Set<TextBox>(ed, "txtTitle", t => t.Text = "一等奖");
                Set<TextBox>(ed, "txtPrize", t => t.Text = "电视");
                Set<NumericUpDown>(ed, "txtMaxCount", n => n.Value = 2);
                Set<RadioButton>(ed, "radioUserType1", r => r.Checked = true);
                Set<CheckedListBox>(ed, "chkUsers", c => c.SetItemChecked(1, true));
                Click(ed, "btnSave");
                Ui.WaitUntil(() => ed.IsDisposed && f.Visible, what: "item saved");
                var tbl = F<Table>(f, "tbl");
                // The first three cells are the title, the maximum count and the prize.
                Assert.Equal(new[] { "一等奖", "2", "电视" }, Ui.Run(() => tbl.TableModel.Rows[0].Cells.Cast<Cell>().Take(3).Select(c => c.Text).ToArray()));
                var local = CLLotteryItem.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId).Single();
                Assert.True(local.Id > 0 && local.ItemId > 0);
                var item = Setting()["Items"].Single();
                Assert.Equal(local.ItemId, (long)item["ItemId"]);
                Assert.Equal(1, (int)item["UsersType"]);
                // Only the second attendee was checked, so the list holds exactly its JoinId.
                Assert.Equal(ids[1], (string)item["UsersList"]);

                // Column 3 opens the item for editing; column 4 below deletes it after a
                // confirmation.
                ClickCell(tbl, 0, 3);
                ed = Ui.WaitForm<FormLotteryItemEdit>();
                // Waits until the item's checked attendee is loaded, so the edits are not
                // overwritten.
                Ui.WaitUntil(() => F<CheckedListBox>(ed, "chkUsers").CheckedIndices.Count == 1);
                Assert.Equal("电视", F<TextBox>(ed, "txtPrize").Text);
                Set<TextBox>(ed, "txtTitle", t => t.Text = "特等奖");
                Set<RadioButton>(ed, "radioUserTypeAll", r => r.Checked = true);
                Click(ed, "btnSave");
                Ui.WaitUntil(() => ed.IsDisposed && f.Visible, what: "item updated");
                Assert.Equal("特等奖", Ui.Run(() => tbl.TableModel.Rows[0].Cells[0].Text));
                item = Setting()["Items"].Single();
                Assert.Equal("特等奖", (string)item["Title"]);
                // Switching to all attendees saves an empty list.
                Assert.Equal("", (string)item["UsersList"]);
                Assert.Equal("特等奖", CLLotteryItem.FindOne(CK.K["ItemId"] == local.ItemId).Title);

                ClickCell(tbl, 0, 4);
                Ui.WaitUntil(() => Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm"));
                // Setting the result answers the confirmation with Yes and closes it.
                Ui.Run(() => Application.OpenForms.Cast<Form>().First(x => x.GetType().Name == "MessageBoxForm").DialogResult = DialogResult.Yes);
                Ui.WaitUntil(() => tbl.TableModel.Rows.Count == 0);
                // Polled, because the server may be reached after the row is gone.
                Ui.WaitUntil(() => !Setting()["Items"].Any(), what: "deleted on the server");
                Assert.Empty(CLLotteryItem.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void BackgroundAndMusicUploaded()
        {
            try
            {
                NewEvent("张三");
                string img = Path.Combine(Media, "bg.png"), mp3 = Path.Combine(Media, "music.mp3");
                var f = OpenSetup();
                Pick(f, "btnOpenImage", img);
                Ui.WaitUntil(() => F<TextBox>(f, "txtImage").Text == img);
                Pick(f, "btnOpenMusic", mp3);
                Ui.WaitUntil(() => F<TextBox>(f, "txtMusic").Text == mp3);
                SaveSetup(f);
                var s = Setting();
                foreach (var (key, local) in new[] { ("BGImage", img), ("BGMusic", mp3) })
                {
                    string path = (string)s[key];
                    Assert.StartsWith("/upload/", path);
                    Assert.Equal(Path.GetExtension(local), Path.GetExtension(path));
                    var copy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        string.Concat(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(path)).Select(b => b.ToString("X2"))) + Path.GetExtension(path));
                    Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(copy));
                }
                // The server refuses an image over 10M: the setting is saved with the local path.
                string big = Path.Combine(Media, "big.png");
                f = OpenSetup();
                Pick(f, "btnOpenImage", big);
                Ui.WaitUntil(() => F<TextBox>(f, "txtImage").Text == big);
                SaveSetup(f);
                Assert.Equal(big, (string)Setting()["BGImage"]);
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void ParticipantsChosen()
        {
            try
            {
                var ids = NewEvent("张三", "李四", "王五");
                var f = OpenSetup();
                Click(f, "btnLotteryUsers");
                var u = Ui.WaitForm<FormLotteryUsersList>();
                Set<RadioButton>(u, "radioUserType1", r => r.Checked = true);
                var right = F<Table>(u, "tblUsers");
                Ui.WaitUntil(() => right.TableModel.Rows.Count == 3);
                // A double click on an attendee moves it from the right table into the chosen
                // table.
                ClickCell(right, 0, 0, twice: true);
                Ui.WaitUntil(() => F<Table>(u, "tbl").TableModel.Rows.Count == 1);
                // The right table may lose the row after the left one gains it, so it is counted
                // only once the UI is idle.
                Ui.WaitIdle();
                Assert.Equal(2, Ui.Run(() => right.TableModel.Rows.Count));
                Click(u, "btnSave");
                Ui.WaitUntil(() => u.IsDisposed && f.Visible);
                SaveSetup(f);
                var s = Setting();
                Assert.Equal(1, (int)s["UsersType"]);
                Assert.Equal(ids[0], (string)s["UsersList"]);
                // Reopened with the saved list, the count covers both tables.
                Click(OpenSetup(), "btnLotteryUsers");
                u = Ui.WaitForm<FormLotteryUsersList>();
                Ui.WaitUntil(() => F<Table>(u, "tblUsers").TableModel.Rows.Count == 2);
                // One attendee is chosen and the other two remain on the right.
                Assert.Equal("已选择1人，总共3人。", Ui.Run(() => F<Label>(u, "lblCount").Text));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void TestDrawPicksOnlyAllowedAttendees()
        {
            try
            {
                var ids = NewEvent("张三", "李四", "王五", "赵六");
                // Only the second and fourth attendees may win.
                SaveSetting(0, 1, ids[1] + "," + ids[3]);
                var f = OpenDraw();
                var won = new[] { Draw(f), Draw(f) };
                // The draws may come in either order; sorting on x == "赵六" puts false first, so 李四
                // comes before 赵六. Two different names show that nobody is drawn twice.
                Assert.Equal(new[] { "李四", "赵六" }, won.OrderBy(x => x == "赵六").ToArray());
                Assert.Equal(2, Winners(f));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void RandomDrawUsesSettingListByPrizeDrawUsesItemList()
        {
            try
            {
                var ids = NewEvent("张三", "李四", "王五");
                // The setting's list allows only the first attendee, while the prize item below
                // allows only the third.
                SaveSetting(0, 1, ids[0]);
                Api("/event/lottery/SaveLotteryItemHandler.ashx", HttpMethod.POST, "eid", Eid, "sid", "0", "Title", "一等奖", "Prize", "电视",
                    "MaxCount", "1", "SortId", "1", "UsersType", "1", "UsersList", ids[2]);
                var f = OpenDraw();
                Assert.False(F<Panel>(f, "panelItems").Visible);
                Assert.Equal("张三", Draw(f));
                Ui.CloseAll();
                // The open draw is closed first, since it keeps the settings it fetched.
                SaveSetting(1, 1, ids[0]);
                f = OpenDraw();
                Assert.True(F<Panel>(f, "panelItems").Visible);
                // The fetched settings are applied on the UI thread, which made the prize buttons.
                Assert.False(Ui.Run(() => F<IList<RadioButton>>(f, "radioButtons")[0].InvokeRequired));
                Assert.Equal("王五", Draw(f));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void ExcludedListIsLeftOutRestrictedListWithNoKnownAttendeeDrawsNobody()
        {
            try
            {
                var ids = NewEvent("张三", "李四", "王五");
                // UsersType 0 leaves out the first two, which leaves only 王五.
                SaveSetting(0, 0, ids[0] + "," + ids[1]);
                var f = OpenDraw();
                Assert.Equal("王五", Draw(f));
                Ui.CloseAll();
                // No attendee has this JoinId, so the restricted list matches nobody.
                SaveSetting(0, 1, "999999");
                f = OpenDraw();
                Assert.Equal("", Draw(f));
                // An empty draw adds no winner row.
                Assert.Equal(0, Winners(f));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void SettingsNotFetchedLeaveNothingToStartOrSave()
        {
            try
            {
                NewEvent("张三");
                // The server no longer takes this session, so the settings cannot be fetched.
                GlobalCache.CurrentUser.Token = "expired";
                // Posted because the form raises the message box while it opens; AnswerMessageBox
                // returns its text and dismisses it.
                Ui.Post(() => { var o = new Form(); o.Show(); new FormLotteryMain { IsTest = true }.Show(o); });
                Assert.Equal("网络连接错误，请检查您的网络并重试", Ui.AnswerMessageBox());
                var d = Ui.WaitForm<FormLotteryMain>();
                Ui.WaitIdle();
                Assert.False(F<Button>(d, "btnNext").Enabled);
                Ui.CloseAll();
                Ui.Post(() => { var o = new Form(); o.Show(); new FormLotterySetup().Show(o); });
                Assert.Equal("网络连接错误，请检查您的网络并重试", Ui.AnswerMessageBox());
                var f = Ui.WaitForm<FormLotterySetup>();
                Ui.WaitIdle();
                Assert.DoesNotContain(new[] { "btnSave", "btnTest", "btnLotteryAdd", "btnLotteryUsers" }, b => F<Button>(f, b).Enabled);
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void EmptyAttendeeList()
        {
            try
            {
                // No attendees, so nothing is added or synced.
                NewEvent();
                FormLotteryMain f = null;
                Ui.Post(() => { var o = new Form(); o.Show(); f = new FormLotteryMain { IsTest = true }; f.Show(o); });
                Assert.StartsWith("本会议没有包含任何签到者信息", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                Assert.False(F<Button>(f, "btnNext").Enabled);
                Ui.CloseAll();
                Click(OpenSetup(), "btnLotteryUsers");
                var u = Ui.WaitForm<FormLotteryUsersList>();
                Ui.WaitIdle();
                Set<RadioButton>(u, "radioUserType1", r => r.Checked = true);
                Click(u, "btnSave");
                Assert.Equal("您选择了仅包含指定的用户列表，请至少添加一个参与抽奖的用户", Ui.AnswerMessageBox());
                // The refused save leaves the list open.
                Assert.False(u.IsDisposed);
            }
            finally { Ui.CloseAll(); }
        }
    

        [Fact]
        public void MusicFileTooLargeIsRefused()
        {
            try
            {
                NewEvent("张三");
                var big = Path.Combine(Media, "big.mp3");
                var f = OpenSetup();
                Pick(f, "btnOpenMusic", big);
                Assert.Equal("文件大小超出限制（10M），请重新选择文件", Ui.AnswerMessageBox());
                // The refused file never reaches the text box.
                Assert.Equal("", F<TextBox>(f, "txtMusic").Text);
            }
            finally { Ui.CloseAll(); }
        }
    }
}
