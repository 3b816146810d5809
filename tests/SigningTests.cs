/*
 * UI tests for signing in, badge pairing, the scanner pipe, on-site attendees, counting rounds and
 * the statistics forms. Setup makes an admin, an event, its attendees and its scan spots. It keeps
 * the admin and the attendees' sign-in codes in static fields that the other helpers read.
 * StationLogin replaces the admin session with a spot login, and Att restores the admin before
 * querying attendees. Scans for the statistics tests are recorded directly on the server, while
 * the signing tests enter codes through the form's key-press handler.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;
using ExcelLibrary.SpreadSheet;
using Lephone.Data;
using Newtonsoft.Json.Linq;
using talvoZo;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using DVC = System.Windows.Forms.DataVisualization.Charting;

namespace Tests
{
    // Signing in and statistics: FormSigning (+ FormSigningInput, FormSignCountUsers) and
    // FormSignChart (+ FormScanUsers, FormSendSMS).
    public class SigningTests
    {
        /// <summary>
        /// Kept so Att can act as the admin again after a station login has cleared the current
        /// user.
        /// </summary>
        static CLUser admin;
        /// <summary>
        /// codes[i] is the sign-in code of the i-th name passed to Setup.
        /// </summary>
        static string[] codes;

        static T F<T>(object o, string name) => Priv.Field<T>(o, name);

        static object Call(object o, string m, params object[] a) => Priv.Call(o, m, a);
        /// <summary>
        /// Reads the control's text on the UI thread.
        /// </summary>
        static string Text(object o, string label) => Ui.Run(() => F<Control>(o, label).Text);

        // Signed call as the admin of the test; returns data.
        static JToken Api(string path, params string[] kv)
        {
            // Always POSTs. Like the reply tests' helper, it builds pairs from the flat list, but
            // it does not check success.
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            var o = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), HttpMethod.POST, p), HttpMethod.POST, p));
            return o["data"];
        }

        static string Eid => GlobalCache.CurrentEvent.EventId.ToString();

        // Admin logged in, an event with the named attendees (codes[i]) and spots "title:type".
        static List<JToken> Setup(string[] names, params string[] spots)
        {
            // Logs in a new admin, then creates the event, its attendees and the spots through the
            // admin API.
            Session.LoginNewAdmin();
            admin = GlobalCache.CurrentUser;
            GlobalCache.CurrentEvent = CLEvent.GetCLEventFromToken(Api("/event/SaveEventHandler.ashx", "eid", "0", "Title", "年会", "StartTime", "2030-01-01 09:00", "EndTime", "2030-01-01 18:00", "Address", "会场"));
            // Mobiles are "1390000000" plus the index, so the index stays a single digit; at most
            // four attendees are used. Each call returns the new attendee's SignInCode.
            codes = names.Select((n, i) => (string)Api("/event/AddEventUserJoinsHandler.ashx", "eid", Eid, "JoinUser",
                new JObject { ["RealName"] = n, ["Mobile"] = "1390000000" + i, ["Company"] = "公司" + i }.ToString())["SignInCode"]).ToArray();
            // Each spot is "title:type". For example, "展台:0" gives title 展台 and SpotType 0. The
            // saved spots, with their LoginId and SpotId, are returned in the order given.
            return spots.Select(s => Api("/event/signIn/SaveScanSpotHandler.ashx", "eid", Eid, "sid", "0", "Title", s.Split(':')[0], "Names", "小王",
                "Password", "pw", "SpotType", s.Split(':')[1], "MaxScanCount", "0", "UsersType", "0", "UsersList", "", "Files", "")).ToList();
        }

        // As FormMain's station login: the spot login, then the event, CurrentSpot and CurrentEvent set, no user.
        static void StationLogin(JToken spot)
        {
            // Logs in with the spot's LoginId and the password "pw" given in Setup.
            var d = Session.Post("/user/spot/ScanSpotIdLoginHandler.ashx?source=10002", "username=" + spot["LoginId"] + "&password=pw")["data"];
            // Logs out before the spot is stored, so no user remains, as the header comment says.
            GlobalCache.Logout();
            // Reuses the local spot row if present, otherwise creates one, then copies the
            // server's fields onto it.
            var sp = CLSpot.FindOne(CK.K["SpotId"] == (long)d["SpotId"]) ?? CLSpot.New;
            sp.SpotId = (long)d["SpotId"];
            sp.EventId = (long)d["EventId"];
            sp.Title = (string)d["Title"];
            sp.LoginId = (string)d["LoginId"];
            sp.SpotType = (HYEnum.ScanSpotType)(int)d["SpotType"];
            sp.Save();
            GlobalCache.CurrentSpot = sp;
            // The event is fetched from a public endpoint, since no user is logged in now.
            GlobalCache.CurrentEvent = CLEvent.GetCLEventFromToken(TestServer.Get("/event/public/GetSingleEventHandler.ashx?source=10002&eid=" + sp.EventId)["data"]);
        }

        /// <summary>
        /// Records a scan on the server directly, passing counting=1, without going through any
        /// form, and asserts it succeeded.
        /// </summary>
        static void Scan(JToken spot, string code) =>
            Assert.True((bool)TestServer.Get("/event/signIn/SignInByCodeHandler.ashx?source=10002&spot=" + spot["SpotId"] + "&counting=1&code=" + code)["success"]);

        /// <summary>
        /// Att logs the admin back in, then returns the first attendee with that name. It throws if
        /// there is none.
        /// </summary>
        static JToken Att(string name)
        {
            GlobalCache.CurrentUser = admin;
            return Api("/event/GetEventUserJoinsHandler.ashx", "eid", Eid).First(a => (string)a["RealName"] == name);
        }

        // Shown with an owner that then hides, as FormMain does.
        static T Open<T>() where T : Form, new() => Ui.Run(() => { var o = new Form(); o.Show(); var x = new T(); x.Show(o); o.Hide(); return x; });

        /// <summary>
        /// Sets the code and calls the key-press handler with Enter, the way a scanner ends its
        /// input. It is posted so that message boxes can be answered.
        /// </summary>
        static void Enter(FormSigning f, string code) => Ui.Post(() =>
        {
            var t = F<TextBox>(f, "txtSignCode");
            t.Text = code;
            Call(f, "txtSignCode_KeyPress", t, new KeyPressEventArgs('\r'));
        });

        // Waits for the result line of a scan, then for the form to return to input.
        static string Result(FormSigning f)
        {
            // Returns "result|name", for example "用户签到成功|张三". The name part is empty when no
            // attendee was found.
            Ui.WaitUntil(() => F<Label>(f, "lblResult").Visible, what: "scan result");
            var r = Text(f, "lblResult") + "|" + Text(f, "lblRealName");
            // Waits for the input panel again so the next Enter is not lost.
            Ui.WaitUntil(() => F<Panel>(f, "panelInput").Visible, what: "input again");
            return r;
        }

        /// <summary>
        /// Calls the 10-second status timer's handler directly. The expected text may be in either
        /// label, since which one is used depends on the mode.
        /// </summary>
        static void RefreshStatus(FormSigning f, string expect)
        {
            Ui.Run(() => Call(f, "timer_TickRefreshStatus", null, null));
            Ui.WaitUntil(() => F<Label>(f, "lblMyStatus").Text.Contains(expect) || F<Label>(f, "lblTotal").Text.Contains(expect), what: expect);
        }

        // Signing forms are closed, not only disposed: FormClosing stops their pipe readers.
        static void CloseAll()
        {
            // ToList copies the list first, because closing a form removes it from OpenForms.
            Ui.Run(() => Application.OpenForms.OfType<FormSigning>().ToList().ForEach(x => x.Close()));
            Ui.CloseAll();
        }

        /// <summary>
        /// The admin signs in two attendees: once by plain code and once from a MECARD with the
        /// code in NOTE. A non-numeric input, a MECARD without a code and an unknown code are each
        /// rejected.
        /// </summary>
        [Fact]
        public void AdminSignsInByCode_WithInputErrors()
        {
            Setup(new[] { "张三", "李四" });
            try
            {
                var f = Open<FormSigning>();
                Enter(f, codes[0]);
                Assert.Equal("用户签到成功|张三", Result(f));
                // Mono draws no text in a label lower than its text.
                Assert.True(Ui.Run(() => F<Label>(f, "lblRealName").Height >= F<Label>(f, "lblRealName").PreferredHeight));
                Assert.True((bool)Att("张三")["IsSignIn"]);
                // The local table holds the one attendee signed in so far.
                Assert.Equal(1, Ui.Run(() => F<XPTable.Models.Table>(f, "tbl").TableModel.Rows.Count));
                RefreshStatus(f, "总人数：2人，已签到：1人，未签到：1人");
                // Non-numeric input is refused with a message and no result line.
                Enter(f, "abc");
                Assert.Equal("请输入用户的数字签到码，无签到码用户请使用添加功能", Ui.AnswerMessageBox());
                // A MECARD with no NOTE field yields no code.
                Enter(f, "MECARD:N:x;;");
                Assert.Equal("输入内容不包含有效的签到码", Ui.AnswerMessageBox());
                // The sign-in code is taken from the MECARD's NOTE field.
                Enter(f, "MECARD:N:李四;NOTE:" + codes[1] + ";;");
                Assert.Equal("用户签到成功|李四", Result(f));
                // An unknown numeric code shows a result with an empty name.
                Enter(f, "11111111");
                Assert.Equal("签到码无效，未找到该参会者|", Result(f));
                Assert.True((bool)Att("李四")["IsSignIn"]);
                // The timer and the owner are taken before leaving the form, to check them
                // afterwards.
                var timer = F<Timer>(f, "timer");
                var owner = Ui.Run(() => f.Owner);
                Ui.Run(() => Call(f, "linkLabelBack_LinkClicked", null, null));
                // Leaving stops the 10 s status polling (Mono raises no VisibleChanged on Close).
                Assert.False(Ui.Run(() => timer.Enabled || !owner.Visible));
            }
            finally { CloseAll(); }
        }

        /// <summary>
        /// With user tracking on, a check-in station asks for a badge code after each sign-in and
        /// pairs it. A spot of type 0 has no add button and only records scans, without signing
        /// attendees in.
        /// </summary>
        [Fact]
        public void StationSignsIn_PairsBadge_OtherStationOnlyScans()
        {
            var spots = Setup(new[] { "张三", "李四" }, "签到处:1", "展台:0");
            // Tracking makes the station ask for a badge code after each successful sign-in.
            Api("/event/signIn/SaveEventUseUserTrackingHandler.ashx", "eid", Eid, "track", "True");
            try
            {
                StationLogin(spots[0]);
                var f = Open<FormSigning>();
                Enter(f, codes[0]);
                Ui.WaitUntil(() => F<Panel>(f, "panelBackupCode").Visible, what: "badge step");
                Assert.Equal("用户签到成功", Text(f, "lblResult"));
                var badge = F<TextBox>(f, "txtBackupSignCode");
                // A non-numeric badge code is refused.
                Ui.Post(() => { badge.Text = "x1"; Call(f, "txtBackupSignCode_KeyPress", badge, new KeyPressEventArgs('\r')); });
                Assert.Equal("请扫描胸牌上的电子码", Ui.AnswerMessageBox());
                // A numeric badge code is paired and later read back as the attendee's
                // TrackingCode.
                Ui.Post(() => { badge.Text = "87654321"; Call(f, "txtBackupSignCode_KeyPress", badge, new KeyPressEventArgs('\r')); });
                Ui.WaitUntil(() => F<Label>(f, "lblResult").Text == "用户匹配成功", what: "paired");
                Ui.WaitUntil(() => F<Panel>(f, "panelInput").Visible, what: "input again");
                RefreshStatus(f, "总人数：2人，已签到：1人");
                // At a station, both status labels are shown.
                Assert.True(Ui.Run(() => F<Label>(f, "lblMyStatus").Visible && F<Label>(f, "lblTotal").Visible));
                CloseAll();

                StationLogin(spots[1]);
                f = Open<FormSigning>();
                Assert.False(Ui.Run(() => F<Button>(f, "btnAdd").Visible));
                Enter(f, codes[1]);
                // At this spot, scanning reports completion but, as checked at the end, does not
                // sign the attendee in.
                Assert.Equal("用户扫描完成|李四", Result(f));
                RefreshStatus(f, "扫描点：展台，扫描：1人， 总计：1人次");
                CloseAll();
                // Att switches back to the admin for these server checks.
                Assert.Equal("87654321", (string)Att("张三")["TrackingCode"]);
                Assert.False((bool)Att("李四")["IsSignIn"]);
            }
            finally { CloseAll(); }
        }

        /// <summary>
        /// Three forms are each closed after their readers connected; only the last open form must
        /// take the scanned codes. After the bridge exits, the reader must stay idle, then
        /// reconnect to a new bridge and take codes again.
        /// </summary>
        [Fact]
        public void ScannerPipeSignsIn_ClosedFormsTakeNoCodes_ReaderIdlesUntilTheBridgeIsBack()
        {
            Setup(new[] { "张三", "李四", "王五", "赵六" });
            // The scanner bridge is a helper executable run under mono.
            var exe = Path.Combine(TestServer.Root, "stubs/M30Scanner/bin/Debug/net48/M30Scanner.exe");
            // Standard input is redirected, so each line written acts as one scan.
            var bridge = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardInput = true };
            var scanner = Process.Start(bridge);
            try
            {
                // Each earlier signing form is closed once its reader has connected to the scanner.
                for (int i = 0; i < 3; i++)
                {
                    var old = Open<FormSigning>();
                    // Waits for each earlier form's pipe to connect before closing it, so its
                    // reader had been running.
                    Ui.WaitUntil(() => F<System.IO.Pipes.NamedPipeClientStream>(old, "pipeClient")?.IsConnected == true, what: "pipe connected");
                    Ui.Run(() => old.Close());
                }
                var f = Open<FormSigning>();
                for (int i = 0; i < 3; i++)
                {
                    Ui.Run(() => { f.Activate(); F<TextBox>(f, "txtSignCode").Focus(); });
                    // Codes are sent wrapped in asterisks, and the sign-in still succeeds with the
                    // bare code.
                    scanner.StandardInput.WriteLine("*" + codes[i] + "*");
                    scanner.StandardInput.Flush();
                    Assert.Equal("用户签到成功|" + new[] { "张三", "李四", "王五" }[i], Result(f));
                }
                Assert.True((bool)Att("王五")["IsSignIn"]);

                // The bridge exits: the open form's reader does not spin on the closed pipe, and it
                // takes codes again from a new bridge.
                scanner.StandardInput.Close();
                // Closing standard input ends the bridge; the test waits up to 10 s for it to
                // exit.
                Assert.True(scanner.WaitForExit(10000));
                System.Threading.Thread.Sleep(1000);
                // After a 1 s pause, less than 1 s of CPU over the next 2 s counts as idle.
                var cpu = Process.GetCurrentProcess().TotalProcessorTime;
                System.Threading.Thread.Sleep(2000);
                Assert.True(Process.GetCurrentProcess().TotalProcessorTime - cpu < TimeSpan.FromSeconds(1), "the reader spins");
                // A second bridge with the same start info, which the open form's reader must
                // connect to again.
                scanner = Process.Start(bridge);
                Ui.WaitUntil(() => F<System.IO.Pipes.NamedPipeClientStream>(f, "pipeClient")?.IsConnected == true, what: "pipe connected again");
                Ui.Run(() => { f.Activate(); F<TextBox>(f, "txtSignCode").Focus(); });
                scanner.StandardInput.WriteLine("*" + codes[3] + "*");
                scanner.StandardInput.Flush();
                Assert.Equal("用户签到成功|赵六", Result(f));
            }
            finally
            {
                CloseAll();
                // Stops the bridge if it is still running.
                if (!scanner.HasExited) scanner.Kill();
            }
        }

        /// <summary>
        /// A station adds an attendee on site. An empty name is refused; the saved guest is signed
        /// in, marked as created at the signing site and stored locally with its company.
        /// </summary>
        [Fact]
        public void SigningInputAddsOnSiteAttendee()
        {
            var spots = Setup(new[] { "张三" }, "签到处:1");
            try
            {
                StationLogin(spots[0]);
                var f = Open<FormSigning>();
                Ui.Run(() => F<Button>(f, "btnAdd").PerformClick());
                var input = Ui.WaitForm<FormSigningInput>();
                // The signing form is hidden while the input form is open.
                Assert.False(Ui.Run(() => f.Visible));
                Ui.Post(() => F<Button>(input, "btnSave").PerformClick());
                // Saving without a name is refused with a message.
                Assert.Equal("请输入来宾姓名", Ui.AnswerMessageBox());
                Ui.Run(() => { F<TextBox>(input, "txtRealName").Text = "王五"; F<TextBox>(input, "txtMobile").Text = "13700000000"; F<TextBox>(input, "txtCompany").Text = "现场公司"; });
                Ui.Post(() => F<Button>(input, "btnSave").PerformClick());
                // The message starts with the name; the sign-in code that follows is not checked.
                Assert.StartsWith("王五 已添加并签到，签到码：", Ui.AnswerMessageBox());
                Ui.WaitUntil(() => f.Visible && input.IsDisposed, what: "back to signing");
                CloseAll();
                var a = Att("王五");
                Assert.True((bool)a["IsSignIn"]);
                // FromSite marks the attendee as created at the signing site.
                Assert.Equal((int)HYEnum.JoinUserFromSite.SignInSiteIsCreated, (int)a["FromSite"]);
                // The company entered on site is kept in the local attendee row.
                Assert.Equal("现场公司", CLImportUser.FindOne(CK.K["JoinId"] == (long)a["JoinId"]).Company);
            }
            finally { CloseAll(); }
        }

        /// <summary>
        /// At a counting spot, the uncounted list covers the current round. After one scan in round
        /// 1, only the other attendee is listed; in round 2 both are.
        /// </summary>
        [Fact]
        public void CountingRoundsListUncounted()
        {
            // Spot type 2 shows the counting panel.
            var spots = Setup(new[] { "张三", "李四" }, "点名:2");
            try
            {
                StationLogin(spots[0]);
                var f = Open<FormSigning>();
                Assert.True(Ui.Run(() => F<Panel>(f, "panelCounting").Visible));
                Enter(f, codes[0]);
                Assert.Equal("用户扫描完成|张三", Result(f));
                RefreshStatus(f, "计数扫描点：点名，应扫描：2人， 本次扫描：1人");
                // Opens the uncounted list, reads the names in column 0, goes back, and waits
                // until the list is hidden.
                Func<string[]> uncounted = () =>
                {
                    Ui.Post(() => Call(f, "linkLabelShowUsers_LinkClicked", null, null));
                    var list = Ui.WaitForm<FormSignCountUsers>();
                    Ui.WaitIdle();
                    var names = Ui.Run(() => F<XPTable.Models.Table>(list, "tbl").TableModel.Rows.Select(r => r.Cells[0].Text).ToArray());
                    Ui.Run(() => Call(list, "linkLabelBack_LinkClicked", null, null));
                    Ui.WaitUntil(() => !list.Visible);
                    return names;
                };
                Assert.Equal(new[] { "李四" }, uncounted());
                // Round 2 has no scans yet, so both attendees are uncounted.
                Ui.Run(() => F<NumericUpDown>(f, "txtScanCounting").Value = 2);
                Assert.Equal(new[] { "张三", "李四" }, uncounted());
            }
            finally { CloseAll(); }
        }

        // Three attendees; 签到处 scanned 张三 and 李四, 展台 scanned 张三 twice.
        static List<JToken> ScanSetup()
        {
            // The third attendee is never scanned, and the second spot records the same attendee
            // twice.
            var spots = Setup(new[] { "张三", "李四", "赵六" }, "签到处:1", "展台:3");
            Scan(spots[0], codes[0]);
            Scan(spots[0], codes[1]);
            Scan(spots[1], codes[0]);
            Scan(spots[1], codes[0]);
            return spots;
        }

        /// <summary>
        /// Waits for the spot table to load, then switches to tab 2, which holds that table.
        /// </summary>
        static FormSignChart OpenChart()
        {
            var f = Open<FormSignChart>();
            Ui.WaitUntil(() => F<XPTable.Models.Table>(f, "tbl").TableModel.Rows.Count > 0, what: "spot table");
            Ui.WaitIdle();
            Ui.Run(() => F<TabControl>(f, "tab").SelectedIndex = 2);
            return f;
        }

        /// <summary>
        /// Every row's cell texts, read on the UI thread.
        /// </summary>
        static string[][] Rows(object f, string table) =>
            Ui.Run(() => F<XPTable.Models.Table>(f, table).TableModel.Rows.Select(r => r.Cells.Select(c => c.Text).ToArray()).ToArray());

        // A real left click on the cell (row -1: the header) of the spot table.
        static void ClickCell(FormSignChart f, int row, int col) => Ui.Post(() =>
        {
            // A row of −1 is clamped to 0 only to find the column's x; its click uses y=5, inside
            // the header.
            var t = F<XPTable.Models.Table>(f, "tbl");
            var r = (System.Drawing.Rectangle)Call(t, "CellRect", Math.Max(row, 0), col);
            Call(t, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, row < 0 ? 5 : r.Y + 5, 0));
        });

        // Answers the save dialog of the form with a temp path and returns it.
        static string AnswerSave(object form)
        {
            // Answers the form's save dialog with a new temp path and expects the success message.
            var file = TestFiles.NewPath("export.xls");
            Ui.AnswerFileDialog(F<SaveFileDialog>(form, "saveFileDialog"), file);
            Assert.Equal("文件导出成功", Ui.AnswerMessageBox());
            return file;
        }

        /// <summary>
        /// The totals chart shows signed and unsigned attendees. The spots chart and the spot table
        /// count scans per spot, and the type filter narrows the table.
        /// </summary>
        [Fact]
        public void ChartsAndSpotTableWithTypeFilter()
        {
            ScanSetup();
            try
            {
                var f = OpenChart();
                var pts = Ui.Run(() => F<DVC.Chart>(f, "chartTotal").Series["Default"].Points.Select(p => p.AxisLabel + "=" + p.YValues[0]).ToArray());
                // Two attendees were scanned at the check-in spot and are signed in; the third is
                // not.
                Assert.Equal(new[] { "已签到 2人=2", "未签到 1人=1" }, pts);
                pts = Ui.Run(() => F<DVC.Chart>(f, "chartSpots").Series["Default"].Points.Select(p => p.AxisLabel).ToArray());
                // The second spot's 2 is two scans of one attendee, so these are scan counts.
                Assert.Equal(new[] { "签到处: 2人", "展台: 2人" }, pts);
                var rows = Rows(f, "tbl");
                Assert.Equal(new[] { "签到处", "展台", "总计" }, rows.Select(r => r[0]));
                // Column 4 holds the scan counts, and the total row adds them: 2 + 2 = 4.
                Assert.Equal(new[] { "2", "2", "4" }, rows.Select(r => r[4]));
                // Filtering by type leaves only the second spot and the total row.
                Ui.Run(() => F<ComboBox>(f, "cmbSpotType").SelectedValue = (int)HYEnum.ScanSpotType.Event);
                Assert.Equal(new[] { "展台", "总计" }, Rows(f, "tbl").Select(r => r[0]));
            }
            finally { Ui.CloseAll(); }
        }

        /// <summary>
        /// Covers row 0's scanned-users list, its export and its SMS shortcut. It also checks that
        /// a user-history search returns only this event's attendee.
        /// </summary>
        [Fact]
        public void SpotDetailsNoticeAndUserHistory()
        {
            ScanSetup();
            // Another event's attendee of the same name, stored first: the search must skip it.
            var other = CLImportUser.New;
            // Its event and join ids belong to no attendee in this test.
            other.EventId = 999999;
            other.JoinId = 999999;
            other.RealName = "张三";
            other.Save();
            try
            {
                var f = OpenChart();
                // A header click on 名称 must not reorder rows away from the spots list.
                ClickCell(f, -1, 0);
                // Column 6 of row 0 opens that spot's scanned users. Their spot must match row 0's
                // name even after the header click.
                ClickCell(f, 0, 6);
                var users = Ui.WaitForm<FormScanUsers>();
                Assert.Equal(Rows(f, "tbl")[0][0], users.ClSpot.Title);
                Assert.Equal(new[] { "李四", "张三" }, Rows(users, "tbl").Select(r => r[1]));
                Ui.Run(() => Call(users, "linkLabelBack_LinkClicked", null, null));
                Ui.WaitUntil(() => !users.Visible);

                // Column 5 exports the same list, in the same order.
                ClickCell(f, 0, 5);
                var sheet = Workbook.Load(AnswerSave(f)).Worksheets[0];
                Assert.Equal(new[] { "李四", "张三" }, new[] { sheet.Cells[1, 1].StringValue, sheet.Cells[2, 1].StringValue });

                // Column 7 opens the SMS form with the same attendees' JoinIds, comma-separated in
                // list order.
                ClickCell(f, 0, 7);
                var sms = Ui.WaitForm<FormSendSMS>();
                Assert.Equal(Att("李四")["JoinId"] + "," + Att("张三")["JoinId"], sms.JoinIds);
                Ui.WaitIdle();
                // The chart form is hidden while the SMS form is open, so the test shows it again.
                Ui.WaitUntil(() => !f.Visible);
                Ui.Run(() => { sms.Close(); f.Show(); });

                Ui.Run(() => { F<TabControl>(f, "tab").SelectedIndex = 3; F<TextBox>(f, "txtSearch").Text = "张三"; });
                Ui.Post(() => Call(f, "linkLabelSearch_LinkClicked", null, null));
                Ui.WaitIdle();
                // Three rows for the first attendee: one scan at the first spot and two at the
                // second. The other event's attendee with the same name is left out.
                Ui.WaitUntil(() => F<XPTable.Models.Table>(f, "tblUser").TableModel.Rows.Count == 3, what: "history rows");
                Assert.Equal(new[] { "签到处", "展台", "展台" }, Rows(f, "tblUser").Select(r => r[2]));
            }
            finally { Ui.CloseAll(); }
        }

        /// <summary>
        /// The user-history print refuses when nothing has been searched. The spot table exports to
        /// a sheet, and printing writes a preview line to the console.
        /// </summary>
        [Fact]
        public void ExportAndPrintStatistics()
        {
            var spots = ScanSetup();
            try
            {
                var f = OpenChart();
                Ui.Run(() => F<TabControl>(f, "tab").SelectedIndex = 3);
                Ui.Post(() => F<Button>(f, "btnPrintUser").PerformClick());
                // With no search done, there is nothing to print.
                Assert.Equal("当前没有数据可导出，请先搜索用户信息", Ui.AnswerMessageBox());
                Ui.Run(() => F<TabControl>(f, "tab").SelectedIndex = 2);
                Ui.Post(() => F<Button>(f, "btnExport").PerformClick());
                var sheet = Workbook.Load(AnswerSave(f)).Worksheets[0];
                // Sheet row 2 is the second spot: its login id, title and scan count in columns 0,
                // 2 and 4.
                Assert.Equal(new[] { (string)spots[1]["LoginId"], "展台", "2" }, new[] { sheet.Cells[2, 0].StringValue, sheet.Cells[2, 2].StringValue, sheet.Cells[2, 4].StringValue });
                // The console is redirected to capture the print output and restored in finally,
                // even if the click throws.
                var old = Console.Out;
                var sw = new StringWriter();
                Console.SetOut(sw);
                try { Ui.Run(() => F<Button>(f, "btnPrint").PerformClick()); }
                finally { Console.SetOut(old); }
                Assert.Contains("Excel stand-in: print preview of sheet \"扫描点\"", sw.ToString());
            }
            finally { Ui.CloseAll(); }
        }
    }
}
