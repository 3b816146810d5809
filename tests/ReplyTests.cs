/*
 * UI tests for the SMS reply feature, run against a test server. Each test makes a new admin
 * account and an event with three attendees through signed calls, syncs them into the local store,
 * and opens the forms over a hidden owner. Private fields and handlers are reached by reflection
 * through Priv, and UI work is run or posted on the UI thread through Ui, with WaitIdle and
 * WaitUntil letting background work finish. Test-only endpoints set the balance and inject
 * incoming replies under the reply code held in code, and Server reads back what the server
 * stored. Setup must run before OpenReplies, Receive or Server, since they read email and code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;
using _31AppsLib.Classes._OAuth;
using Lephone.Data;
using Newtonsoft.Json.Linq;
using talvoZo;
using XPTable.Models;
using Xunit;

namespace Tests
{
    public class ReplyTests
    {
        /// <summary>
        /// The order matches the attendees made in Setup, and the mobile column of the reply table
        /// is compared against these values.
        /// </summary>
        const string Mobile1 = "13800000001", Mobile2 = "13900000002", Mobile3 = "13700000003";
        /// <summary>
        /// Setup sets email for TopUp. OpenReplies, or the wall test directly, sets code for
        /// Receive and Server.
        /// </summary>
        string email, code;

        static T F<T>(object o, string name) => Priv.Field<T>(o, name);

        static object Call(object o, string name, params object[] args) => Priv.Call(o, name, args);

        /// <summary>
        /// Returns the whole parsed response without checking success, so callers index into data
        /// themselves.
        /// </summary>
        static JObject Signed(string path, HttpMethod m, params string[] kv)
        {
            // kv is a flat list of alternating keys and values. For example,
            // ("eid","0","Title","x") gives eid=0 and Title=x. A trailing key without a value is
            // dropped by the integer division.
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            return JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), m, p), m, p));
        }

        // Fresh account with an event of three attendees (local copy synced), optionally a balance.
        void Setup(int charge)
        {
            email = Session.LoginNewAdmin();
            // An eid of 0 creates a new event, and the new EventId is read from the returned data.
            long eid = (long)Signed("/event/SaveEventHandler.ashx", HttpMethod.POST, "eid", "0", "Title", "回复测试会",
                "StartTime", "2030-01-01 09:00", "EndTime", "2030-01-01 17:00", "Address", "上海")["data"]["EventId"];
            // Pairs the flat list by index: i/2 groups items 0–1, 2–3 and 4–5. In each group the
            // first item is the name and the last is the mobile.
            foreach (var a in new[] { "张三", Mobile1, "李四", Mobile2, "王五", Mobile3 }.Select((x, i) => new { x, i }).GroupBy(y => y.i / 2))
            {
                // A JoinId of 0 adds a new attendee to the event.
                var u = new JObject { ["RealName"] = a.First().x, ["Mobile"] = a.Last().x, ["EventId"] = eid, ["JoinId"] = 0 };
                Signed("/event/AddEventUserJoinsHandler.ashx", HttpMethod.POST, "eid", eid.ToString(), "JoinUser", u.ToString());
            }
            // Pulls the server's events into the local store first, otherwise the FindOne on the
            // next line would not see the new event.
            CLEvent.GetRemoteEventList();
            GlobalCache.CurrentEvent = CLEvent.FindOne(CK.K["EventId"] == eid);
            // Runs only after CurrentEvent is set.
            CLImportUserLogic.Instance.GetRemoteUserList();
            // A charge of zero or less skips the top-up and leaves the new account's balance as it
            // is.
            if (charge > 0) TopUp(charge);
        }

        // A test balance, then a new login so the client knows the balance.
        void TopUp(int charge)
        {
            // Sets the test balance for this account through a test-only endpoint.
            TestServer.Get("/test/SetBalanceHandler.ashx?user=" + email + "&charge=" + charge);
            // The assert fails the test if the fresh login is refused.
            Assert.True(LoginLogic.Instance.login(email, "secret1", out _));
        }

        /// <summary>
        /// Content is escaped because replies carry spaces and non-ASCII text. The code and the
        /// mobile go into the query as they are.
        /// </summary>
        void Receive(string mobile, string content) =>
            TestServer.Get("/test/ReceiveReplySMSHandler.ashx?code=" + code + "&mobile=" + mobile + "&content=" + Uri.EscapeDataString(content));

        /// <summary>
        /// Returns the first reply in the server's list for that mobile, narrowed to an exact
        /// content when one is given. Returns null when nothing matches, which the delete check
        /// relies on.
        /// </summary>
        JToken Server(string mobile, string content = null) => Signed("/event/msg/GetReplySMSListHandler.ashx", HttpMethod.GET, "code", code)["data"]
            .FirstOrDefault(x => (string)x["Mobile"] == mobile && (content == null || (string)x["Content"] == content));

        /// <summary>
        /// Everything runs on the UI thread. The owner is shown before the form so the form gets an
        /// owner, then the owner is hidden, and the form is handed back to the test thread.
        /// </summary>
        static T Open<T>(Func<T> make) where T : Form => Ui.Run(() =>
        {
            var owner = new Form();
            owner.Show();
            var f = make();
            f.Show(owner);
            owner.Hide();
            return f;
        });

        /// <summary>
        /// Posted rather than run, so a message box the handler opens does not block the test
        /// thread. The 200 ms pause gives the handler time to start before the caller answers or
        /// checks.
        /// </summary>
        static void Click(Form f, string button)
        {
            Ui.Post(() => Call(F<Button>(f, button), "OnClick", EventArgs.Empty));
            Thread.Sleep(200);
        }

        /// <summary>
        /// Finds the cell's rectangle through the private CellRect and raises a left click 3 px
        /// inside it. With header set, y is 3, so the click lands in the column header and row only
        /// supplies x.
        /// </summary>
        static void ClickCell(Table t, int row, int col, bool header = false) => Ui.Post(() =>
        {
            var r = (Rectangle)Call(t, "CellRect", row, col);
            Call(t, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, r.X + 3, header ? 3 : r.Y + 3, 0));
        });

        /// <summary>
        /// Reads the column's texts in the rows' current display order, so the results reflect
        /// sorting and filtering.
        /// </summary>
        static string[] Column(Table t, int col) => Ui.Run(() => t.TableModel.Rows.Cast<Row>().Select(r => r.Cells[col].Text).ToArray());

        // FormReplySMS as FormMain opens it; with a balance its number is opened and three replies are listed.
        FormReplySMS OpenReplies(bool open)
        {
            // Opened the same way the main form opens it, with an owner that is then hidden.
            var f = Open(() => new FormReplySMS());
            Ui.WaitIdle();
            // With open false, no number is opened and code stays unset.
            if (!open) return f;
            Click(f, "btnSign");
            Ui.WaitIdle();
            // The new reply code is read back from the server and used by every later Receive and
            // Server call.
            code = CLReplySMSCodeLogic.Instance.GetRemoteSMSCode().ReplyCode;
            // The tip label must show the fixed prefix followed by the newly assigned code.
            Assert.Equal("您的特服号码是：10690310" + code, Ui.Run(() => F<Label>(f, "lblTips").Text));
            Receive(Mobile1, "A 很好");
            // Waits over one second so the first reply's send time is strictly earlier than the
            // other two. The time filter in the first test depends on that gap.
            Thread.Sleep(1100);
            Receive(Mobile2, "B 一般");
            Receive(Mobile3, "a 还行");
            // The reload fetches the three replies injected above.
            Click(f, "btnReload");
            Ui.WaitIdle();
            return f;
        }

        /// <summary>
        /// An unpaid account cannot open a number and is sent to the charge form. After a top-up,
        /// the three replies are listed in arrival order and filtered by keyword and by time.
        /// </summary>
        [Fact]
        public void NumberRefusedUnpaid_ThenRepliesListedAndSearched()
        {
            try
            {
                Setup(0);
                var f = OpenReplies(false);
                // The start panel is shown while no number is open.
                Assert.True(Ui.Run(() => F<Panel>(f, "panelStart").Visible));
                Click(f, "btnSign");
                // The refusal states a minimum balance of 200, so the later top-up of 300 passes
                // it.
                Assert.Equal("开通短信互动功能需要账户余额不少于200元，请先充值", Ui.AnswerMessageBox());
                Ui.WaitForm<FormCharge>();
                // The refusal left no code on the server, which reads back as CodeId 0.
                Assert.Equal(0L, CLReplySMSCodeLogic.Instance.GetRemoteSMSCode().CodeId);
                // Closes the charge form and the first replies form before the account is topped
                // up.
                Ui.CloseAll();

                TopUp(300);
                f = OpenReplies(true);
                var tbl = F<Table>(f, "tbl");
                // Rows follow arrival order. Column 1 is the mobile and column 2 the attendee name
                // matched from the event's attendees.
                Assert.Equal(new[] { Mobile1, Mobile2, Mobile3 }, Column(tbl, 1));
                Assert.Equal(new[] { "张三", "李四", "王五" }, Column(tbl, 2));

                // a search that matches nothing leaves no rows
                Ui.Run(() => F<TextBox>(f, "txtSearchKey").Text = "zzz");
                Ui.Run(() => Call(f, "linkLabelSearch_LinkClicked", null, null));
                // No reply contains the keyword, so no rows remain.
                Assert.Empty(Column(tbl, 1));
                Ui.Run(() => F<TextBox>(f, "txtSearchKey").Text = "a");
                Ui.Run(() => Call(f, "linkLabelSearch_LinkClicked", null, null));
                // The keyword "a" matches both the "A" reply and the "a" reply but not the "B"
                // one, so the match ignores case.
                Assert.Equal(new[] { "A 很好", "a 还行" }, Column(tbl, 3));
                // the minute's refresh brings new replies and keeps the search
                Receive(Mobile2, "A 新来的");
                // The timer's handler is called directly instead of waiting a minute for the
                // timer.
                Ui.Run(() => Call(f, "timer_Tick", null, null));
                // Three rows means the two earlier matches plus the new one, so the keyword filter
                // still applies after the refresh.
                Ui.WaitUntil(() => tbl.TableModel.Rows.Count == 3);
                Assert.Equal(new[] { "A 很好", "a 还行", "A 新来的" }, Column(tbl, 3));

                // from the first reply's time (strictly after) to two hours later
                var first = CLUserReplySMS.FindOne(CK.K["Mobile"] == Mobile1);
                // The keyword is cleared first, so only the time window filters.
                Ui.Run(() =>
                {
                    F<TextBox>(f, "txtSearchKey").Text = "";
                    F<CheckBox>(f, "chkSearchTime").Checked = true;
                    F<DateTimePicker>(f, "dateFromPicker").Value = first.SendTime;
                    Call(f, "linkLabelSearch_LinkClicked", null, null);
                });
                // The first reply falls out because the bound is strictly after its time. The
                // second mobile appears twice, once for its earlier reply and once for the
                // refreshed one.
                Assert.Equal(new[] { Mobile2, Mobile3, Mobile2 }, Column(tbl, 1));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        /// <summary>
        /// After a header sort, tests the wall toggle (column 6), replying (column 5), deleting
        /// (column 7) and export. It also checks that a refused reply leaves nothing behind.
        /// </summary>
        [Fact]
        public void ReplyWallToggleDeleteExport_AfterHeaderSort()
        {
            try
            {
                Setup(300);
                var f = OpenReplies(true);
                var tbl = F<Table>(f, "tbl");
                // A header click on the mobile column sorts ascending, so the 137 number comes
                // first.
                ClickCell(tbl, 0, 1, header: true);
                Ui.WaitUntil(() => tbl.TableModel.Rows[0].Cells[1].Text == Mobile3);

                // After the sort, row 0 is the third mobile. Toggling it must leave the first
                // mobile's reply off the wall on the server.
                ClickCell(tbl, 0, 6);
                Ui.WaitUntil(() => tbl.TableModel.Rows[0].Cells[6].Text == "取消大屏");
                // Lets the toggle's server call finish before the server is checked.
                Ui.WaitIdle();
                Assert.True((bool)Server(Mobile3)["UpWall"]);
                Assert.False((bool)Server(Mobile1)["UpWall"]);
                ClickCell(tbl, 0, 6);
                Ui.WaitUntil(() => tbl.TableModel.Rows[0].Cells[6].Text == "上大屏");
                Ui.WaitIdle();
                Assert.False((bool)Server(Mobile3)["UpWall"]);

                // In sorted order, row 1 is the first mobile (137 < 138 < 139), so that reply is
                // the one answered.
                ClickCell(tbl, 1, 5);
                Ui.WaitUntil(() => F<Panel>(f, "panelReply").Visible);
                Assert.Equal("回复给：" + Mobile1, Ui.Run(() => F<Label>(f, "lblReplyTitle").Text));
                Ui.Run(() => F<TextBox>(f, "txtReplyBox").Text = "谢谢参与");
                // the minute's refresh rebuilds the rows in ReplyId order while the reply is typed
                Ui.Run(() => Call(f, "timer_Tick", null, null));
                // After the rebuild, row 0 is the first mobile again. The reply later sent still
                // goes to that mobile with the text typed before the refresh.
                Ui.WaitUntil(() => tbl.TableModel.Rows[0].Cells[1].Text == Mobile1);
                // with no balance the reply is refused: its reason is shown and nothing is kept
                TopUp(0);
                Click(f, "btnSendReply");
                Assert.Equal("余额不足，请先充值", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                // Column 4 holds each reply's answer, and all three are still empty after the
                // refusal.
                Assert.Equal(new[] { "", "", "" }, Column(tbl, 4));
                Assert.Equal("", (string)Server(Mobile1)["ReplyContent"]);
                TopUp(300);
                Click(f, "btnSendReply");
                // A successful reply hides the reply panel.
                Ui.WaitUntil(() => !F<Panel>(f, "panelReply").Visible);
                Ui.WaitIdle();
                // Rows are back in ReplyId order, so the answer appears in the first row.
                Assert.Equal(new[] { "谢谢参与", "", "" }, Column(tbl, 4));
                Assert.Equal("谢谢参与", (string)Server(Mobile1)["ReplyContent"]);

                // In ReplyId order, row 1 is the second mobile, and clicking its column 7 deletes
                // that reply.
                ClickCell(tbl, 1, 7);
                Ui.WaitUntil(() => tbl.TableModel.Rows.Count == 2);
                Ui.WaitIdle();
                // The deleted reply is gone from the server as well as from the table.
                Assert.Null(Server(Mobile2));
                Assert.Equal(new[] { Mobile1, Mobile3 }, Column(tbl, 1));

                // A unique temp name keeps separate runs from colliding.
                var file = Path.Combine(Path.GetTempPath(), "reply-" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Run(() => Call(f, "ExportToFile", file));
                // Row 0 of the sheet is skipped. Rows 1 and 2 are read at columns 1, 2 and 4:
                // mobile, name and answer.
                var sheet = ExcelLibrary.SpreadSheet.Workbook.Load(file).Worksheets[0];
                var rows = Enumerable.Range(1, 2).Select(r => sheet.Cells[r, 1].StringValue + "|" + sheet.Cells[r, 2].StringValue + "|" + sheet.Cells[r, 4].StringValue);
                Assert.Equal(new[] { Mobile1 + "|张三|谢谢参与", Mobile3 + "|王五|" }, rows);
                // A blank row 3 shows that only the two remaining replies were exported.
                Assert.Equal("", sheet.Cells[3, 1].StringValue);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        /// <summary>
        /// Sends to one chosen attendee from the replies form. At zero balance the send is refused
        /// and nothing is recorded; after a top-up, one message is queued.
        /// </summary>
        [Fact]
        public void SendToChosenAttendees_RefusedWithoutBalance()
        {
            try
            {
                Setup(300);
                var f = OpenReplies(true);
                Click(f, "btnSendMsg");
                var s = Ui.WaitForm<FormReplySMSSend>();
                Ui.WaitIdle();
                var users = F<Table>(s, "tblUsers");
                Ui.WaitUntil(() => users.TableModel.Rows.Count == 3);
                // Finds the row whose column 1 holds the name and ticks the checkbox in column 0
                // of that row only.
                ClickCell(users, Array.IndexOf(Column(users, 1), "李四"), 0);
                Ui.Run(() => F<TextBox>(s, "txtContent").Text = "{name}您好，请回复A或B");
                // Reads the send history for the current event back from the server.
                Func<JArray> history = () => (JArray)Signed("/event/msg/GetSendHistoryHandler.ashx", HttpMethod.GET, "eid", GlobalCache.CurrentEvent.EventId.ToString())["data"];

                // a refused send shows the server's reason, and nothing is sent
                TopUp(0);
                Click(s, "btnSend");
                Assert.Equal("余额不足，请先充值", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                // An empty history shows the refused send stored nothing.
                Assert.Empty(history());
                TopUp(300);
                Click(s, "btnSend");
                Assert.Equal("短信已经进入发送队列，正在发送", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                var sent = history().Single();
                // A count of 1 means only the chosen attendee was sent to. The content is stored
                // with its placeholder unexpanded.
                Assert.Equal(1, (int)sent["Count"]);
                Assert.Equal("{name}您好，请回复A或B", (string)sent["Content"]);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        /// <summary>
        /// Fills the setup form on the UI thread and opens the wall. Each shown line is one label
        /// in panelContent, so labels is the number of lines expected before the wall is returned.
        /// </summary>
        FormReplySMSWall OpenWall(FormReplySMSWallSetup setup, Action<FormReplySMSWallSetup> fill, int labels)
        {
            Ui.Run(() => fill(setup));
            Click(setup, "btnWall");
            var wall = Ui.WaitForm<FormReplySMSWall>();
            Ui.WaitUntil(() => F<Panel>(wall, "panelContent").Controls.OfType<Label>().Count() == labels);
            return wall;
        }

        /// <summary>
        /// Label texts in the panel's control order, which is the wall's top-to-bottom order in the
        /// asserts below.
        /// </summary>
        static string[] Texts(FormReplySMSWall w) => Ui.Run(() => F<Panel>(w, "panelContent").Controls.OfType<Label>().Select(l => l.Text).ToArray());

        /// <summary>
        /// Replies starting with Q or q are questions, and only those put up on the wall are shown,
        /// newest first. In vote mode, the A and B replies are tallied regardless of case.
        /// </summary>
        [Fact]
        public void WallShowsRepliesPutUp_VoteShowsTallies()
        {
            try
            {
                Setup(300);
                // Opens the number directly; this works because Setup topped the account up to
                // 300.
                code = CLReplySMSCodeLogic.Instance.CreateRemoteSMSCode().ReplyCode;
                Receive(Mobile1, "Q几点开始");
                Receive(Mobile2, "q 有午餐吗");
                Receive(Mobile3, "Q 不上墙");
                Receive(Mobile1, "A");
                Receive(Mobile2, "a");
                Receive(Mobile3, "B");
                // Server takes each mobile's first listed reply, which is its question. The first
                // two questions go up and the third mobile's stays down.
                foreach (var m in new[] { Mobile1, Mobile2 }) Signed("/event/msg/UpWallReplySMSHandler.ashx", HttpMethod.GET, "sid", (string)Server(m)["ReplyId"]);
                // The answer to the first mobile's question, shown on the wall when replies are
                // included.
                Signed("/event/msg/SendReplySMSReplyHandler.ashx", HttpMethod.GET, "sid", (string)Server(Mobile1)["ReplyId"], "content", "九点");
                // The second mobile's sign-in code, expected as the prefix when the wall shows
                // sign-in codes.
                var sign = CLImportUser.FindOne(CK.K["Mobile"] == Mobile2).SignInCode;

                var setup = Open(() => new FormReplySMSWallSetup { IsVote = false });
                // The tip combines the fixed prefix with the reply code.
                Assert.Equal("请发送短信到10690310" + code + "参与问答", Ui.Run(() => F<TextBox>(setup, "txtTips").Text));
                // the sign-in code alone is enough user info
                var wall = OpenWall(setup, s => { F<TextBox>(s, "txtAskKey").Text = "Q"; F<CheckBox>(s, "chkShowSignCode").Checked = true; }, 2);
                // The newest put-up question comes first. Its "q " prefix is stripped, leaving
                // only the question text.
                Assert.Equal(sign + "：有午餐吗", Texts(wall)[0]);
                Ui.Run(() => Call(wall, "linkLabelBack_LinkClicked", null, null));
                // The back link disposes the wall and shows the setup form again.
                Ui.WaitUntil(() => setup.Visible && wall.IsDisposed);

                wall = OpenWall(setup, s =>
                {
                    F<CheckBox>(s, "chkShowSignCode").Checked = false;
                    F<CheckBox>(s, "chkShowName").Checked = F<CheckBox>(s, "chkShowMobile").Checked = F<CheckBox>(s, "chkShowReply").Checked = true;
                }, 2);
                // Each line shows the name and the mobile with its middle four digits masked
                // (13900000002 becomes 139****0002), then the question. An answer follows on an
                // indented second line.
                Assert.Equal(new[] { "李四 139****0002：有午餐吗", "张三 138****0001：几点开始\r\n    回复：九点" }, Texts(wall));
                Receive(Mobile3, "Q 后来的");
                // Passing the content picks the new reply rather than the third mobile's earlier
                // question.
                Signed("/event/msg/UpWallReplySMSHandler.ashx", HttpMethod.GET, "sid", (string)Server(Mobile3, "Q 后来的")["ReplyId"]);
                // The poll handler is called directly. The newly put-up question becomes a third
                // label at the top.
                Ui.Run(() => Call(wall, "timerPoll_Tick", null, null));
                Ui.WaitUntil(() => Texts(wall).Length == 3);
                Assert.Equal("王五 137****0003：后来的", Texts(wall)[0]);
                // Closes the question wall and its setup form before the vote test.
                Ui.CloseAll();

                // Vote mode: keys A, B and C, with option text only for A and B.
                setup = Open(() => new FormReplySMSWallSetup { IsVote = true });
                wall = OpenWall(setup, s =>
                {
                    F<TextBox>(s, "txtVoteKey1").Text = "A";
                    F<TextBox>(s, "txtVoteOption1").Text = "赞成";
                    F<TextBox>(s, "txtVoteKey2").Text = "B";
                    F<TextBox>(s, "txtVoteOption2").Text = "反对";
                    F<TextBox>(s, "txtVoteKey3").Text = "C";
                }, 4);
                // Two labels per option: the key and option text, then the tally. A counts "A" and
                // "a" (2) and B counts one. Key C, with no option text, gets no labels, and the Q
                // replies count for neither option.
                Assert.Equal(new[] { "A  赞成", "2 票", "B  反对", "1 票" }, Texts(wall));
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
