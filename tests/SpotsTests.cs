/*
 * UI tests for the scan-spot window and its editor, code-printing and badge-printing forms, run
 * against a test server and a local store. Each test builds its state first: a fresh admin, an
 * event and attendees are created through signed HTTP calls, and the attendees are pulled into the
 * local store. The forms are then opened on the UI thread and driven through private members
 * reached by reflection. Checks are made on the form tables, on the server's spot list, and on the
 * local entities. Every test closes all forms in its finally block, so a failure does not leave
 * windows for the next test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;
using _31AppsLib.Classes._OAuth;
using ExcelLibrary.SpreadSheet;
using Lephone.Data;
using Newtonsoft.Json.Linq;
using talvoZo;
using Xunit;
using Row = XPTable.Models.Row;
using Table = XPTable.Models.Table;

namespace Tests
{
    // Scan spots (FormScanSpot, FormSpotEdit, FormPrintCodes, FormPrintCardCodes) against the server stand-in.
    public class SpotsTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static T F<T>(object o, string name) => Priv.Field<T>(o, name);

        static object Call(object o, string name, params object[] args) => Priv.Call(o, name, args);

        // A signed call as the forms make it.
        static JObject Api(string path, HttpMethod m, params string[] kv)
        {
            // Pairs up the flat key/value arguments: an even index is a name and the next index is
            // its value, so ("eid","5","sid","0") gives two pairs. An odd trailing key is dropped.
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), m, p);
            // A GET sends its parameters only in the built URI; other methods also pass the pairs
            // to GetUrlContent.
            return JObject.Parse(m == HttpMethod.GET ? HttpHelper.GetUrlContent(uri, m) : HttpHelper.GetUrlContent(uri, m, p));
        }

        /// <summary>
        /// Read on every use, so it follows each reassignment of GlobalCache.CurrentEvent,
        /// including the one Setup makes.
        /// </summary>
        static string Eid => GlobalCache.CurrentEvent.EventId.ToString();

        // A fresh admin with a new event and these attendees, synced locally as after picking the event.
        static void Setup(params string[] names)
        {
            Session.LoginNewAdmin();
            var ev = Api("/event/SaveEventHandler.ashx", HttpMethod.POST, "eid", "0", "Title", "春季发布会", "StartTime", "2026-05-01 09:00", "EndTime", "2026-05-01 17:00", "Address", "上海");
            // Later helpers and the forms take the event from GlobalCache, so it must be set
            // before any attendee is added.
            GlobalCache.CurrentEvent = CLEvent.GetCLEventFromToken(ev["data"]);
            int n = 0;
            foreach (var name in names)
            {
                // The counter gives each attendee a different mobile number (13900000000,
                // 13900000001, …), so several attendees can join the same event.
                var u = new JObject { ["RealName"] = name, ["Mobile"] = "1390000000" + n++, ["Company"] = "示例公司", ["UserGroup"] = "嘉宾" };
                Api("/event/AddEventUserJoinsHandler.ashx", HttpMethod.POST, "eid", Eid, "JoinUser", u.ToString());
            }
            // Copies the server's attendee list into the local store, which the spot editor and
            // badge printing read from.
            CLImportUserLogic.Instance.GetRemoteUserList();
        }

        /// <summary>
        /// Creates a spot with sid 0 and fixed password pass01, with no names, no scan limit and
        /// users type 0. It returns the response's data object, from which callers read SpotId.
        /// </summary>
        static JObject NewSpot(string title, int type, string files = "") =>
            (JObject)Api("/event/signIn/SaveScanSpotHandler.ashx", HttpMethod.POST, "eid", Eid, "sid", "0", "Password", "pass01", "Title", title, "Names", "", "SpotType", type.ToString(),
                "MaxScanCount", "0", "UsersType", "0", "UsersList", "", "Files", files)["data"];

        static JArray ServerSpots() => (JArray)Api("/event/signIn/GetScanSpotListHandler.ashx", HttpMethod.GET, "eid", Eid)["data"];

        static string TempFile(string name, int size = 100)
        {
            // A new GUID-named directory on each call keeps files with the same name, such as two
            // copies of one document name, from overwriting each other.
            var dir = Path.Combine(Path.GetTempPath(), "talvoZoTests", "files" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, name);
            // The content is zero bytes of the given length; only the name and size matter to the
            // tests.
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        // FormScanSpot opened from the main window, its load finished.
        static FormScanSpot OpenScanSpot()
        {
            // An owner form is shown first and the window is shown with it as owner, as when it is
            // opened from the main window.
            var f = Ui.Run(() => { var o = new Form(); o.Show(); var x = new FormScanSpot(); x.Show(o); return x; });
            // The private spots list stays null until the load completes, so its being set marks
            // the end of loading.
            Ui.WaitUntil(() => F<IList<CLSpot>>(f, "spots") != null, what: "spots loaded");
            Ui.WaitIdle();
            return f;
        }

        /// <summary>
        /// Copies the rows on the UI thread, so the caller gets a snapshot that later table changes
        /// do not alter.
        /// </summary>
        static List<Row> Rows(Table t) => Ui.Run(() => t.TableModel.Rows.Cast<Row>().ToList());

        // A left click (and optionally the double click that follows) on a cell, as the mouse gives it.
        static void Click(Table t, int row, int col, bool twice = false) => Ui.Post(() =>
        {
            var cell = (Rectangle)Call(t, "CellRect", row, col);
            // The point is 4 pixels in from the cell's left edge at its vertical middle, so it
            // falls inside the clicked cell.
            int x = cell.Left + 4, y = cell.Top + cell.Height / 2;
            Call(t, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            if (twice) Call(t, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
        });

        static string Answer(DialogResult r)
        {
            Form box = null;
            // Message boxes are found by the type name of their form. The loop waits because the
            // box appears only after the posted action reaches it.
            Ui.WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm")) != null, what: "message box");
            // Reads the box text before closing it, then sets the DialogResult, so the code that
            // showed the box receives the chosen answer.
            return Ui.Run(() => { var text = Ui.DialogText(box); box.DialogResult = r; box.Close(); return text; });
        }

        static FormSpotEdit NextEditor(FormSpotEdit previous)
        {
            FormSpotEdit ed = null;
            // Takes the last visible editor other than the previous one, so an editor that was
            // just saved and hidden is not picked again.
            Ui.WaitUntil(() => (ed = Application.OpenForms.OfType<FormSpotEdit>().LastOrDefault(x => x.Visible && x != previous)) != null, what: "spot editor");
            return ed;
        }

        static FormSpotEdit Save(FormSpotEdit ed)
        {
            Ui.Post(() => F<Button>(ed, "btnSave").PerformClick());
            // A successful save hides the editor, so its hiding marks the end of the save. A
            // refused save keeps it visible.
            Ui.WaitUntil(() => !ed.Visible, what: "spot saved");
            Ui.WaitIdle();
            return ed;
        }

        static void SetType(FormSpotEdit ed, HYEnum.ScanSpotType type)
        {
            // Setting SelectedValue from code does not raise SelectionChangeCommitted, so the
            // handler is called directly to apply what the form does for the new type.
            F<ComboBox>(ed, "cmbSpotType").SelectedValue = (int)type;
            Call(ed, "cmbSpotType_SelectionChangeCommitted", null, EventArgs.Empty);
        }

        // Runs the document's pages onto bitmaps (no printer needed) and counts the inked cells of each page.
        static List<int> PrintedCells(PrintDocument doc, int cols, int rows)
        {
            var counts = new List<int>();
            PrintPageEventArgs e;
            do
            {
                // The bitmap is 827 by 1169 pixels, with a margin rectangle of 627 by 969 pixels
                // starting at (100, 100).
                using (var b = new Bitmap(827, 1169))
                {
                    using (var g = Graphics.FromImage(b))
                    {
                        g.Clear(Color.White);
                        e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null);
                        // Each OnPrintPage call draws one page and sets HasMorePages on the same
                        // event args. The args are then read after the bitmap is released.
                        Ui.Run(() => Call(doc, "OnPrintPage", e));
                    }
                    int inked = 0;
                    for (int c = 0; c < cols * rows; c++)
                    {
                        // Cell c sits at column c % cols and row c / cols. For example, with 4
                        // columns and 10 rows, cell 5 is at x0 = 100 + 627/4 = 256 and y0 = 100 +
                        // 969/10 = 196.
                        int x0 = 100 + c % cols * 627 / cols, y0 = 100 + c / cols * 969 / rows;
                        bool ink = false;
                        // Scans the cell's inner area, 4 pixels in from each edge, at every second
                        // pixel. It stops at the first pixel whose red value is below 100.
                        for (int y = y0 + 4; y < y0 + 969 / rows - 4 && !ink; y += 2)
                            for (int x = x0 + 4; x < x0 + 627 / cols - 4 && !ink; x += 2)
                                ink = b.GetPixel(x, y).R < 100;
                        inked += ink ? 1 : 0;
                    }
                    counts.Add(inked);
                }
            }
            while (e.HasMorePages && counts.Count < 20);
            return counts;
        }

        [Fact]
        public void spots_files_and_tracking_flag_are_loaded_and_the_flag_saved()
        {
            try
            {
                Setup();
                NewSpot("签到台", 1);
                // Uploads a file with WebClient's multipart upload. The returned FileId is then
                // attached to the next spot through its Files parameter.
                var up = JObject.Parse(System.Text.Encoding.UTF8.GetString(new WebClient().UploadFile(
                    TestServer.BaseUrl + "/event/signIn/SaveScanSpotFileHandler.ashx?source=10002&eid=" + Eid, TempFile("议程.pdf"))));
                long hall = (long)NewSpot("主会场", 3, up["data"]["FileId"].ToString())["SpotId"];
                Api("/event/signIn/SaveEventUseUserTrackingHandler.ashx", HttpMethod.GET, "eid", Eid, "track", "True");
                // The flag is set on the server and on the cached event before the window opens,
                // so the checkbox should start checked.
                GlobalCache.CurrentEvent.UseUserTracking = true;

                var f = OpenScanSpot();
                var rows = Rows(F<Table>(f, "tbl"));
                Assert.Equal(new[] { "签到台", "主会场" }, rows.Select(r => r.Cells[2].Text));
                // Spot types 1 and 3, created above, are shown in column 4 as their type names.
                Assert.Equal(new[] { "签到", "会场" }, rows.Select(r => r.Cells[4].Text));
                Assert.Equal("议程.pdf", CLSpotFile.Find(CK.K["SpotId"] == hall).Single().FileName);
                var chk = F<CheckBox>(f, "checkBoxUseBackupCode");
                Assert.True(Ui.Run(() => chk.Checked));

                // OnClick toggles the checkbox as a user click would, and the form then saves the
                // cleared flag.
                Ui.Post(() => Call(chk, "OnClick", EventArgs.Empty));
                Ui.WaitUntil(() => !GlobalCache.CurrentEvent.UseUserTracking, what: "flag saved");
                Ui.WaitIdle();
                // The cleared flag must reach both the server and the local event record.
                Assert.False((bool)Api("/event/signIn/GetEventUseUserTrackingHandler.ashx", HttpMethod.GET, "eid", Eid)["data"]);
                Assert.False(CLEvent.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId).UseUserTracking);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void spots_are_added_edited_and_deleted_and_a_saved_spot_logs_in()
        {
            try
            {
                Setup("张三", "李四", "王五");
                NewSpot("临时点", 0);
                var f = OpenScanSpot();
                var tbl = F<Table>(f, "tbl");

                // an Event spot with a file
                Ui.Post(() => F<Button>(f, "btnAdd").PerformClick());
                var ed = Ui.WaitForm<FormSpotEdit>();
                Ui.Run(() =>
                {
                    F<TextBox>(ed, "txtTitle").Text = "主会场";
                    F<TextBox>(ed, "txtPassword").Text = "hall88";
                    F<TextBox>(ed, "txtNames").Text = "周经理";
                    SetType(ed, HYEnum.ScanSpotType.Event);
                    // AddFiles takes an array of paths. The cast to object passes that array as
                    // one argument rather than spreading it into the params list.
                    Call(ed, "AddFiles", (object)new[] { TempFile("议程.pdf", 2048) });
                });
                Save(ed);
                var hall = ServerSpots().Single(s => (string)s["Title"] == "主会场");
                Assert.Equal(3, (int)hall["SpotType"]);
                Assert.True((bool)hall["HasFiles"]);
                var local = CLSpot.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId).Single(s => s.Title == "主会场");
                // The local copy carries the server's SpotId, and its file has a FileId above
                // zero, so the file was uploaded.
                Assert.Equal((long)hall["SpotId"], local.SpotId);
                Assert.True(CLSpotFile.Find(CK.K["SpotId"] == local.SpotId).Single().FileId > 0);
                Assert.Equal(2, Rows(tbl).Count);

                // the station logs in with the spot's "N-N" id and password
                var login = Session.Post("/user/spot/ScanSpotIdLoginHandler.ashx?source=10002", "username=" + hall["LoginId"] + "&password=hall88");
                Assert.Equal((long)hall["SpotId"], (long)login["data"]["SpotId"]);

                // a Shuttle spot for one chosen attendee
                Ui.Post(() => F<Button>(f, "btnAdd").PerformClick());
                ed = NextEditor(ed);
                Ui.Run(() =>
                {
                    F<TextBox>(ed, "txtTitle").Text = "班车一号";
                    F<TextBox>(ed, "txtPassword").Text = "bus001";
                    SetType(ed, HYEnum.ScanSpotType.Shuttle);
                    // Choosing users type 1 fills the right-hand list with the event's attendees.
                    // The test waits for all three before clicking.
                    F<RadioButton>(ed, "radioUserType1").PerformClick();
                });
                Ui.WaitUntil(() => F<Table>(ed, "tblUsers").TableModel.Rows.Count == 3, what: "attendees listed");
                // The row's Tag is read before the click moves the attendee, so the test knows
                // which id should be saved.
                long chosen = (long)Rows(F<Table>(ed, "tblUsers"))[1].Tag;
                Click(F<Table>(ed, "tblUsers"), 1, 0);
                Ui.WaitUntil(() => F<Table>(ed, "tbl").TableModel.Rows.Count == 1, what: "attendee chosen");
                Save(ed);
                var bus = ServerSpots().Single(s => (string)s["Title"] == "班车一号");
                Assert.Equal(1, (int)bus["UsersType"]);
                // UsersList is a comma-separated id list. Empty entries are dropped, because the
                // list may start with a comma.
                Assert.Equal(new[] { chosen.ToString() }, ((string)bus["UsersList"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

                // edit through "修改" on the hall's row
                Click(tbl, 1, 5);
                ed = NextEditor(ed);
                Assert.Equal("主会场", Ui.Run(() => F<TextBox>(ed, "txtTitle").Text));
                Ui.Run(() => F<TextBox>(ed, "txtNames").Text = "吴主任");
                Save(ed);
                Assert.Equal("吴主任", (string)ServerSpots().Single(s => (string)s["Title"] == "主会场")["Names"]);
                Assert.Equal("吴主任", Rows(tbl)[1].Cells[3].Text);

                // delete the first spot, answering Yes
                Click(tbl, 0, 6);
                Assert.Contains("删除", Answer(DialogResult.Yes));
                Ui.WaitUntil(() => tbl.TableModel.Rows.Count == 2, what: "row removed");
                // The server is polled until the deletion arrives there, and the local record is
                // checked after it.
                Ui.WaitUntil(() => ServerSpots().All(s => (string)s["Title"] != "临时点"), what: "deleted on the server");
                Assert.DoesNotContain(CLSpot.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId), s => s.Title == "临时点");
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void spots_are_exported_and_printed_and_codes_and_badges_print()
        {
            try
            {
                Setup("张三", "李四", "王五");
                NewSpot("签到台", 1);
                NewSpot("主会场", 3);
                var f = OpenScanSpot();

                // The export goes next to a fresh temporary file, in a directory unique to this
                // run.
                var file = Path.Combine(Path.GetDirectoryName(TempFile("x")), "签到点列表.xls");
                Ui.Run(() => Call(f, "ExportToFile", file));
                var ws = Workbook.Load(file).Worksheets[0];
                Assert.Equal("名称", ws.Cells[0, 2].StringValue);
                Assert.Equal("签到台", ws.Cells[1, 2].StringValue);
                Assert.Equal("主会场", ws.Cells[2, 2].StringValue);
                // The sheet has a header in row 0 and one row per spot in server order, with the
                // login id in column 0 and the title in column 2.
                Assert.Equal(ServerSpots()[0]["LoginId"].ToString(), ws.Cells[1, 0].StringValue);

                var output = new StringWriter();
                var stdout = Console.Out;
                // Console output is captured through a synchronized writer, because it is written
                // on the UI thread while the test thread reads it. The original writer is restored
                // in finally.
                Console.SetOut(TextWriter.Synchronized(output));
                try
                {
                    Ui.Post(() => F<Button>(f, "btnPrint").PerformClick());
                    Ui.WaitUntil(() => output.ToString().Contains("Excel stand-in: print preview of sheet \"签到点\""), what: "print preview");
                }
                finally
                {
                    Console.SetOut(stdout);
                }

                // 45 anonymous codes: the preview opens (or, with no printer installed, is refused); the pages are run here
                Ui.Post(() => F<Button>(f, "btnPrintCodes").PerformClick());
                var pc = Ui.WaitForm<FormPrintCodes>();
                var doc = F<PrintDocument>(pc, "printDocument");
                Ui.Run(() => F<NumericUpDown>(pc, "numCount").Value = 45);
                Ui.Post(() => F<Button>(pc, "btnPrint").PerformClick());
                // With a valid printer, the preview dialog opens and is closed. Otherwise, a
                // message box refuses to print. Both paths still leave the generated codes and the
                // document to check.
                if (Ui.Run(() => doc.PrinterSettings.IsValid))
                {
                    var dlg = Ui.WaitForm<PrintPreviewDialog>();
                    Ui.Run(() => dlg.Close());
                }
                else
                {
                    Assert.Contains("打印机", Answer(DialogResult.OK));
                }
                var codes = F<IList<string>>(pc, "codes");
                // All 45 codes must be distinct and eight digits long.
                Assert.Equal(45, codes.Distinct().Count(c => c.Length == 8 && c.All(char.IsDigit)));
                // With four columns and ten rows per page, 45 codes fill one page of 40 cells and
                // put 5 on a second page.
                Assert.Equal(new[] { 40, 5 }, PrintedCells(doc, 4, 10));
                // The last code printed must sign in, which shows the codes were registered on the
                // server.
                var signed = Api("/event/signIn/SignInByCodeHandler.ashx", HttpMethod.POST, "eid", Eid, "code", codes[44], "counting", "0");
                Assert.Equal("匿名", (string)signed["data"]["RealName"]);

                // The back link hides the codes form and shows the spots window again, so its
                // buttons can be clicked.
                Ui.Post(() => Call(pc, "linkLabelBack_LinkClicked", null, null));
                Ui.WaitUntil(() => f.Visible, what: "back to the spots");
                Ui.Post(() => F<Button>(f, "btnPrintCardCodes").PerformClick());
                var cc = Ui.WaitForm<FormPrintCardCodes>();
                Assert.StartsWith("共3位参会者", Ui.Run(() => F<Label>(cc, "lblCount").Text));
                // Three attendees on a two-by-four grid fit on one page with three inked cells.
                Assert.Equal(new[] { 3 }, PrintedCells(F<PrintDocument>(cc, "printDocument"), 2, 4));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void An_export_before_the_spots_have_loaded_shows_an_error()
        {
            try
            {
                Setup();
                // No such event on the server: the spots do not load.
                GlobalCache.CurrentEvent = new CLEvent { EventId = -1 };
                Ui.Post(() => { var o = new Form(); o.Show(); new FormScanSpot().Show(o); });
                Assert.Equal("网络连接错误，请检查您的网络并重试", Answer(DialogResult.OK));
                var f = Ui.WaitForm<FormScanSpot>();
                Ui.WaitIdle();

                Ui.Post(() => F<Button>(f, "btnExport").PerformClick());
                Ui.AnswerFileDialog(F<SaveFileDialog>(f, "saveFileDialog"), TestFiles.NewPath("spots.xls"));
                // An export with no loaded spots must not report success, and the window must stay
                // open.
                Assert.NotEqual("文件导出成功", Answer(DialogResult.OK));
                Assert.True(Ui.Run(() => f.Visible));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void A_spot_with_more_than_ten_files_is_not_saved()
        {
            try
            {
                Setup("张三");
                var f = OpenScanSpot();
                Ui.Post(() => F<Button>(f, "btnAdd").PerformClick());
                var ed = Ui.WaitForm<FormSpotEdit>();
                Ui.Run(() =>
                {
                    F<TextBox>(ed, "txtTitle").Text = "分会场";
                    F<TextBox>(ed, "txtPassword").Text = "room01";
                    SetType(ed, HYEnum.ScanSpotType.Event);
                    // Eleven files are one more than the editor allows.
                    Call(ed, "AddFiles", (object)Enumerable.Range(1, 11).Select(i => TempFile("资料" + i + ".txt")).ToArray());
                });
                Ui.Post(() => F<Button>(ed, "btnSave").PerformClick());
                Assert.Contains("文件数限制为10个", Answer(DialogResult.OK));
                Assert.True(Ui.Run(() => ed.Visible));
                // Setup here creates no spot, so an empty server list shows that the refused save
                // sent nothing.
                Assert.Empty(ServerSpots());
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void Shuttle_lists_compare_and_remove_whole_ids_and_a_double_click_moves_one()
        {
            try
            {
                // This test uses only a local store: the event, attendees and spot are saved
                // locally and the editor is opened on that spot directly.
                Session.NewLocalStore();
                var ev = CLEvent.New;
                ev.EventId = 900;
                ev.Title = "班车测试";
                ev.Save();
                GlobalCache.CurrentEvent = ev;
                foreach (long id in new long[] { 3, 12, 123, 45 })
                {
                    var u = CLImportUser.New;
                    u.JoinId = id;
                    u.EventId = 900;
                    u.RealName = "乘客" + id;
                    u.Save();
                }
                var spot = CLSpot.New;
                spot.SpotId = 77;
                spot.EventId = 900;
                spot.Title = "班车";
                spot.SpotType = HYEnum.ScanSpotType.Shuttle;
                spot.UsersType = HYEnum.SpotUsersType.Custom;
                // The leading comma matches the list form seen in UsersList. The ids 12 and 3 are
                // substrings of ",123" but are not whole entries of it.
                spot.UsersList = ",123";
                spot.Save();
                var ed = Ui.Run(() => { var o = new Form(); o.Show(); var x = new FormSpotEdit { spot = spot }; x.Show(o); return x; });
                var left = F<Table>(ed, "tbl");
                var right = F<Table>(ed, "tblUsers");
                // The right-hand list shows the three attendees not already chosen: 3, 12 and 45.
                // The left-hand list holds 123.
                Ui.WaitUntil(() => right.TableModel.Rows.Count == 3, what: "lists filled");
                Func<Table, long[]> ids = t => Rows(t).Select(r => (long)r.Tag).ToArray();

                // 12 is not "already listed" because ",123" contains its digits
                Click(right, Array.IndexOf(ids(right), 12L), 0);
                Ui.WaitUntil(() => left.TableModel.Rows.Count == 2, what: "12 chosen");
                // Choosing 12 appends it, which shows that "123" in the list was not taken to mean
                // 12 was already there.
                Assert.Equal(",123,12", spot.UsersList);

                // removing 12 leaves 123 whole
                Click(left, 1, 2);
                Ui.WaitUntil(() => left.TableModel.Rows.Count == 1, what: "12 removed");
                // Only the whole entry 12 is removed. The digits of 123 stay intact, and 12
                // returns to the right-hand list.
                Assert.Equal(new[] { "123" }, spot.UsersList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Contains(12L, ids(right));

                // a double click moves one attendee
                Click(right, 0, 0, twice: true);
                Ui.WaitUntil(() => left.TableModel.Rows.Count > 1, what: "moved");
                // Pending messages are processed before counting, so a second move, if any, would
                // show. Left goes from 1 to 2 rows and right from 3 to 2.
                Ui.Run(() => Application.DoEvents());
                Assert.Equal(2, left.TableModel.Rows.Count);
                Assert.Equal(2, right.TableModel.Rows.Count);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
