/*
 * Runs the home window of the check-in client: it logs a user in, tracks the chosen event and
 * sends each action button to its own child form. A login takes one of three routes. A name of the
 * form digits-dash-digits uses the spot login over HTTP, a name that matches a locally stored user
 * with the same password hash logs in at once, and any other name uses the remote admin login.
 * Background workers make the network calls and pass LoginSuccess back to the UI thread with
 * Invoke. The shared state is GlobalCache's CurrentUser, CurrentSpot and CurrentEvent, whose Id
 * values decide which buttons work. Each action opens its form with this window as owner and then
 * hides this window, and VisibleChanged refreshes the labels whenever visibility changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Common;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;
using _31AppsLib.Classes._OAuth;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using talvoZo.Properties;
using System.IO;
using System.Net;
using Lephone.Data;

namespace talvoZo
{
    public partial class FormMain : FormBase
    {
        /// <summary>
        /// Set from outside this class; the first Shown event closes it through StartClose.
        /// </summary>
        public FormAbout formAbout;
        /// <summary>
        /// Created on the first lottery click, so the mouse enter and leave handlers below do
        /// nothing until then.
        /// </summary>
        private System.Windows.Forms.Timer hideLotteryTimer;

        public FormMain()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // The events panel stays hidden until a login succeeds; LoginSuccess shows it and
            // SetLogout hides it again.
            this.panelEvents.Visible = false;

            // A plain worker with no ShowLoading, so the window stays usable while the update
            // check runs.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += worker_DoWorkCheckUpdate;
            worker.RunWorkerAsync();
        }

        private void worker_DoWorkCheckUpdate(object sender, DoWorkEventArgs e)
        {
            //如果有新版本，将自动下载到update_file.zip，下次启动的时候自动更新
            try
            {
                // The reply is read as JSON with "version" and "url" fields; any network, parse or
                // file error lands in the empty catch below, so a failed check shows nothing.
                string result = HttpHelper.GetUrlContent(new Uri("https://www.update-vendor.example/Json/GetClientLastVersionHandler.ashx"), HttpMethod.GET);
                JObject joRet = JObject.Parse(result);

                string curVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (new Version(curVersion) < new Version((string)joRet["version"]))//新版本大于本版本
                {
                    string url = (string)joRet["url"];
                    // Over HTTPS only: the new files are installed at the next start.
                    if (new Uri(url).Scheme != Uri.UriSchemeHttps)
                    {
                        return;
                    }
                    string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update_file.zip");
                    // A zip left from an earlier run is removed first, so the download writes a
                    // new file.
                    if (File.Exists(target))
                    {
                        File.Delete(target);
                    }

                    WebClient wc = new WebClient();
                    wc.DownloadFile(url, target);

                    // This runs on the worker thread, so the message goes through
                    // ShowMessageBoxInThread rather than MessageBox.Show.
                    ShowMessageBoxInThread("发现本程序的最新版本，程序将在下次启动时自动更新");
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared by Shown, which passes true, and VisibleChanged, which passes false; the
        /// start-only block therefore runs once, at first display.
        /// </summary>
        private void RefreshShowLabels(bool isStart)
        {
            RefreshTopInfo();

            // An Id of 0 or less means no event is chosen; a prompt replaces the title and the
            // date is blanked.
            if (GlobalCache.CurrentEvent.Id > 0)
            {
                this.lblSelEventTitle.Text = GlobalCache.CurrentEvent.Title;
                this.lblSelEventDate.Text = GlobalCache.CurrentEvent.DateString();
            }
            else
            {
                this.lblSelEventTitle.Text = "请选择一场会议以进行管理";
                this.lblSelEventDate.Text = "";
            }

            if (isStart)
            {
                int Desc = 0;
                // InternetGetConnectedState from wininet reports whether any connection exists;
                // Desc receives flags that are not used further, and the second argument is
                // reserved and must be 0.
                if (!InternetGetConnectedState(out Desc, 0))
                {
                    MessageBox.Show("当前机器没有可用的网络连接，程序功能将不可用");
                }

                // The about form may still be open at first display; StartClose is asked to close
                // it here.
                if (this.formAbout != null)
                {
                    this.formAbout.StartClose();
                }
            }

            // Focus goes to the user name only while the login box is shown, so the user can type
            // at once.
            if (panelLogin.Visible)
            {
                this.txtUserName.Focus();
            }
        }

        /// <summary>
        /// Win32 import used only by the start-up network check above.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// Runs once, when the window is first displayed, which is why RefreshShowLabels gets true
        /// only here.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            AgentControl.ChangeControl(this.llHelp, this.llChargeHelp, this.llCheckpointHelp, this.llScannerHelp, this.panelVideoPic);
            RefreshShowLabels(true);
        }

        #region 登陆相关

        /// <summary>
        /// The dialog is modal; on OK, its e-mail field and first password field go straight to
        /// DoLogin, so a new account ends up logged in. The form is disposed by hand because a form
        /// shown with ShowDialog is not disposed when it closes.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            FormRegister register = new FormRegister();
            DialogResult ret = register.ShowDialog(this);

            if (ret == DialogResult.OK)
            {
                DoLogin(register.txtEmail.Text, register.txtPassword1.Text);
            }

            register.Dispose();
        }

        /// <summary>
        /// Check for admin-only actions. CurrentUser.Id must be non-zero, so a spot login alone
        /// fails here with a message saying an administrator is needed. An event with a non-zero Id
        /// must also be chosen.
        /// </summary>
        private bool CanPerformEventAction()
        {
            if (GlobalCache.CurrentUser.Id == 0)
            {
                if (GlobalCache.CurrentSpot.Id > 0)
                {
                    MessageBox.Show(this, "您需要用管理员用户登录才能使用会议管理功能", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(this, "您需要先登录才能使用会议管理功能", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            if (GlobalCache.CurrentEvent.Id == 0)
            {
                MessageBox.Show(this, "您需要先选择或者创建一场会议信息才能使用会议管理功能", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looser check for the signing screen: a logged-in admin user or a logged-in spot passes,
        /// but a chosen event is still required.
        /// </summary>
        private bool CanPerformSignInAction()
        {
            if (GlobalCache.CurrentUser.Id == 0 && GlobalCache.CurrentSpot.Id == 0)
            {
                MessageBox.Show(this, "您需要先登录才能使用会议管理功能", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (GlobalCache.CurrentEvent.Id == 0)
            {
                MessageBox.Show(this, "您需要先选择或者创建一场会议信息才能使用会议管理功能", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every action button follows this pattern: run the check, open the child form owned by
        /// this window, then hide this window.
        /// </summary>
        private void btnUsers_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormUsers formUser = new FormUsers();
            formUser.Show(this);
            this.Hide();
        }

        /// <summary>
        /// Opens the same user form as btnUsers.
        /// </summary>
        private void btnSendCode_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormUsers formUser = new FormUsers();
            formUser.Show(this);
            this.Hide();
        }

        private void btnSetupSignSpot_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormScanSpot formSpot = new FormScanSpot();
            formSpot.Show(this);
            this.Hide();
        }

        /// <summary>
        /// Uses the sign-in check, so a spot login can reach the signing screen.
        /// </summary>
        private void btnSigning_Click(object sender, EventArgs e)
        {
            if (!CanPerformSignInAction())
            {
                return;
            }

            FormSigning formSigning = new FormSigning();
            formSigning.Show(this);
            this.Hide();
        }

        /// <summary>
        /// No check here: the editor opens for a new event whether or not anyone is logged in.
        /// </summary>
        private void btnCreateEvent_Click(object sender, EventArgs e)
        {
            FormEventEdit edit = new FormEventEdit
            {
                ClEvent = CLEvent.New
            };
            edit.Show(this);
            this.Hide();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            DoLogin(txtUserName.Text, txtPassword.Text);
        }

        /// <summary>
        /// Runs on the UI thread, called directly from DoLogin or through Invoke from the login
        /// workers. CurrentEvent is checked for null because the spot login can store null when the
        /// event lookup fails.
        /// </summary>
        private void LoginSuccess()
        {
            RefreshTopInfo();
            if (GlobalCache.CurrentEvent != null && GlobalCache.CurrentEvent.Id > 0)
            {
                this.lblSelEventTitle.Text = GlobalCache.CurrentEvent.Title;
                this.lblSelEventDate.Text = GlobalCache.CurrentEvent.DateString();
            }
            else
            {
                this.lblSelEventTitle.Text = "请选择一场会议以进行管理";
                this.lblSelEventDate.Text = "";
            }

            // Creating an event is offered only to admin users; a spot login hides the button, and
            // SetLogout shows it again.
            this.btnCreateEvent.Visible = (GlobalCache.CurrentUser.Id > 0);

            // The text boxes are cleared when the login panel is swapped for the events panel.
            this.panelLogin.Visible = false;
            this.txtUserName.Text = "";
            this.txtPassword.Text = "";
            this.panelEvents.Visible = true;
        }

        private void DoLogin(string username, string password)
        {
            // A null or empty name or password stops here, before any network call.
            if (String.IsNullOrEmpty(username) || String.IsNullOrEmpty(password))
            {
                MessageBox.Show(this, "请输入用户名和密码");
                return;
            }

            // A name of digits, a dash and digits, such as "1024-3", is treated as a scan-spot
            // login id; "admin" or "1024" does not match and falls through.
            Regex regSpot = new Regex(@"^\d+-\d+$");
            if (regSpot.IsMatch(username))
            {
                BackgroundWorker worker = CreateBackgroundWorker();
                worker.DoWork += worker_DoSpotLoginWork;
                worker.RunWorkerAsync(new string[] { username, password });
                this.ShowLoading();
                return;
            }

            // Local shortcut: a stored user whose NickName equals the input, and whose stored hash
            // equals the hash of the typed password, logs in without the network. In every other
            // case, including a wrong local password, the remote login is tried.
            CLUser user = CLUser.FindOne(CK.K["NickName"] == username);
            if (user != null && user.Password == OAuthBase.HashPassword(password))
            {
                GlobalCache.CurrentUser = user;
                RefreshTopInfo();
                LoginSuccess();
                return;
            }

            BackgroundWorker adminLoginWorker = CreateBackgroundWorker();
            adminLoginWorker.DoWork += worker_DoLoginWork;
            adminLoginWorker.RunWorkerAsync(new string[] { username, password });

            this.ShowLoading();
        }

        /// <summary>
        /// Runs the remote admin login in the background; UI changes go through Invoke or
        /// ShowMessageBoxInThread because this code is off the UI thread.
        /// </summary>
        private void worker_DoLoginWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bwLogin = sender as BackgroundWorker;
            bwLogin.ReportProgress(0, "验证用户信息...");

            string[] args = (string[])e.Argument;
            string username = args[0];
            string password = args[1];

            try
            {
                string reason;
                // The login call fills reason, and it is shown unchanged on failure.
                bool ret = LoginLogic.Instance.login(username, password, out reason);
                if (ret)
                {
                    bwLogin.ReportProgress(0, "获取用户会议...");
                    // The event list is fetched before the UI switches to the events panel.
                    CLEvent.GetRemoteEventList();

                    this.Invoke((MethodInvoker)LoginSuccess);
                }
                else
                {
                    ShowMessageBoxInThread(reason);
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);

                // A clock error is told apart from other failures by scanning every response
                // header value for "timestamp_refused"; only a WebException that carries a
                // response can set the flag.
                bool bad_timestamp = false;
                if (ex is WebException)
                {
                    WebException wex = (WebException)ex;
                    if (wex.Response != null)
                    {
                        foreach (string key in wex.Response.Headers.AllKeys)
                        {
                            if (wex.Response.Headers[key].IndexOf("timestamp_refused") >= 0)
                            {
                                bad_timestamp = true;
                                break;
                            }
                        }
                    }
                }
                if (bad_timestamp)
                {
                    ShowMessageBoxInThread("您的电脑时间错误，请先进行校对，再使用本软件");
                }
                else
                {
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            }

            // Checked after both the success and the failure path; when the flag is set, the
            // application restarts.
            if (ConfigurationManager.keySettingChanged)
            {
                this.RestartApplication();
            }
        }

        /// <summary>
        /// Fetches one event by the spot's EventId and returns null when the reply has success
        /// false; a network or parse error throws to the caller, whose catch handles it.
        /// </summary>
        private CLEvent GetSignInEvent(CLSpot spot)
        {
            string json = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/public/GetSingleEventHandler.ashx?source=10002&eid=" + spot.EventId), HttpMethod.GET);
            JObject jo = JObject.Parse(json);
            if ((bool)jo["success"])
            {
                JToken jt = jo["data"];
                return CLEvent.GetCLEventFromToken(jt);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the spot login in the background and posts the id and password as form fields.
        /// </summary>
        private void worker_DoSpotLoginWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bwLogin = sender as BackgroundWorker;
            bwLogin.ReportProgress(0, "验证用户信息...");

            string[] args = (string[])e.Argument;
            string username = args[0];
            string password = args[1];

            try
            {
                var pars = new[] { 
                    new KeyValuePair<string,string>("username",username),
                    new KeyValuePair<string,string>("password",password)
                    };

                string json = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/user/spot/ScanSpotIdLoginHandler.ashx?source=10002"), HttpMethod.POST, pars);
                JObject jo = JObject.Parse(json);
                if ((bool)jo["success"])//Success
                {
                    // Reuses the local row with the same SpotId when one exists, so repeated
                    // logins update it instead of adding a duplicate; every field is then
                    // overwritten from the reply and saved.
                    var sp = CLSpot.FindOne(CK.K["SpotId"] == (long)jo["data"]["SpotId"]) ?? CLSpot.New;
                    sp.SpotId = (long)jo["data"]["SpotId"];
                    sp.EventId = (long)jo["data"]["EventId"];
                    sp.HasFiles = (bool)jo["data"]["HasFiles"];
                    sp.LoginId = (string)jo["data"]["LoginId"];
                    sp.MaxScanCount = (int)jo["data"]["MaxScanCount"];
                    sp.Names = (string)jo["data"]["Names"];
                    sp.Password = (string)jo["data"]["Password"];
                    sp.Position = (int)jo["data"]["Position"];
                    sp.ScanCount = (int)jo["data"]["ScanCount"];
                    // SpotType arrives as an integer and is cast to ScanSpotType.
                    sp.SpotType = (HYEnum.ScanSpotType)(int)jo["data"]["SpotType"];
                    sp.Title = (string)jo["data"]["Title"];
                    sp.Save();
                    GlobalCache.CurrentSpot = sp;

                    bwLogin.ReportProgress(0, "获取用户会议...");
                    // This can set CurrentEvent to null when the server refuses the event;
                    // LoginSuccess then shows the prompt title.
                    var ev = GetSignInEvent(sp);
                    GlobalCache.CurrentEvent = ev;

                    this.Invoke((MethodInvoker)LoginSuccess);
                }
                else
                {
                    // On failure, the server's message is read from data.error.
                    ShowMessageBoxInThread((string)jo["data"]["error"]);
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);

                bool bad_timestamp = false;
                if (ex is WebException)
                {
                    WebException wex = (WebException)ex;
                    if (wex.Response != null)
                    {
                        foreach (string key in wex.Response.Headers.AllKeys)
                        {
                            if (wex.Response.Headers[key].IndexOf("timestamp_refused") >= 0)
                            {
                                bad_timestamp = true;
                                break;
                            }
                        }
                    }
                }
                if (bad_timestamp)
                {
                    ShowMessageBoxInThread("您的电脑时间错误，请先进行校对，再使用本软件");
                }
                else
                {
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            }
        }
        #endregion

        private void btnStatSign_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormSignChart formChart = new FormSignChart();
            formChart.Show(this);
            this.Hide();
        }
        
        /// <summary>
        /// Lists the current user's local events, newest EventId first, then adds a string refresh
        /// entry as the last item; the selection handler tells the two apart by type.
        /// </summary>
        public void ReloadEventsSelect()
        {
            var events = CLEvent.Find(CK.K["UserId"] == GlobalCache.CurrentUser.UserId, OrderBy.Parse("EventId desc"));
            this.listBoxEvents.Items.Clear();
            foreach (var ev in events)
            {
                this.listBoxEvents.Items.Add(ev);
            }
            this.listBoxEvents.Items.Add("刷新会议列表");

            // Each row is 52 pixels plus 4 of padding, capped at 420. Three events plus the
            // refresh entry give 4*52+4 = 212, while 9 items would give 472 and are cut to 420;
            // with only the refresh entry the height is 56.
            if (this.listBoxEvents.Items.Count > 1)
            {
                this.listBoxEvents.Height = Math.Min(this.listBoxEvents.Items.Count * 52 + 4, 420);
            }
            else
            {
                this.listBoxEvents.Height = 56;
            }
        }

        private void btnSelectEvent_Click(object sender, EventArgs e)
        {
            // Only admin users can open the list, and a second click closes it; for a spot login
            // the click does nothing.
            if (GlobalCache.CurrentUser.Id > 0)
            {
                ReloadEventsSelect();
                if (this.listBoxEvents.Items.Count == 0)
                {
                    MessageBox.Show("您还没有创建过会议，请先创建一场会议");
                    return;
                }
                this.listBoxEvents.Visible = !this.listBoxEvents.Visible;
            }
        }

        /// <summary>
        /// A CLEvent item becomes the current event and its users are synced. The trailing string
        /// item instead hides the list and fetches the event list from the server in the
        /// background.
        /// </summary>
        private void listBoxEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBoxEvents.SelectedIndex >= 0)
            {
                if (this.listBoxEvents.SelectedItem is CLEvent)
                {
                    CLEvent ev = (CLEvent)this.listBoxEvents.SelectedItem;
                    SelectedEvent(ev);
                    SyncRemoteUsers();
                }
                else
                {
                    this.listBoxEvents.Visible = false;
                    BackgroundWorker bw = CreateBackgroundWorker();
                    bw.DoWork += worker_DoWorkRefreshEvents;
                    bw.RunWorkerAsync();

                    this.ShowLoading();
                }
            }
        }

        /// <summary>
        /// A network failure is reported; nothing here rebuilds the list box, which changes only
        /// the next time ReloadEventsSelect runs.
        /// </summary>
        private void worker_DoWorkRefreshEvents(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取会议列表...");
            try
            {
                CLEvent.GetRemoteEventList();
            }
            catch
            {
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        //选择会议成功之后
        private void SelectedEvent(CLEvent ev)
        {
            // Stored globally so the action forms opened later work on this event.
            GlobalCache.CurrentEvent = ev;
            RefreshTopInfo();
            this.listBoxEvents.Visible = false;

            this.lblSelEventTitle.Text = ev.Title;
            this.lblSelEventDate.Text = ev.DateString();
        }

        private void FormMain_VisibleChanged(object sender, EventArgs e)
        {
            // Fires on both hide and show, so returning from a child form refreshes the top info
            // and the event labels.
            this.RefreshTopInfo();
            RefreshShowLabels(false);
        }

        private void General_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter in the user name box is swallowed and turned into a Tab, which moves focus to
            // the next control in tab order, the password box.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the password box logs in directly, the same as the login button.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                DoLogin(txtUserName.Text, txtPassword.Text);
            }
        }

        private void btnLottery_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            // Shows the test and normal popup. The timer that hides it is created here once, and
            // it starts only when the mouse leaves the button or the popup.
            this.panelLottery.Visible = true;
            if (this.hideLotteryTimer == null)
            {
                this.hideLotteryTimer = new System.Windows.Forms.Timer();
                // The popup hides 2000 ms, or 2 seconds, after the pointer leaves, unless an enter
                // handler stops the timer first.
                this.hideLotteryTimer.Interval = 2000;
                this.hideLotteryTimer.Tick += hideLotteryTimer_Tick;
            }
        }

        private void hideLotteryTimer_Tick(object sender, EventArgs e)
        {
            // Fires once: it hides the popup and stops itself, so it fires again only after the
            // next MouseLeave restarts it.
            this.panelLottery.Visible = false;
            this.hideLotteryTimer.Stop();
        }

        private void helpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // All four help links share this handler and open the help page at the same anchor.
            FormHelpPage formHelp = new FormHelpPage();
            formHelp.UrlPosition = "#anchor4";
            formHelp.Show(this);
            this.Hide();
        }

        //注销之后调用
        public void SetLogout()
        {
            // Called from outside after logout; restores the pre-login layout, the reverse of
            // LoginSuccess. GlobalCache is not changed here.
            this.panelEvents.Visible = false;
            this.btnCreateEvent.Visible = true;
            this.listBoxEvents.Visible = false;
            this.panelLogin.Visible = true;
            RefreshTopInfo();
            this.txtUserName.Focus();
        }

        private void panelVideoPic_Click(object sender, EventArgs e)
        {
            FormManual formManual = new FormManual();
            // Opens the manual in its simple mode and hides this window, like the other actions.
            formManual.IsSimple = true;
            formManual.Show(this);
            this.Hide();
        }

        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            // Opens the same user form as the users and code buttons.
            FormUsers formUser = new FormUsers();
            formUser.Show(this);
            this.Hide();
        }

        private void btnLotterySetup_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormLotterySetup formSetup = new FormLotterySetup();
            formSetup.Show(this);
            this.Hide();
        }

        private void btnSMSQA_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            // The same setup form serves both Q&A and voting; IsVote chooses the mode, false here.
            FormReplySMSWallSetup formWallSetup = new FormReplySMSWallSetup();
            formWallSetup.IsVote = false;
            formWallSetup.Show(this);
            this.Hide();
        }

        private void btnSMSVote_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormReplySMSWallSetup formWallSetup = new FormReplySMSWallSetup();
            // Voting mode of the same setup form.
            formWallSetup.IsVote = true;
            formWallSetup.Show(this);
            this.Hide();
        }

        private void btnSMSReply_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }
                        
            FormReplySMS formReply = new FormReplySMS();
            formReply.Show(this);
            this.Hide();
        }

        private void btnLotteryTest_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormLotteryMain formLottery = new FormLotteryMain();
            // The test and normal lottery runs differ only in IsTest.
            formLottery.IsTest = true;
            formLottery.Show(this);
            this.Hide();
        }

        private void btnLotteryNormal_Click(object sender, EventArgs e)
        {
            if (!CanPerformEventAction())
            {
                return;
            }

            FormLotteryMain formLottery = new FormLotteryMain();
            formLottery.IsTest = false;
            formLottery.Show(this);
            this.Hide();
        }

        private void btnLottery_MouseEnter(object sender, EventArgs e)
        {
            // Moving back onto the button cancels a pending hide.
            if (this.hideLotteryTimer != null)
            {
                this.hideLotteryTimer.Stop();
            }
        }

        private void btnLottery_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button starts the countdown; moving onto the popup stops it again.
            if (this.hideLotteryTimer != null)
            {
                this.hideLotteryTimer.Start();
            }
        }

        private void panelLottery_MouseEnter(object sender, EventArgs e)
        {
            // Keeps the popup open while the pointer is over it.
            if (this.hideLotteryTimer != null)
            {
                this.hideLotteryTimer.Stop();
            }
        }

        private void panelLottery_MouseLeave(object sender, EventArgs e)
        {
            // Moving onto one of the popup's buttons also raises this event and starts the timer,
            // which is why the two button MouseEnter handlers below stop it again.
            if (this.hideLotteryTimer != null)
            {
                this.hideLotteryTimer.Start();
            }
        }

        private void btnLotteryTest_MouseEnter(object sender, EventArgs e)
        {
            // Stops the timer that the panel's MouseLeave started when the pointer moved onto this
            // button.
            if (this.hideLotteryTimer != null)
            {
                this.hideLotteryTimer.Stop();
            }
        }

        private void btnLotteryNormal_MouseEnter(object sender, EventArgs e)
        {
            // Same as the test button: cancels the countdown started when the pointer left the
            // panel for this button.
            if (this.hideLotteryTimer != null)
            {
                this.hideLotteryTimer.Stop();
            }
        }
    }
}
