/*
 * Tests FormUsers end to end. Each test logs in a fresh admin, creates an event on the server
 * through signed calls, seeds attendees, then opens FormUsers on the UI thread and drives it
 * through its private fields and handlers. Results are checked in three places: the table on
 * screen, the local store (Local) and the server (ServerUsers). NewEvent must run before anything
 * that reads GlobalCache.CurrentEvent, because Eid, AddOnServer and Local all key on it. Each test
 * closes every form in its finally block, so a failure leaves no window behind for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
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
    // Attendees: FormUsers as FormMain opens it, with the import, edit and
    // custom-name forms it leads to, against the server stand-in.
    public class UsersTests
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Looks the field up through Priv.Field, which also searches base types. A field missing
        /// on every type in the chain throws MissingFieldException.
        /// </summary>
        static T Get<T>(object o, string name) => Priv.Field<T>(o, name);

        /// <summary>
        /// Priv.Call picks the first method with this name and argument count declared on the
        /// nearest type. Overloads with the same count cannot be told apart here.
        /// </summary>
        static object Call(object o, string method, params object[] args) => Priv.Call(o, method, args);

        /// <summary>
        /// Posted rather than invoked: the button may open a modal window, which would block an
        /// Invoke until that window closed. The caller must wait for the click's effect itself.
        /// </summary>
        static void Click(Form f, string button) => Ui.Post(() => Get<Button>(f, button).PerformClick());
        /// <summary>
        /// Calls the LinkClicked handler with null as both sender and event args, so the handler
        /// must not use them. It is posted for the same reason as Click.
        /// </summary>
        static void Link(Form f, string handler) => Ui.Post(() => Call(f, handler, null, null));

        // A signed call as the program makes it.
        static JObject Remote(string path, HttpMethod m, params string[] kv)
        {
            // Pairs the flat list into keys and values. An odd trailing element is dropped because
            // kv.Length / 2 rounds down: ("eid", "5", "x") gives only eid=5.
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            // The same parameter array goes both into building the signed URI and into the request
            // itself. The response body must be a JSON object, or JObject.Parse throws.
            return JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), m, p), m, p));
        }

        /// <summary>
        /// Throws a NullReferenceException when no event is current, so NewEvent must come first.
        /// </summary>
        static string Eid => GlobalCache.CurrentEvent.EventId.ToString();

        static JToken AddOnServer(string name, string mobile, Action<CLImportUser> more = null)
        {
            // The fixed pay time is compared again in ExportAndPrint. Change it in both places
            // together.
            var u = new CLImportUser { EventId = GlobalCache.CurrentEvent.EventId, RealName = name, Mobile = mobile, BuyCount = 1, PayTime = new DateTime(2030, 1, 2, 10, 30, 0) };
            // Runs after the defaults are set, so it can override any of them, such as IsPaid or
            // Company.
            more?.Invoke(u);
            return Remote("/event/AddEventUserJoinsHandler.ashx", HttpMethod.POST, "eid", Eid, "JoinUser", JsonConvert.SerializeObject(u))["data"];
        }

        /// <summary>
        /// The cast throws InvalidCastException if the response's data is not an array.
        /// </summary>
        static JArray ServerUsers() => (JArray)Remote("/event/GetEventUserJoinsHandler.ashx", HttpMethod.GET, "eid", Eid)["data"];

        // A fresh admin and a new (test) event as the current event, with these attendees on the server.
        static void NewEvent(params string[] people)
        {
            // Also starts the server if needed and switches to an empty local store, so no
            // attendees from earlier tests are visible.
            Session.LoginNewAdmin();
            // Sends eid 0 and takes the event id from the response's data.
            var ev = Remote("/event/SaveEventHandler.ashx", HttpMethod.POST, "eid", "0", "Title", "年会", "StartTime", "2030-01-01 09:00", "EndTime", "2030-01-01 18:00", "Address", "北京")["data"];
            // Marked as a test event: the import test depends on the attendee limit the server
            // applies to such events.
            GlobalCache.CurrentEvent = new CLEvent { EventId = (long)ev["EventId"], Title = "年会", IsTestEvent = true };
            // Mobiles are 1380000000 plus the index, so the second person gets 13800000001. Only
            // index 0 is paid. The lambda captures i but runs synchronously inside AddOnServer, so
            // it sees the current value.
            for (int i = 0; i < people.Length; i++) AddOnServer(people[i], "1380000000" + i, u => u.IsPaid = i == 0);
        }

        static FormUsers OpenUsers()
        {
            // Both forms are created on the UI thread, because a control belongs to the thread
            // that creates it. FormUsers is shown with a plain form as its owner.
            var f = Ui.Run(() => { var o = new Form(); o.Show(); var x = new FormUsers(); x.Show(o); return x; });
            // WaitUntil evaluates its condition on the UI thread, so reading the private list here
            // is thread-correct. A non-null list means the first load has filled it. WaitIdle then
            // waits for its splash to close.
            Ui.WaitUntil(() => Get<IList<CLImportUser>>(f, "users") != null, what: "attendee list");
            Ui.WaitIdle();
            return f;
        }

        static Table Tbl(Form f) => Get<Table>(f, "tbl");
        /// <summary>
        /// Column 1 holds the name. Sorting makes comparisons independent of row order.
        /// </summary>
        static string[] Names(FormUsers f) => Ui.Run(() => Tbl(f).TableModel.Rows.Select(r => r.Cells[1].Text).OrderBy(s => s).ToArray());
        /// <summary>
        /// A column's header is read from its private Text field.
        /// </summary>
        static string[] Headers(FormUsers f) => Ui.Run(() => Tbl(f).ColumnModel.Columns.Select(c => Get<string>(c, "Text")).ToArray());
        static string Count(FormUsers f) => Ui.Run(() => Get<Label>(f, "labelCount").Text);
        /// <summary>
        /// Reads the local store, not the screen, so tests can check what the sync wrote.
        /// </summary>
        static List<CLImportUser> Local() => CLImportUser.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);

        // A real click on a cell of the table (XPTable stand-in hit test).
        static void ClickCell(Form f, int row, int col) => Ui.Post(() =>
        {
            // Clicks 3 pixels inside the cell's top-left corner, so the hit test lands inside the
            // cell and not on its edge. It is posted because edit and delete cells open windows.
            var r = (System.Drawing.Rectangle)Call(Tbl(f), "CellRect", row, col);
            Call(Tbl(f), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, r.X + 3, r.Y + 3, 0));
        });

        /// <summary>
        /// Unlike Ui.AnswerMessageBox, this returns a chosen result and does not call Close.
        /// Setting DialogResult on a modally shown form ends its modal loop by itself.
        /// </summary>
        static string Answer(DialogResult result)
        {
            Form box = null;
            Ui.WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm")) != null, what: "message box");
            return Ui.Run(() => { var t = Ui.DialogText(box); box.DialogResult = result; return t; });
        }

        // btnAddUser -> FormImportUsers -> FormImportFields (map, then next) -> FormImportResult.
        static FormImportResult Import(FormUsers f, string file, Action<FormImportFields> map = null)
        {
            Click(f, "btnAddUser");
            var iu = Ui.WaitForm<FormImportUsers>();
            Click(iu, "btnBrowse");
            Ui.AnswerFileDialog(Get<OpenFileDialog>(iu, "openFileDialog"), file);
            Click(iu, "btnNext");
            var fields = Ui.WaitForm<FormImportFields>();
            // The mapping table must hold its header rows before map edits them.
            Ui.WaitUntil(() => Tbl(fields).TableModel.Rows.Count > 0, what: "header rows");
            // Runs on the test thread, so any mapping that touches controls must go through Ui.Run
            // or Click.
            map?.Invoke(fields);
            Click(fields, "btnNext");
            var result = Ui.WaitForm<FormImportResult>();
            // The result form appears before the import may have finished; WaitIdle waits until
            // the loading splash is gone.
            Ui.WaitIdle();
            return result;
        }

        /// <summary>
        /// Each call gets a new folder, and ".csv" becomes "f.csv".
        /// </summary>
        static string Tmp(string name) => TestFiles.NewPath("f" + name);

        /// <summary>
        /// firstRow shifts every row down while columns start at 0, so WriteXls(1, …) puts the
        /// header in row 1, column 0.
        /// </summary>
        static string WriteXls(int firstRow, params string[][] rows)
        {
            var ws = new ExcelLibrary.SpreadSheet.Worksheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++) ws.Cells[firstRow + r, c] = new ExcelLibrary.SpreadSheet.Cell(rows[r][c]);
            var book = new ExcelLibrary.SpreadSheet.Workbook();
            book.Worksheets.Add(ws);
            var file = Tmp(".xls");
            book.Save(file);
            return file;
        }

        [Fact]
        public void ListSyncedFromServerAndCounted()
        {
            // Tests run one at a time (parallelization is disabled for the assembly), so closing
            // all forms here isolates them.
            try
            {
                NewEvent("张三", "李四", "王五");
                var f = OpenUsers();
                Assert.Equal(new[] { "张三", "李四", "王五" }.OrderBy(s => s), Names(f));
                Assert.Equal("（共3人）", Count(f));
                // Opening the list also copied the server's attendees into the local store.
                Assert.Equal(3, Local().Count);
                // Added after the form loaded, so it only appears through a reload.
                AddOnServer("赵六", "13900000009");
                Click(f, "btnReload");
                // The reload is posted, so the test polls the count label instead of reading it
                // once.
                Ui.WaitUntil(() => Count(f) == "（共4人）", what: "resync");
                Assert.Contains("赵六", Names(f));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void SearchAndFilter()
        {
            try
            {
                NewEvent("张三", "李四", "张小明");
                var f = OpenUsers();
                // Run synchronously because a search opens no window. The names read right after
                // depend on the handler filtering before it returns.
                Ui.Run(() => { Get<TextBox>(f, "txtSearchKey").Text = "张"; Call(f, "linkLabelSearch_LinkClicked", null, null); });
                Assert.Equal(new[] { "张三", "张小明" }.OrderBy(s => s), Names(f));
                // Enter in the search box searches; by mobile.
                Ui.Run(() =>
                {
                    Get<ComboBox>(f, "CBSearchKey").SelectedIndex = 2;
                    // Only the second NewEvent person's mobile, 13800000001, contains 00001.
                    Get<TextBox>(f, "txtSearchKey").Text = "00001";
                    // A carriage return in KeyPress stands for Enter.
                    Call(Get<TextBox>(f, "txtSearchKey"), "OnKeyPress", new KeyPressEventArgs('\r'));
                });
                Assert.Equal(new[] { "李四" }, Names(f));
                // An empty (blank) search adds no key filter; the paid filter leaves the one paid attendee.
                Ui.Run(() =>
                {
                    Get<TextBox>(f, "txtSearchKey").Text = "  ";
                    Get<ComboBox>(f, "cmbSearchType").SelectedIndex = 5;
                    Call(f, "linkLabelSearch_LinkClicked", null, null);
                });
                // NewEvent marks only index 0 as paid, so this one attendee remains.
                Assert.Equal(new[] { "张三" }, Names(f));
                Assert.Equal("（共1人）", Count(f));
                Ui.Run(() => Call(f, "linkLabelClearSearch_LinkClicked", null, null));
                Assert.Equal(3, Names(f).Length);
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void DisplayColumnsKept()
        {
            try
            {
                NewEvent();
                AddOnServer("张三", "13800000000", u => { u.Company = "甲公司"; u.PayMoney = 99.5m; });
                var f = OpenUsers();
                // The pay-amount column is hidden before any display choice is made.
                Assert.DoesNotContain("付款金额", Headers(f));
                Link(f, "linkLabelFieldSetup_LinkClicked");
                Ui.WaitUntil(() => Get<Panel>(f, "panelFieldSetup").Visible, what: "field setup");
                Ui.Run(() => { Get<CheckBox>(f, "chkFCompany").Checked = true; Get<CheckBox>(f, "chkFPay").Checked = true; });
                Click(f, "btnFConfirm");
                // The confirm click is posted, so this waits for the rebuilt columns.
                Ui.WaitUntil(() => Headers(f).Contains("公司"), what: "company column");
                Assert.Contains("付款金额", Headers(f));
                var cells = Ui.Run(() => Tbl(f).TableModel.Rows[0].Cells.Select(c => c.Text).ToList());
                Assert.Contains("甲公司", cells);
                // The decimal 99.5 is shown without trailing zeros.
                Assert.Contains("99.5", cells);
                Ui.CloseAll();
                // Reopening reads the stored display choice. The pay tick is expected to bring in
                // the pay-time column as well.
                var g = OpenUsers();
                Assert.Contains("公司", Headers(g));
                Assert.Contains("付款时间", Headers(g));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void ImportGbkCsvWithCustomNamesAndTestEventLimit()
        {
            try
            {
                NewEvent();
                // Same mobile as the third CSV row, which therefore fails as a duplicate.
                AddOnServer("王五", "13900000000");
                var f = OpenUsers();
                var csv = Tmp(".csv");
                File.WriteAllText(csv, "姓名,手机,公司,证件号,备用,职位\r\n张三,13800000001,甲公司,110,x,经理\r\n李四,13800000002,乙公司,120,y\r\n"
                    + "王五,13900000000,丙,130,z\r\n赵六,13800000003,丁,140,w\r\n钱七,13800000004,戊,150,v\r\n孙八,13800000005,己,160,u\r\n", Encoding.GetEncoding("gbk"));
                var r = Import(f, csv, fields =>
                {
                    // Names one custom field; the others stay blank (stored as null).
                    Link(fields, "linkLabelSetupFieldNames_LinkClicked");
                    var names = Ui.WaitForm<FormCustomFieldNames>();
                    // The first box names custom field 0.
                    Ui.Run(() => Get<TextBox[]>(names, "boxes")[0].Text = "证件号");
                    Click(names, "btnSave");
                    // Waits until the names form has closed and the field mapping form is back.
                    Ui.WaitUntil(() => names.IsDisposed && fields.Visible, what: "names saved");
                    var saved = CLEventCustomFieldNames.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
                    Assert.Equal("证件号", saved.Field0Name);
                    Assert.Null(saved.Field1Name);
                    // a name stored empty matches no unmapped column
                    saved.Field1Name = "";
                    saved.Save();
                    // Header row 3 is the fourth CSV column (after name, mobile, company). Mapping
                    // it by the custom name sends 110 into Field0 for the first person.
                    Ui.Run(() => Tbl(fields).TableModel.Rows[3].Cells[2].Text = "证件号");
                });
                // One attendee existed and four rows are added, reaching five. The last row then
                // hits the test-event limit, so four succeed and two fail.
                Assert.Equal("文件共计6行，成功导入4行记录，失败2行记录", Ui.Run(() => Get<Label>(r, "lblResult").Text));
                var errors = Ui.Run(() => Get<TextBox>(r, "txtErrors").Text);
                // Failed rows are numbered from 1 among the data rows, not counting the header.
                Assert.Contains("第3行导入失败：王五，用户已存在", errors);
                Assert.Contains("第6行导入失败：孙八，测试会议只能添加5个参会用户", errors);
                Click(r, "btnFinish");
                // Finishing returns to the list, which reloads from the server.
                Ui.WaitUntil(() => f.Visible && Count(f) == "（共5人）", what: "reloaded list");
                Assert.Equal(5, ServerUsers().Count);
                var zs = Local().Single(u => u.RealName == "张三");
                Assert.True(zs.JoinId > 0);
                Assert.Equal("甲公司", zs.Company);
                Assert.Equal("110", zs.Field0);
                Assert.Equal(5, zs.PosStatus);
                // The fifth CSV column stays unmapped even though Field1Name is now an empty
                // string.
                Assert.True(string.IsNullOrEmpty(zs.Field1));
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void ImportXlsThenUpdateMode()
        {
            try
            {
                NewEvent();
                var f = OpenUsers();
                // Header on the second row, first column: row and column offsets differ.
                var xls = WriteXls(1, new[] { "姓名", "手机", "公司" }, new[] { "张三", "13800000001", "甲公司" }, new[] { "李四", "13800000002", "乙公司" });
                var r = Import(f, xls);
                Assert.Equal("文件共计2行，成功导入2行记录，失败0行记录", Ui.Run(() => Get<Label>(r, "lblResult").Text));
                Click(r, "btnFinish");
                Ui.WaitUntil(() => f.Visible && Count(f) == "（共2人）", what: "reloaded list");
                Assert.Equal("甲公司", Local().Single(u => u.RealName == "张三").Company);

                // Update mode: found by mobile; the name column is ignored; an unknown mobile is skipped.
                xls = WriteXls(0, new[] { "手机", "公司", "姓名" }, new[] { "13800000002", "新公司", "x" }, new[] { "13899999999", "无", "y" });
                r = Import(f, xls, fields => Ui.Run(() =>
                {
                    Get<CheckBox>(fields, "chkUpdate").Checked = true;
                    // Header row 2 is the third column, the name, which is set to be ignored.
                    Tbl(fields).TableModel.Rows[2].Cells[2].Text = "忽略";
                }));
                // StartsWith because the text goes on to report the skipped row.
                Assert.StartsWith("文件共计2行，成功更新1行记录", Ui.Run(() => Get<Label>(r, "lblResult").Text));
                Click(r, "btnFinish");
                Ui.WaitUntil(() => f.Visible, what: "list");
                var ls = ServerUsers().Single(u => (string)u["Mobile"] == "13800000002");
                Assert.Equal("新公司", (string)ls["Company"]);
                // The name was ignored, so the stored one is unchanged.
                Assert.Equal("李四", (string)ls["RealName"]);
                // The unknown mobile added no attendee.
                Assert.Equal(2, ServerUsers().Count);
                Assert.Equal("新公司", Local().Single(u => u.Mobile == "13800000002").Company);
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void EditAttendee()
        {
            try
            {
                NewEvent("张三", "李四");
                var f = OpenUsers();
                // Rows are found by name because the table's order is not fixed.
                int row = Ui.Run(() => Tbl(f).TableModel.Rows.First(x => x.Cells[1].Text == "张三").Index);
                // The second-to-last column opens the edit form; the last one deletes.
                ClickCell(f, row, Ui.Run(() => Tbl(f).ColumnCount) - 2);
                var e = Ui.WaitForm<FormUserEdit>();
                Ui.Run(() =>
                {
                    // Index 0 is the name, 4 the company and 10 Field0, as the server checks below
                    // confirm.
                    var boxes = Get<Control[]>(e, "boxes");
                    boxes[0].Text = "张三丰";
                    boxes[4].Text = "武当";
                    boxes[10].Text = "A1";
                    Get<CheckBox>(e, "chkPaid").Checked = true;
                    Get<NumericUpDown>(e, "numPayMoney").Value = 200;
                });
                Click(e, "btnSave");
                Ui.WaitUntil(() => f.Visible && e.IsDisposed, what: "back to the list");
                Assert.Contains("张三丰", Names(f));
                var s = ServerUsers().Single(u => (string)u["RealName"] == "张三丰");
                Assert.Equal("武当", (string)s["Company"]);
                Assert.Equal("A1", (string)s["Field0"]);
                Assert.Equal(200m, (decimal)s["PayMoney"]);
                var l = Local().Single(u => u.RealName == "张三丰");
                // The local record keeps the server's JoinId, and the count stays at 2: the edit
                // replaced the row instead of adding one.
                Assert.Equal((long)s["JoinId"], l.JoinId);
                Assert.Equal("武当", l.Company);
                Assert.Equal(2, Local().Count);

                // A save the server refuses (signed in meanwhile as another organiser) shows its reason and keeps nothing.
                var other = "other." + Guid.NewGuid().ToString("N").Substring(0, 6) + "@test.example";
                // Registered over plain HTTP, so the current login is unchanged until the next
                // line.
                Session.Post("/user/RegisterHandler.ashx?source=10002", "email=" + other + "&password=secret1");
                row = Ui.Run(() => Tbl(f).TableModel.Rows.First(x => x.Cells[1].Text == "李四").Index);
                ClickCell(f, row, Ui.Run(() => Tbl(f).ColumnCount) - 2);
                e = Ui.WaitForm<FormUserEdit>();
                Ui.Run(() => Get<Control[]>(e, "boxes")[0].Text = "李小四");
                // Logging in as the other organiser after the form opened makes the save go out
                // under an account that does not own this event.
                Assert.True(LoginLogic.Instance.login(other, "secret1", out _));
                Click(e, "btnSave");
                Assert.Equal("会议不存在", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                // After the refusal the edit form stays open for another try.
                Assert.True(Ui.Run(() => e.Visible));
                Assert.Contains(Local(), u => u.RealName == "李四");
                Assert.DoesNotContain(Local(), u => u.RealName == "李小四");
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void DeleteSingleAndBatch()
        {
            try
            {
                NewEvent("张三", "李四", "王五");
                var f = OpenUsers();
                int row = Ui.Run(() => Tbl(f).TableModel.Rows.First(x => x.Cells[1].Text == "张三").Index);
                // The last column is the delete cell.
                ClickCell(f, row, Ui.Run(() => Tbl(f).ColumnCount) - 1);
                Assert.Equal("您确定要删除该用户？", Answer(DialogResult.Yes));
                Ui.WaitUntil(() => Local().Count == 2 && Count(f) == "（共2人）", what: "single delete");
                Ui.WaitIdle();
                // Column 0 holds each row's checkbox.
                Ui.Run(() => { foreach (Row r in Tbl(f).TableModel.Rows) r.Cells[0].Checked = true; });
                Click(f, "btnDelUser");
                // The batch confirmation is answered with OK, not Yes.
                Assert.StartsWith("您确定要删除选中的参会人员吗", Answer(DialogResult.OK));
                Ui.WaitUntil(() => Count(f) == "（共0人）", what: "batch delete");
                Ui.WaitIdle();
                Assert.Empty(Local());
                // The deletes reached the server too, which is why a reload stays empty.
                Assert.Empty(ServerUsers());
                // A later sync does not bring them back.
                Click(f, "btnReload");
                Ui.WaitIdle();
                Assert.Empty(Names(f));
                Assert.Empty(Local());
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void ExportAndPrint()
        {
            try
            {
                NewEvent("张三", "李四");
                // an industry chosen from the list (id only) is exported by its name, as the table shows it
                AddOnServer("王五", "13900000009", u => u.Industries = 2);
                // Industry and pay columns shown (the stored display choice): the pay time is exported as text.
                var d = UserDisplayFieldLogic.Instance.GetDisplayField();
                // Seventeen flags with only indices 1 and 5 set. They are saved before the form
                // opens, so it shows those columns from the start.
                d.SetDisplayfieldArray(new bool[17].Select((b, i) => i == 1 || i == 5).ToArray());
                d.Save();
                var f = OpenUsers();
                var file = Tmp(".xls");
                Click(f, "btnExport");
                // Exporting opens a save dialog; the path is typed into it.
                Ui.AnswerFileDialog(Get<SaveFileDialog>(f, "saveFileDialog"), file);
                Assert.Equal("文件导出成功", Ui.AnswerMessageBox());
                var ws = ExcelLibrary.SpreadSheet.Workbook.Load(file).Worksheets[0];
                Assert.Equal("签到用户", ws.Name);
                Assert.Equal("姓名", ws.Cells[0, 0].StringValue);
                Assert.Equal(new[] { "张三", "李四", "王五" }.OrderBy(s => s), Enumerable.Range(1, 3).Select(r => ws.Cells[r, 0].StringValue).OrderBy(s => s));
                // First throws if no header among the first 20 columns matches.
                int col = Enumerable.Range(0, 20).First(c => ws.Cells[0, c].StringValue == "付款时间");
                // The pay time is written as text using DateTime.ToString() in the current
                // culture, matching the value set in AddOnServer.
                Assert.Equal(new DateTime(2030, 1, 2, 10, 30, 0).ToString(), ws.Cells[1, col].StringValue);
                col = Enumerable.Range(0, 20).First(c => ws.Cells[0, c].StringValue == "行业");
                // The row is found by name, since export order is not fixed.
                Assert.Equal("互联网", ws.Cells[Enumerable.Range(1, 3).First(r => ws.Cells[r, 0].StringValue == "王五"), col].StringValue);

                var old = Console.Out;
                var sw = new StringWriter();
                // Printing reports through the console. The output is captured here and restored
                // in finally, so a timeout does not leave Console redirected.
                Console.SetOut(sw);
                try
                {
                    Click(f, "btnPrint");
                    Ui.WaitUntil(() => sw.ToString().Contains("Excel stand-in: print preview of sheet \"签到用户\""), what: "print preview");
                }
                finally { Console.SetOut(old); }
            }
            finally { Ui.CloseAll(); }
        }

        [Fact]
        public void Rules_EmptySelectionAndFileTypes()
        {
            try
            {
                NewEvent("张三");
                var f = OpenUsers();
                // Batch delete with nothing ticked deletes nothing.
                Click(f, "btnDelUser");
                // Nothing is ticked, so answering the box must leave the one attendee.
                Ui.AnswerMessageBox();
                Ui.WaitUntil(() => Count(f) == "（共1人）");
                Assert.Single(ServerUsers());
                Click(f, "btnSendCode");
                Assert.Equal("请先选择要发送的用户", Ui.AnswerMessageBox());

                // Import: no file chosen, then a file that is neither .csv nor .xls.
                Click(f, "btnAddUser");
                var iu = Ui.WaitForm<FormImportUsers>();
                Click(iu, "btnNext");
                Assert.Equal("请先选择要导入的文件", Ui.AnswerMessageBox());
                var txt = Tmp(".txt");
                File.WriteAllText(txt, "姓名,手机\r\n张三,1\r\n");
                // Typed in directly: the file dialog's own filter would not offer a .txt file.
                Ui.Run(() => Get<TextBox>(iu, "txtFile").Text = txt);
                Click(iu, "btnNext");
                Assert.Equal("文件格式错误，只支持CSV文件和Excel文件", Ui.AnswerMessageBox());
                // After the format error, no field mapping form may be visible.
                Ui.WaitUntil(() => f.Visible && Application.OpenForms.OfType<FormImportFields>().All(x => !x.Visible), what: "back to the list");
                // Nothing was imported by either rejected attempt.
                Assert.Single(ServerUsers());
            }
            finally { Ui.CloseAll(); }
        }
    }
}
