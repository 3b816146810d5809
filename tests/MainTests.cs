/*
 * Drives the app's startup and FormMain end to end, reaching private controls and methods by name
 * through Priv and marshalling UI work through Ui. Tests that need the server call
 * TestServer.EnsureStarted before Program's Start. Login fills the text boxes and presses the
 * button, and callers then answer the message box or wait for a panel. Signed makes OAuth-signed
 * calls straight to the server so a test can seed events, spots and attendees behind FormMain's
 * back. Every test ends with Ui.CloseAll in a finally block, so a failed assertion does not leave
 * forms open for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;
using Lephone.Data;
using Newtonsoft.Json.Linq;
using talvoZo;
using Xunit;

namespace Tests
{
    // The start and FormMain, as Program creates it, against the server stand-in.
    public class MainTests
    {
        /// <summary>
        /// Looked up by name because Program is not referenced directly; Start is invoked on this
        /// Type object with no instance, so it is reached as a static method.
        /// </summary>
        static readonly Type program = typeof(FormMain).Assembly.GetType("talvoZo.Program");

        static T Field<T>(object o, string name) => Priv.Field<T>(o, name);

        static object Call(object o, string method, params object[] args) => Priv.Call(o, method, args);

        // FormMain's NoFocusButtons are not selectable, so PerformClick does nothing: raise Click.
        static void Press(Control form, string button) => Call(Field<Control>(form, button), "OnClick", EventArgs.Empty);

        /// <summary>
        /// Raises the event for Links[0], so the label must have at least one link.
        /// </summary>
        static void Click(LinkLabel l) => Call(l, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(l.Links[0]));

        /// <summary>
        /// True only when both the form and the named panel are visible; a hidden form with a
        /// visible panel counts as not shown.
        /// </summary>
        static bool Shows(FormMain m, string panel) => Ui.Run(() => m.Visible && Field<Panel>(m, panel).Visible);

        // Program's start up to the message loop, then FormMain shown and the splash gone.
        static FormMain Start()
        {
            TestServer.EnsureStarted();
            // Start only builds the form, so it is shown here inside the same UI call before the
            // splash is awaited.
            var main = Ui.Run(() => { var m = (FormMain)Call(program, "Start"); m.Show(); return m; });
            Ui.WaitUntil(() => main.formAbout.IsDisposed, what: "splash to close");
            return main;
        }

        static void Login(FormMain m, string user, string pw) => Ui.Post(() =>
        {
            Field<TextBox>(m, "txtUserName").Text = user;
            Field<TextBox>(m, "txtPassword").Text = pw;
            Press(m, "btnLogin");
        });

        // A fresh account with its saved password, logged out: FormMain then logs in offline at once.
        static string OfflineAdmin(FormMain m)
        {
            // Logging out right after creating the account keeps the saved password locally, which
            // is what lets the following login succeed without the server.
            var email = Session.LoginNewAdmin("pw1");
            GlobalCache.Logout();
            Login(m, email, "pw1");
            Ui.WaitUntil(() => Field<Panel>(m, "panelEvents").Visible, what: "login");
            return email;
        }

        static JToken Signed(string path, HttpMethod method, params string[] kv)
        {
            // Pairs consecutive items: ("eid","0","Title","x") gives two pairs. An odd count drops
            // the last item, because 5 / 2 is 2.
            var p = Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToArray();
            // The same parameter array is used both to sign the URI and as the request content, so
            // signature and body cannot disagree.
            var jo = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path), method, p), method, p));
            // On failure the whole response is the assertion message; only the data member is
            // returned.
            Assert.True((bool)jo["success"], jo.ToString());
            return jo["data"];
        }

        /// <summary>
        /// eid 0 asks the server for a new event; callers read the new EventId from the returned
        /// data.
        /// </summary>
        static JToken NewEvent(string title) => Signed("/event/SaveEventHandler.ashx", HttpMethod.POST,
            "eid", "0", "Title", title, "StartTime", "2030-03-04 09:00", "EndTime", "2030-03-04 17:00", "Address", "");

        [Fact]
        public void Start_AppliesUpdateShowsSplashThenLoginPanel()
        {
            // The probe lands in the base directory only if Start unpacks update_file.zip there,
            // so its content shows that the update was applied.
            string dir = AppDomain.CurrentDomain.BaseDirectory, probe = Path.Combine(dir, "update-probe", "probe.txt");
            string src = Path.Combine(Session.NewLocalStore(), "update");
            Directory.CreateDirectory(Path.Combine(src, "update-probe"));
            File.WriteAllText(Path.Combine(src, "update-probe", "probe.txt"), "new version");
            // CreateFromDirectory without a base-directory flag stores entries relative to src, so
            // the archive holds update-probe/probe.txt at its root.
            Type.GetType("System.IO.Compression.ZipFile, System.IO.Compression.FileSystem, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                .GetMethod("CreateFromDirectory", new[] { typeof(string), typeof(string) }).Invoke(null, new object[] { src, Path.Combine(dir, "update_file.zip") });
            try
            {
                TestServer.EnsureStarted();
                var main = Ui.Run(() => { var m = (FormMain)Call(program, "Start"); m.Show(); return m; });
                Assert.Equal("new version", File.ReadAllText(probe));
                // Start must also remove the archive after applying it.
                Assert.False(File.Exists(Path.Combine(dir, "update_file.zip")));
                // Checked before waiting, so the splash has to be up as soon as Start returns.
                Assert.True(Ui.Run(() => main.formAbout.Visible));
                Ui.WaitUntil(() => main.formAbout.IsDisposed, what: "splash to close");
                Assert.True(Shows(main, "panelLogin"));
                Assert.False(Shows(main, "panelEvents"));
            }
            finally
            {
                // Removes the unpacked folder so a later run starts without the probe file.
                Directory.Delete(Path.Combine(dir, "update-probe"), true);
                Ui.CloseAll();
            }
        }

        [Fact]
        public void RegisterRefusesEmptyOrMismatchedThenLogsIn()
        {
            try
            {
                var main = Start();
                Session.NewLocalStore();
                Ui.Post(() => Press(main, "btnRegister"));
                var reg = Ui.WaitForm<FormRegister>();
                var email = "reg" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@test.example";
                // Both fields are still empty here, so the first refusal is for missing input.
                Ui.Post(() => Field<Button>(reg, "btnRegister").PerformClick());
                Assert.Equal("请输入邮箱和密码", Ui.AnswerMessageBox());
                Ui.Post(() =>
                {
                    reg.txtEmail.Text = email;
                    reg.txtPassword1.Text = "pw2";
                    Field<TextBox>(reg, "txtPassword2").Text = "pw3";
                    Field<Button>(reg, "btnRegister").PerformClick();
                });
                Assert.Equal("两次输入的密码不一致，请重新输入", Ui.AnswerMessageBox());
                Ui.Post(() =>
                {
                    Field<TextBox>(reg, "txtPassword2").Text = "pw2";
                    Field<Button>(reg, "btnRegister").PerformClick();
                });
                // a fresh local store: only the server can know the new account
                Ui.WaitUntil(() => Field<Panel>(main, "panelEvents").Visible, what: "login after registering");
                Ui.WaitUntil(() => reg.IsDisposed, what: "register dialog to go");
                Assert.Equal(email, GlobalCache.CurrentUser.Email);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void AdminLogin_EmptyWrongRemoteAndOffline()
        {
            try
            {
                var main = Start();
                var email = Session.LoginNewAdmin("pw4");
                NewEvent("Remote event");
                Session.NewLocalStore();
                // An empty password is refused before any server check; the wrong one is refused
                // by the server's answer.
                Login(main, email, "");
                Assert.Equal("请输入用户名和密码", Ui.AnswerMessageBox());
                Login(main, email, "wrong");
                Assert.Equal("用户名或密码错误", Ui.AnswerMessageBox());
                // Waits for the failed login to finish before checking that the events panel
                // stayed hidden.
                Ui.WaitIdle();
                Assert.False(Shows(main, "panelEvents"));

                Login(main, email, "pw4");
                Ui.WaitUntil(() => Field<Panel>(main, "panelEvents").Visible, what: "remote login");
                Ui.WaitIdle();
                // The event was created on the server before the local store was replaced, so
                // finding it locally shows that the remote login pulled the user's events down.
                Assert.Contains(CLEvent.Find(CK.K["UserId"] == GlobalCache.CurrentUser.UserId), e => e.Title == "Remote event");

                // offline: the saved hashed password answers within the click, no worker, no server
                Ui.Run(() => { GlobalCache.Logout(); main.SetLogout(); });
                // Filling, pressing and checking happen in one UI call, so the assertion holds
                // only if the login finishes inside the click.
                Assert.True(Ui.Run(() =>
                {
                    Field<TextBox>(main, "txtUserName").Text = email;
                    Field<TextBox>(main, "txtPassword").Text = "pw4";
                    Press(main, "btnLogin");
                    return Field<Panel>(main, "panelEvents").Visible && GlobalCache.CurrentUser.Email == email;
                }));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void StationLogin_BadPasswordThenSpotAndEvent()
        {
            try
            {
                var main = Start();
                Session.LoginNewAdmin();
                var ev = NewEvent("Station event");
                // The response's LoginId, not the spot title, is the user name for a station
                // login, with the spot's Password.
                var spot = Signed("/event/signIn/SaveScanSpotHandler.ashx", HttpMethod.POST, "eid", (string)ev["EventId"], "sid", "0",
                    "Password", "spw", "Title", "Gate A", "Names", "Li", "SpotType", "1", "MaxScanCount", "0", "UsersType", "0", "UsersList", "", "Files", "");
                // A fresh local store forces both station logins to go to the server.
                Session.NewLocalStore();
                Login(main, (string)spot["LoginId"], "bad");
                Assert.Equal("签到点编号或密码错误", Ui.AnswerMessageBox());
                Ui.WaitIdle();

                Login(main, (string)spot["LoginId"], "spw");
                Ui.WaitUntil(() => Field<Panel>(main, "panelEvents").Visible, what: "station login");
                Ui.WaitIdle();
                Assert.Equal((long)spot["SpotId"], GlobalCache.CurrentSpot.SpotId);
                Assert.Equal("Gate A", GlobalCache.CurrentSpot.Title);
                Assert.Equal((long)ev["EventId"], GlobalCache.CurrentEvent.EventId);
                // Id is checked apart from EventId, so the event must also have been stored
                // locally with a nonzero Id.
                Assert.True(GlobalCache.CurrentEvent.Id > 0);
                Assert.Equal("Station event", Ui.Run(() => Field<Label>(main, "lblSelEventTitle").Text));
                // Station logins hide the create-event button.
                Assert.False(Ui.Run(() => Field<Button>(main, "btnCreateEvent").Visible));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void RefreshThenPickEvent_SyncsAttendees()
        {
            try
            {
                var main = Start();
                OfflineAdmin(main);
                var ev = NewEvent("Pick me");
                // JoinUser is one attendee as a JSON string; the test later expects that attendee
                // in the local import table.
                Signed("/event/AddEventUserJoinsHandler.ashx", HttpMethod.POST, "eid", (string)ev["EventId"], "JoinUser", "{\"RealName\":\"张三\",\"Mobile\":\"13800000001\"}");
                var list = Ui.Run(() => Field<ListBox>(main, "listBoxEvents"));

                Ui.Run(() => Press(main, "btnSelectEvent"));
                // Before any refresh the list holds only the refresh entry.
                Assert.Equal(new object[] { "刷新会议列表" }, Ui.Run(() => list.Items.Cast<object>().ToArray()));
                // Selecting index 0 here picks the refresh entry, which loads the events; WaitIdle
                // lets that finish.
                Ui.Post(() => list.SelectedIndex = 0);
                Ui.WaitIdle();
                Ui.Run(() => Press(main, "btnSelectEvent"));
                // After the refresh the fresh admin's single event comes first, so index 0 now
                // picks it.
                Assert.True(Ui.Run(() => list.Visible && list.Items.Count == 2 && list.Items[0].ToString() == "Pick me"));

                // Picking the event sets CurrentEvent and the title label, hides the list and
                // brings the added attendee into CLImportUser.
                Ui.Post(() => list.SelectedIndex = 0);
                Ui.WaitIdle();
                Assert.Equal((long)ev["EventId"], GlobalCache.CurrentEvent.EventId);
                Assert.Equal("Pick me", Ui.Run(() => Field<Label>(main, "lblSelEventTitle").Text));
                Assert.False(Ui.Run(() => list.Visible));
                Assert.Contains(CLImportUser.Find(CK.K["EventId"] == (long)ev["EventId"]), u => u.RealName == "张三");
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void CreateEvent_OnServerLocalAndSelectable()
        {
            try
            {
                var main = Start();
                OfflineAdmin(main);
                Ui.Run(() => Press(main, "btnCreateEvent"));
                var edit = Ui.WaitForm<FormEventEdit>();
                // FormMain hides while the edit form is open and must show again once it closes.
                Assert.False(Ui.Run(() => main.Visible));
                var start = new DateTime(2031, 5, 6, 9, 30, 0);
                Ui.Post(() =>
                {
                    Field<TextBox>(edit, "txtTitle").Text = "New launch";
                    Field<TextBox>(edit, "txtAddress").Text = "Hall 1";
                    Field<DateTimePicker>(edit, "dtStart").Value = start;
                    Field<DateTimePicker>(edit, "dtEnd").Value = start.AddHours(8);
                    Field<Button>(edit, "btnSave").PerformClick();
                });
                // Waits for both, because the edit form closes before FormMain reappears.
                Ui.WaitUntil(() => edit.IsDisposed && main.Visible, what: "event saved");

                var ev = GlobalCache.CurrentEvent;
                Assert.True(ev.Id > 0 && ev.EventId > 0);
                Assert.Equal("New launch", CLEvent.FindOne(CK.K["EventId"] == ev.EventId).Title);
                // Single fails unless exactly one server event has the new EventId.
                var remote = ((JArray)Signed("/event/GetEventListHandler.ashx", HttpMethod.GET)).Single(e => (long)e["EventId"] == ev.EventId);
                Assert.Equal("Hall 1", (string)remote["Address"]);
                // The start time must come back unchanged from the server, down to the minute.
                Assert.Equal(start, (DateTime)remote["StartTime"]);
                Assert.Equal("New launch", Ui.Run(() => Field<Label>(main, "lblSelEventTitle").Text));
                // OfType skips entries in the list that are not events.
                Assert.Contains(Ui.Run(() => Field<ListBox>(main, "listBoxEvents").Items.OfType<CLEvent>().ToList()), e => e.EventId == ev.EventId);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void HelpManualAndLogout()
        {
            try
            {
                var main = Start();
                OfflineAdmin(main);
                // Clicking the video panel opens the manual in its simple mode; FormMain is shown
                // again before the manual closes.
                Ui.Run(() => Call(Field<Panel>(main, "panelVideoPic"), "OnClick", EventArgs.Empty));
                var manual = Ui.WaitForm<FormManual>();
                Assert.True(manual.IsSimple);
                Ui.Run(() => { main.Show(); manual.Close(); });

                Ui.Run(() => Click(Field<LinkLabel>(main, "llScannerHelp")));
                var help = Ui.WaitForm<FormHelpPage>();
                // Opening a help page hides FormMain; its back link disposes the page and shows
                // FormMain again.
                Assert.False(Ui.Run(() => main.Visible));
                Assert.Contains("扫描枪是必须的吗", Ui.Run(() => Field<TextBox>(help, "txtContent").Text));
                Ui.Run(() => Click(Field<LinkLabel>(help, "linkLabelBack")));
                Assert.True(Ui.Run(() => main.Visible && help.IsDisposed));

                // logout from a job window's top bar returns to FormMain's login panel
                Ui.Run(() => Click(Field<LinkLabel>(main, "llChargeHelp")));
                help = Ui.WaitForm<FormHelpPage>();
                Assert.Contains("收费吗", Ui.Run(() => Field<TextBox>(help, "txtContent").Text));
                // Logging out from the help page must dispose it, show FormMain's login panel and
                // leave CurrentUser with Id 0.
                Ui.Run(() => Click(Field<LinkLabel>(help, "linkLabelLogout")));
                Assert.True(Shows(main, "panelLogin"));
                Assert.True(help.IsDisposed);
                Assert.Equal(0, GlobalCache.CurrentUser.Id);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
