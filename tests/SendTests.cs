/*
 * UI tests for sending sign-in codes and SMS from the attendee form, opened as the main form opens
 * it. OpenUsers makes a new admin, a server event marked locally as a test event, and two
 * attendees, then waits for them to be listed. Several steps push the local balance out of step
 * with the server to show that the server's refusal is reported and nothing is counted.
 * AssertFinished checks the summary form and returns to the attendee list. email is set by
 * OpenUsers and read by Balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lephone.Data;
using Newtonsoft.Json.Linq;
using talvoZo;
using XPTable.Models;
using Xunit;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;

namespace Tests
{
    // Sending e-codes and SMS from FormUsers (opened as FormMain opens it) with two attendees of a new test event.
    public class SendTests
    {
        /// <summary>
        /// The form shows this message from its own check of the local balance. A server refusal
        /// shows different text.
        /// </summary>
        const string Unpaid = "您的账户余额不足，请先充值后再发送";
        string email;

        static T Field<T>(object o, string name) => Priv.Field<T>(o, name);

        /// <summary>
        /// Reads the control's text on the UI thread.
        /// </summary>
        static string Text(object form, string control) => Ui.Run(() => Field<Control>(form, control).Text);

        // Waits a little for a worker to fill the control, then asserts its text.
        static void Shows(string expected, object form, string control)
        {
            // The timeout is swallowed so the assert that follows reports the actual text rather
            // than a timeout.
            try { Ui.WaitUntil(() => Field<Control>(form, control).Text == expected, 5000); } catch (TimeoutException) { }
            Assert.Equal(expected, Text(form, control));
        }

        /// <summary>
        /// Posted, so a message box raised by the click can be answered afterwards with
        /// Ui.AnswerMessageBox.
        /// </summary>
        static void Click(object form, string button) => Ui.Post(() => Field<Button>(form, button).PerformClick());
        // A LinkLabel's handler, called as its click would.
        static void Call(object form, string handler) => Ui.Post(() => form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null }));

        /// <summary>
        /// Unlike the reply tests' helper, this asserts success, with the whole response as the
        /// failure message, and returns only data.
        /// </summary>
        static JToken Signed(string path, HttpMethod m, params string[] kv)
        {
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            var json = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), m, p), m, p));
            Assert.True((bool)json["success"], json.ToString());
            return json["data"];
        }

        /// <summary>
        /// Read on each use from CurrentEvent, so it is valid only after OpenUsers has set that
        /// event.
        /// </summary>
        static string Eid => GlobalCache.CurrentEvent.EventId.ToString();

        // A logged-in account, an event with 张三 and 李四 on the server, FormUsers shown over a hidden owner.
        FormUsers OpenUsers()
        {
            email = Session.LoginNewAdmin();
            var ev = Signed("/event/SaveEventHandler.ashx", HttpMethod.POST, "eid", "0", "Title", "发送测试会", "StartTime", "2030-01-01 09:00", "EndTime", "2030-01-01 17:00", "Address", "");
            // The local event is built by hand rather than synced. IsTestEvent makes code sending
            // free, as the first send in the first test shows.
            var e = new CLEvent { EventId = (long)ev["EventId"], Title = "发送测试会", IsTestEvent = true };
            e.Save();
            GlobalCache.CurrentEvent = e;
            // A JoinId of 0 adds each attendee as new.
            foreach (var u in new[] { "{JoinId:0,RealName:'张三',Mobile:'13800000001'}", "{JoinId:0,RealName:'李四',Mobile:'13800000002'}" })
                Signed("/event/AddEventUserJoinsHandler.ashx", HttpMethod.POST, "eid", Eid, "JoinUser", u);
            // Shown over a hidden owner, as the main form does, all on the UI thread.
            var users = Ui.Run(() => { var o = new Form(); o.Show(); var x = new FormUsers(); x.Show(o); o.Hide(); return x; });
            Ui.WaitIdle();
            // Returns only once both attendees appear in the table.
            Ui.WaitUntil(() => Field<Table>(users, "tbl").TableModel.Rows.Count == 2);
            return users;
        }

        static void TickAll(FormUsers users) => Ui.Run(() =>
        {
            // Ticks the checkbox in column 0 of every row, selecting all attendees.
            foreach (Row r in Field<Table>(users, "tbl").TableModel.Rows) r.Cells[0].Checked = true;
        });

        /// <summary>
        /// Clicks the button on from, then waits for a form of type T and for the UI to go idle
        /// before returning it.
        /// </summary>
        static T Open<T>(object from, string button) where T : Form
        {
            Click(from, button);
            var f = Ui.WaitForm<T>();
            Ui.WaitIdle();
            return f;
        }

        /// <summary>
        /// The email is escaped because it contains characters that cannot go into a query
        /// unescaped.
        /// </summary>
        static void Balance(string user, int charge) => TestServer.Get("/test/SetBalanceHandler.ashx?user=" + Uri.EscapeDataString(user) + "&charge=" + charge);

        /// <summary>
        /// Checks the summary of a finished send: people sent to, cost and remaining balance. OK
        /// must close it and bring the attendee form back.
        /// </summary>
        static void AssertFinished(int number, int price, decimal remain)
        {
            var done = Ui.WaitForm<FormSendFinished>();
            Assert.Equal("发送人数：" + number + "人", Text(done, "lblNumber"));
            Assert.Equal("本次费用：" + price + "元", Text(done, "lblPrice"));
            Assert.Equal("账户余额：" + remain + "元", Text(done, "lblRemain"));
            Click(done, "btnOK");
            Ui.WaitUntil(() => done.IsDisposed && Application.OpenForms.OfType<FormUsers>().Any(f => f.Visible), what: "FormUsers back");
        }

        /// <summary>
        /// Code sending is free for a test event. Once the event is paid, the form's own balance
        /// check refuses first, then the server refuses a stale local balance, and finally a real
        /// balance of 10 lets it through.
        /// </summary>
        [Fact]
        public void SendCodes_FreeForTestEvent_PaidEventRefusedUnpaidThenSent()
        {
            try
            {
                var users = OpenUsers();
                Click(users, "btnSendCode");
                // With no row ticked, only the prompt appears and no send form opens.
                Assert.Equal("请先选择要发送的用户", Ui.AnswerMessageBox());
                TickAll(users);
                var send = Open<FormSend>(users, "btnSendCode");
                Shows("本次发送需要0元，您的账户余额为0元", send, "lblResult");
                Assert.True(Ui.Run(() => Field<Label>(send, "labelTestTips").Visible));
                Shows("{name}您好，您参加“发送测试会”的签到码是{code}，请凭此码到会场签到。", send, "lblSMSContent");
                Click(send, "btnSend");
                // Two people at zero cost, with the balance left at 0.
                AssertFinished(2, 0, 0);

                // Marks the event as paid on the server. Reopening the form recomputes the cost as
                // 10 for the two attendees.
                TestServer.Get("/test/SetEventPaidHandler.ashx?eid=" + Eid);
                TickAll(users);
                send = Open<FormSend>(users, "btnSendCode");
                Shows("本次发送需要10元，您的账户余额为0元", send, "lblResult");
                // Paid sending shows the cost panel and the charge button.
                Assert.True(Ui.Run(() => Field<Panel>(send, "pnlSMSSendInfo").Visible && Field<Button>(send, "btnCharge").Visible));
                Click(send, "btnSend");
                // A local balance of 0 is below the cost of 10, so the form refuses before calling
                // the server.
                Assert.Equal(Unpaid, Ui.AnswerMessageBox());
                // A stale local balance passes the form's check; the server refuses and nothing is counted.
                Ui.Run(() => GlobalCache.CurrentUser.Charge = 10);
                Click(send, "btnSend");
                Assert.Equal("发送失败，请重试或联系技术支持", Ui.AnswerMessageBox());
                // The local balance stays at 10 after the server refuses, so nothing was deducted.
                Assert.Equal(10, Ui.Run(() => GlobalCache.CurrentUser.Charge));

                // Sets a server balance of exactly 10, which covers the cost of 10.
                Balance(email, 10);
                Click(send, "btnSend");
                // 10 − 10 leaves 0.
                AssertFinished(2, 10, 0);
                Assert.True(send.IsDisposed);
                // Asks the server for the code-sending price with an empty id list and expects a
                // charge of 0.
                Assert.Equal("0", Signed("/event/msg/GetSignCodeMessagePriceHandler.ashx", HttpMethod.POST, "eid", Eid, "ids", "", "type", "code")["Charge"].ToString());
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        /// <summary>
        /// Edits the code message in setup mode and checks it is saved both locally and on the
        /// server. Then it restores the default, previews it for the first attendee, and opens the
        /// charge form, where the online top-up is refused.
        /// </summary>
        [Fact]
        public void Content_SavedResetPreviewTopUp()
        {
            try
            {
                var users = OpenUsers();
                var setup = Open<FormSend>(users, "btnSendSetup");
                Shows("{name}您好，您参加“发送测试会”的签到码是{code}，请凭此码到会场签到。", setup, "lblSMSContent");
                // Opened for setup, the form hides the cost panel.
                Assert.False(Ui.Run(() => Field<Panel>(setup, "pnlSMSSendInfo").Visible));
                Call(setup, "linkLabelEdit_LinkClicked");
                var edit = Ui.WaitForm<FormSendEdit>();
                Assert.Contains("签到码是{code}", Text(edit, "txtSMSContent"));
                Ui.Run(() => Field<TextBox>(edit, "txtSMSContent").Text = "{name}，请凭{code}签到");
                Click(edit, "btnSave");
                Ui.WaitUntil(() => edit.IsDisposed && setup.Visible, what: "FormSend back");
                Assert.Equal("{name}，请凭{code}签到", Text(setup, "lblSMSContent"));
                // The edit is saved to the event's local message row and to the server.
                Assert.Equal("{name}，请凭{code}签到", CLMessage.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId).SMSContent);
                Assert.Equal("{name}，请凭{code}签到", (string)Signed("/event/msg/GetSignCodeMessageHandler.ashx", HttpMethod.GET, "eid", Eid)["SMSContent"]);

                Call(setup, "linkLabelRestore_LinkClicked");
                // Answering the confirmation restores the default text.
                Assert.Equal("要将发送内容还原为系统默认内容吗？", Ui.AnswerMessageBox());
                Shows("{name}您好，您参加“发送测试会”的签到码是{code}，请凭此码到会场签到。", setup, "lblSMSContent");
                // In setup mode, the send button only closes the form and returns to the attendee
                // list.
                Click(setup, "btnSend");
                Ui.WaitUntil(() => setup.IsDisposed && users.Visible, what: "FormUsers back");

                TickAll(users);
                var send = Open<FormSend>(users, "btnSendCode");
                var preview = Open<FormPreview>(send, "btnPreview");
                // Ordered by JoinId, the first is the first attendee added in OpenUsers.
                var first = CLImportUser.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId).OrderBy(u => u.JoinId).First();
                Assert.Equal("张三", first.RealName);
                // The preview fills {name} and {code} with that attendee's name and sign-in code.
                Shows("张三您好，您参加“发送测试会”的签到码是" + first.SignInCode + "，请凭此码到会场签到。", preview, "lblSMSContent");
                // The preview lists both ticked attendees.
                Assert.Equal(2, Ui.Run(() => Field<ListBox>(preview, "lstUsers").Items.Count));
                Call(preview, "linkLabelBack_LinkClicked");
                Ui.WaitUntil(() => preview.IsDisposed && send.Visible, what: "FormSend back");

                var charge = Open<FormCharge>(send, "btnCharge");
                // The charge form starts at an amount of 100.
                Assert.Equal(100, Ui.Run(() => Field<NumericUpDown>(charge, "numAmount").Value));
                Click(charge, "btnCharge");
                Assert.Equal("在线充值暂不可用", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                // The charge form stays open after the online top-up is refused.
                Assert.True(Ui.Run(() => charge.Visible));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        /// <summary>
        /// SMS sending is refused by the form at zero balance and by the server with a stale local
        /// present. After a top-up, the message is sent and appears in the send history.
        /// </summary>
        [Fact]
        public void Sms_RefusedUnpaidThenSent_HistoryListed()
        {
            try
            {
                var users = OpenUsers();
                Click(users, "btnSendMsg");
                Assert.Equal("请先选择要发送的用户", Ui.AnswerMessageBox());
                TickAll(users);
                var sms = Open<FormSendSMS>(users, "btnSendMsg");
                // A short message to two people costs 2.
                Shows("本次发送需要2元，您的账户余额为0元", sms, "lblResult");
                // At 71 characters the cost for the same two people rises from 2 to 4, and the
                // label updates when send is pressed.
                Ui.Run(() => Field<TextBox>(sms, "txtContent").Text = new string('会', 71));
                Click(sms, "btnSend");
                Assert.Equal(Unpaid, Ui.AnswerMessageBox());
                Shows("本次发送需要4元，您的账户余额为0元", sms, "lblResult");
                // A stale local present passes the form's check: the server's refusal is shown.
                Ui.Run(() => GlobalCache.CurrentUser.Present = 10);
                Click(sms, "btnSend");
                // This is the server's refusal, which differs from the form's Unpaid message.
                Assert.Equal("余额不足，请先充值", Ui.AnswerMessageBox());
                Ui.WaitIdle();
                // The present is reset so the next send rests on the server balance alone, and the
                // short text brings the cost back to 2.
                Ui.Run(() => { GlobalCache.CurrentUser.Present = 0; Field<TextBox>(sms, "txtContent").Text = "明天上午九点开会"; });

                Balance(email, 10);
                Click(sms, "btnSend");
                // Two people, cost 2, and 10 − 2 leaves 8.
                AssertFinished(2, 2, 8);
                Assert.True(sms.IsDisposed);

                var history = Open<FormSendHistory>(users, "btnSendReport");
                Ui.WaitUntil(() => Field<Table>(history, "tbl").TableModel.Rows.Count > 0, what: "history rows");
                // Skips column 0 of each row and joins the remaining cells with "|".
                var rows = Ui.Run(() => Field<Table>(history, "tbl").TableModel.Rows.Cast<Row>().Select(r => string.Join("|", r.Cells.Cast<Cell>().Skip(1).Select(c => c.Text))).ToList());
                Assert.Equal(new[] { "短信|2|2|明天上午九点开会" }, rows);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
