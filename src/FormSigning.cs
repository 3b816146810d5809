/*
 * Reads user sign-in codes, typed into a text box or received from a local named pipe, posts each
 * one to the server's sign-in handler, and shows the returned user or error before resetting for
 * the next code. When the form is shown it polls sign-in totals every 10 seconds and starts a
 * background pipe reader whose digit codes are handed to the UI thread; whichever text box has
 * focus decides whether a code is a sign-in code or a tracking code for the user just signed in.
 * Every server call runs in its own BackgroundWorker and returns to the UI thread through Invoke.
 * A request is a signed POST built by OAuthBase.BuildServiceCallUri when
 * GlobalCache.CurrentUser.UserId is above zero, and otherwise a GET carrying source and spot in
 * the query. Closing the form sets stopScan and disposes the pipe, which ends the reader.
 */
using System;
using System.IO.Pipes;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using System.ComponentModel;
using _31AppsLib.Classes._OAuth;
using System.IO;
using System.Threading;
using XPTable.Models;
using System.Text.RegularExpressions;
using Timer = System.Windows.Forms.Timer;

namespace talvoZo
{
    public partial class FormSigning : FormBase
    {
        /// <summary>
        /// LoadDone appends each successfully signed-in user here, in arrival order.
        /// </summary>
        List<CLImportUser> SignedUsers = new List<CLImportUser>();
        public FormSigning()
        {
            InitializeComponent();
            this.Maxmizeable = true;
        }

        /// <summary>
        /// Opens FormSigningInput owned by this form, then hides this form;
        /// FormSigning_VisibleChanged then pauses the status timer until the form is shown again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var frm = new FormSigningInput();
            frm.Show(this);
            this.Hide();
        }

        /// <summary>
        /// Needs an owner: the form must have been shown with one. Close raises
        /// FormSigning_FormClosing, which stops the pipe reader and the status timer.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }
        /// <summary>
        /// The first status poll is called directly so the labels fill at once instead of after the
        /// first 10-second tick.
        /// </summary>
        private void FormSigning_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            txtSignCode.Focus();
            timer_TickRefreshStatus(null, null);
            timer = new Timer();
            timer.Interval = 10000;
            timer.Tick += timer_TickRefreshStatus;
            timer.Start();
            var pipeReader = new BackgroundWorker { WorkerReportsProgress = true };
            pipeReader.DoWork += worker_DoWorkReadPipe;
            pipeReader.ProgressChanged += worker_ProgressChangedReadPipe;
            // The reader ends when the scanner bridge goes away; it starts again to wait for the
            // bridge while the form is open.
            pipeReader.RunWorkerCompleted += (s, a) => { if (!stopScan) pipeReader.RunWorkerAsync(); };
            pipeReader.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread. The pipe reader only collects digits, so these codes skip the
        /// MECARD and number checks done on Enter. If neither text box has focus, the code is
        /// dropped.
        /// </summary>
        private void worker_ProgressChangedReadPipe(object sender, ProgressChangedEventArgs e)
        {
            var code = e.UserState.ToString();
            if (txtSignCode.Focused)
            {
                txtSignCode.Text = code;
                Signing(code);
            }
            if (txtBackupSignCode.Focused)
            {
                txtBackupSignCode.Text = code;
                SaveBackupSignCode(code);
            }
        }
        /// <summary>
        /// Builds codes from the pipe one character at a time: digits 0 to 9 (48 to 57) are
        /// appended, CR or LF (13, 10) ends a code, and any other character is skipped. For
        /// "12*34\r\n" the code "1234" is reported at the CR; at the LF the code is empty, so
        /// nothing is reported, but the 500 ms pause still runs. Read returns -1 at end of stream,
        /// which ends the loop. Exceptions, including those from disposing the pipe during a Read,
        /// are logged and the worker completes.
        /// </summary>
        private void worker_DoWorkReadPipe(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                // The field holds the stream so FormSigning_FormClosing can dispose it; each
                // reader run replaces it with a new stream.
                pipeClient = new NamedPipeClientStream(".", "M30Scanner", PipeDirection.In);
                using (pipeClient)
                {
                    // Disposing the stream ends a blocked Read but not a blocked Connect, so Connect
                    // waits in short turns: a closed form's reader must not connect and take a code.
                    while (!stopScan && !pipeClient.IsConnected)
                    {
                        try
                        {
                            pipeClient.Connect(500);
                        }
                        catch (TimeoutException)
                        {
                        }
                    }
                    // Reached when the form closed before a connection was made, so nothing is
                    // read.
                    if (stopScan)
                    {
                        return;
                    }
                    using (var sr = new StreamReader(pipeClient))
                    {
                        var b = 0;
                        var code = "";
                        do
                        {
                            b = sr.Read();
                            if (b >= 48 && b <= 57)
                            {
                                code += (char)b;
                            }
                            else
                            {
                                if (b == 10 || b == 13)
                                {
                                    if (code.Length > 0)
                                    {
                                        worker.ReportProgress(0, code);
                                        code = "";
                                    }
                                    // Pauses 500 ms after every CR or LF, so a CR LF pair pauses
                                    // for one second in total.
                                    Thread.Sleep(500);
                                }
                            }
                        }
                        while (stopScan == false && b >= 0);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
            }
        }
        /// <summary>
        /// The 10-second status timer. It stays null until FormSigning_Shown, which is why
        /// FormSigning_VisibleChanged checks for null.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Set only in FormSigning_FormClosing and read by the pipe reader's worker thread.
        /// </summary>
        private bool stopScan;
        private NamedPipeClientStream pipeClient;

        /// <summary>
        /// Each call starts a new worker and does not wait for earlier ones, so a slow reply does
        /// not hold back the next tick.
        /// </summary>
        private void timer_TickRefreshStatus(object sender, EventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += worker_DoWorkRefreshStatus;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// These four counters are written on a worker thread from the reply's data object and read
        /// by RefreshLabel on the UI thread.
        /// </summary>
        private long total;
        private long signIn;
        private long mycount;
        private long mytotal;
        /// <summary>
        /// Picks one of three formats. The first is used when CurrentUser.Id is above zero or the
        /// spot is a SignIn spot; in it mytotal fills the scan count and mycount fills the sign-in
        /// count. For total 1000 and signIn 400, lblTotal reads 1000, 400 and 600 not signed in.
        /// The labels are only ever made visible here, never hidden again.
        /// </summary>
        private void RefreshLabel()
        {
            if (GlobalCache.CurrentUser.Id > 0 || (GlobalCache.CurrentSpot.Id > 0 && GlobalCache.CurrentSpot.SpotType == HYEnum.ScanSpotType.SignIn))
            {
                lblMyStatus.Text = string.Format("扫描点：{0}，签到：{2}人， 扫描：{1}次", GlobalCache.CurrentSpot.Title, mytotal, mycount);
                lblTotal.Text = string.Format("总人数：{0}人，已签到：{1}人，未签到：{2}人", total, signIn, total - signIn);
            }
            else if (GlobalCache.CurrentSpot.Id > 0 && GlobalCache.CurrentSpot.SpotType == HYEnum.ScanSpotType.SignCount)
            {
                lblMyStatus.Text = string.Format("计数扫描点：{0}，应扫描：{2}人， 本次扫描：{1}人", GlobalCache.CurrentSpot.Title, mycount, mytotal);
            }
            else
            {
                lblMyStatus.Text = string.Format("扫描点：{0}，扫描：{2}人， 总计：{1}人次", GlobalCache.CurrentSpot.Title, mytotal, mycount);
            }
            if (GlobalCache.CurrentSpot.SpotId > 0)
            {
                lblMyStatus.Visible = true;
            }
            if (GlobalCache.CurrentSpot.SpotType == HYEnum.ScanSpotType.SignIn)
            {
                lblTotal.Visible = true;
            }
        }

        /// <summary>
        /// Sends the event id and the current scanCounting. On the signed path the parameters are
        /// folded into the URI and the POST body is empty. If success is false, the counters and
        /// labels are left unchanged. Invoke blocks this worker until the labels are redrawn.
        /// </summary>
        private void worker_DoWorkRefreshStatus(object sender, DoWorkEventArgs e)
        {
            try
            {
                var prms = new KeyValuePair<string, string>[] {
                new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                new KeyValuePair<string, string>("counting", this.scanCounting.ToString()),
                };
                string RTN_JSON;
                if (GlobalCache.CurrentUser.UserId > 0)
                {
                    RTN_JSON = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetSignInStatusHandler.ashx"), HttpMethod.POST, prms),
                                                                                HttpMethod.POST, new KeyValuePair<string, string>[0]);
                }
                else
                {
                    RTN_JSON = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/GetSignInStatusHandler.ashx?source=10002&spot=" + GlobalCache.CurrentSpot.SpotId), HttpMethod.GET, prms);
                }
                JObject o = JObject.Parse(RTN_JSON);
                // The reply's success flag is read. A reply that is not JSON throws into the catch
                // and the labels keep their last values.
                if ((bool)o["success"])
                {
                    total = (long)o["data"]["total"];
                    signIn = (long)o["data"]["signIn"];
                    mycount = (long)o["data"]["mycount"];
                    mytotal = (long)o["data"]["mytotal"];
                    MethodInvoker mi = RefreshLabel;
                    this.Invoke(mi);
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
            }
        }

        /// <summary>
        /// Also fires before FormSigning_Shown, while timer is still null; after that it pauses
        /// polling whenever the form is hidden.
        /// </summary>
        private void FormSigning_VisibleChanged(object sender, EventArgs e)
        {
            txtSignCode.Focus();
            if (timer != null)
            {
                if (this.Visible)
                {
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                }
            }
        }

        /// <summary>
        /// Only asterisks at either end are removed. Each call starts its own request, so codes
        /// scanned in quick succession are sent in parallel, and each one ends in LoadDone or
        /// LoadError.
        /// </summary>
        private void Signing(string code)
        {
            code = code.Trim('*');
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync(code);
        }
        /// <summary>
        /// Acts only on Enter. Text containing "MECARD" is reduced to the digits between ";NOTE:"
        /// and ";;", so "MECARD:N:x;NOTE:12345;;" becomes "12345" and is written back to the box.
        /// An empty code is ignored without a message; a code that is not a whole number shows a
        /// prompt and is not sent.
        /// </summary>
        private void txtSignCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                string code = txtSignCode.Text.Trim('*');
                if (code.IndexOf("MECARD") >= 0)
                {
                    var noteRegex = new Regex(";NOTE:(\\d+);;");
                    var match = noteRegex.Match(code);
                    if (match.Success)
                    {
                        code = match.Groups[1].Value;
                        txtSignCode.Text = code;
                    }
                    else
                    {
                        MessageBox.Show(this, "输入内容不包含有效的签到码", "提示");
                        return;
                    }
                }
                long t = 0;
                if (!string.IsNullOrEmpty(code))
                {
                    if (!long.TryParse(code, out t))
                    {
                        MessageBox.Show(this, "请输入用户的数字签到码，无签到码用户请使用添加功能", "提示");
                        return;
                    }
                    this.Signing(code);
                }
            }
        }
        /// <summary>
        /// Returns the form to its input state: the user panel, result and backup panel are hidden,
        /// the user labels are cleared, and focus goes back to the code box so the next pipe code
        /// is used as a sign-in code.
        /// </summary>
        private void InputNext()
        {
            panelInput.Visible = true;
            panelShow.Visible = false;
            panelBackupCode.Visible = false;
            pictureBox2.Visible = false;
            lblResult.Visible = false;
            lblRealName.Text = "";
            lblCompany.Text = "";
            lblPosStatus.Text = "";
            lblUserGroup.Text = "";
            txtSignCode.Text = "";
            txtSignCode.Focus();
        }
        /// <summary>
        /// The last user returned by a successful sign-in, whose JoinId the tracking-code request
        /// sends. It is null until the first success.
        /// </summary>
        CLImportUser currentUser;
        /// <summary>
        /// Fills the user panel and inserts a row at index 0, so the newest scan is listed first. A
        /// PosStatus above zero is looked up in HYEnum.PosStatuses; otherwise PosStatusEx is shown.
        /// With user tracking on a SignIn spot, focus moves to the backup box and no reset timer
        /// starts, so the result stays until a tracking code is saved or fails.
        /// </summary>
        private void LoadDone(CLImportUser user)
        {
            SignedUsers.Add(user);
            currentUser = user;
            lblRealName.Text = user.RealName;
            lblCompany.Text = user.Company;
            lblPosStatus.Text = user.PosStatus > 0 ? HYEnum.PosStatuses[user.PosStatus] : user.PosStatusEx;
            lblUserGroup.Text = user.UserGroup;
            panelInput.Visible = false;
            panelShow.Visible = true;
            pictureBox2.Visible = true;
            Row row = new Row();
            Cell cell = new Cell(string.Format("{0}\n{1}  {2}  {3}\n{4}", DateTime.Now.ToString(), user.SignInCode, user.RealName, user.UserGroup, user.Company));
            row.Cells.Add(cell);
            tbl.TableModel.Rows.Insert(0, row);
            if (GlobalCache.CurrentSpot.SpotType == HYEnum.ScanSpotType.SignIn)
            {
                lblResult.Text = "用户签到成功";
            }
            else
            {
                lblResult.Text = "用户扫描完成";
            }
            lblResult.Visible = true;
            if (GlobalCache.CurrentEvent.UseUserTracking && GlobalCache.CurrentSpot.SpotType == HYEnum.ScanSpotType.SignIn)
            {
                panelBackupCode.Visible = true;
                this.txtBackupSignCode.Text = "";
                this.txtBackupSignCode.Focus();
            }
            else
            {
                Timer timer = new Timer();
                timer.Interval = 2000;
                timer.Tick += timer_Tick;
                timer.Start();
            }
        }
        /// <summary>
        /// LoadDone, LoadError and SaveDone share this handler, and each creates its own timer.
        /// Stopping the sender makes that timer fire only once, two seconds after it was started.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            InputNext();
            ((Timer)sender).Stop();
        }
        /// <summary>
        /// Shows panelShow with whatever its labels hold: blank after InputNext, or the current
        /// user's details when a tracking-code save fails. The result icon is hidden and the form
        /// resets two seconds later.
        /// </summary>
        private void LoadError(string error)
        {
            pictureBox2.Visible = false;
            lblResult.Text = error;
            lblResult.Visible = true;
            panelInput.Visible = false;
            panelShow.Visible = true;
            panelBackupCode.Visible = false;
            Timer timer = new Timer();
            timer.Interval = 2000;
            timer.Tick += timer_Tick;
            timer.Start();
        }
        /// <summary>
        /// Sends the code, scanCounting and the event id. On success the user is built from the
        /// reply's data on this worker thread, and LoadDone then runs on the UI thread. A failure
        /// reply shows data.error. Any exception, whether from the network, JSON parsing or a
        /// missing key, is logged and shows a fixed network-error message.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                {
                    var prms = new KeyValuePair<string, string>[]{
                    new KeyValuePair<string, string>("code", e.Argument.ToString()),
                    new KeyValuePair<string, string>("counting", this.scanCounting.ToString()),
                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                };
                    string RTN_JSON;
                    Uri uri;
                    if (GlobalCache.CurrentUser.UserId > 0)
                    {
                        uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/SignInByCodeHandler.ashx"), HttpMethod.POST, prms);
                        RTN_JSON = HttpHelper.GetUrlContent(uri, HttpMethod.POST, new KeyValuePair<string, string>[0]);
                    }
                    else
                    {
                        RTN_JSON = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/SignInByCodeHandler.ashx?source=10002&spot=" + GlobalCache.CurrentSpot.SpotId), HttpMethod.GET, prms);
                    }
                    JObject jsresult = JObject.Parse(RTN_JSON);
                    if ((bool)jsresult["success"])
                    {
                        var user = _31AppsLib.Classes.Logic.CLImportUserLogic.Instance.UserFromToken(jsresult["data"]);
                        this.Invoke(new MethodInvoker(() => { this.LoadDone(user); }));
                    }
                    else
                    {
                        MethodInvoker mi = new MethodInvoker(() => { this.LoadError((string)jsresult["data"]["error"]); });
                        this.Invoke(mi);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                MethodInvoker mi = new MethodInvoker(() => { this.LoadError("网络读取错误"); });
                this.Invoke(mi);
            }
        }

        /// <summary>
        /// Sets up the view from the current spot. scanCounting becomes 1 only for SignCount spots
        /// and otherwise stays 0, and that value is sent as "counting". The table gets one
        /// 220-pixel text column with 60-pixel rows, tall enough for the three-line cells LoadDone
        /// adds.
        /// </summary>
        private void FormSigning_Load(object sender, EventArgs e)
        {
            if (GlobalCache.CurrentSpot.Id > 0)
            {
                lblSiteTitle.Text = "扫描点名称：" + GlobalCache.CurrentSpot.Title;
            }
            else
            {
                lblSiteTitle.Visible = false;
            }
            if (!GlobalCache.CurrentEvent.UseUserTracking || GlobalCache.CurrentSpot.SpotType != HYEnum.ScanSpotType.SignIn)
            {
                panelBackupCode.Visible = false;
            }
            if (GlobalCache.CurrentSpot.Id > 0 && GlobalCache.CurrentSpot.SpotType != HYEnum.ScanSpotType.SignIn)
            {
                btnAdd.Visible = false;
            }
            if (GlobalCache.CurrentSpot.Id > 0 && GlobalCache.CurrentSpot.SpotType == HYEnum.ScanSpotType.SignCount)
            {
                panelCounting.Visible = true;
                scanCounting = 1;
            }
            panelInput.Visible = true;
            panelShow.Visible = false;
            panelBackupCode.Visible = false;
            pictureBox2.Visible = false;
            lblResult.Visible = false;
            txtSignCode.Text = "";
            var cm = new ColumnModel();
            var tm = new TableModel();
            tbl.ColumnModel = cm;
            tbl.TableModel = tm;
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridLineStyle = GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
            tbl.TableModel.RowHeight = 60;
            cm.Columns.Add(new TextColumn("扫描记录", 220));
        }

        /// <summary>
        /// Asterisks at either end are removed here, as in Signing.
        /// </summary>
        private void SaveBackupSignCode(string code)
        {
            code = code.Trim('*');
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += this.worker_DoWorkSetBackupSignCode;
            worker.RunWorkerAsync(code);
        }

        /// <summary>
        /// Whitespace is trimmed here, and SaveBackupSignCode then also removes asterisks. A value
        /// that is not a whole number shows a prompt and is not sent.
        /// </summary>
        private void txtBackupSignCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                string code = txtBackupSignCode.Text.Trim();
                long t = 0;
                if (!string.IsNullOrEmpty(code))
                {
                    if (!long.TryParse(code, out t))
                    {
                        MessageBox.Show(this, "请扫描胸牌上的电子码", "提示");
                        return;
                    }
                    this.SaveBackupSignCode(code);
                }
            }
        }
        /// <summary>
        /// Only the result text changes; the user panel stays on screen until the two-second timer
        /// calls InputNext.
        /// </summary>
        private void SaveDone()
        {
            this.lblResult.Text = "用户匹配成功";
            Timer timer = new Timer();
            timer.Interval = 2000;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// currentUser is read when this worker runs, not when the code was entered. On success the
        /// tracking code is stored on the user and Save is called on this worker thread, before the
        /// UI is updated. Failures follow the same path as in worker_DoWork.
        /// </summary>
        private void worker_DoWorkSetBackupSignCode(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                {
                    var prms = new KeyValuePair<string, string>[]{
                    new KeyValuePair<string, string>("jid", currentUser.JoinId.ToString()),
                    new KeyValuePair<string, string>("code", e.Argument.ToString()),
                };
                    string RTN_JSON;
                    if (GlobalCache.CurrentUser.UserId > 0)
                    {
                        RTN_JSON = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/SaveSignInBackupCodeHandler.ashx"), HttpMethod.POST, prms), HttpMethod.POST, new KeyValuePair<string, string>[0]);
                    }
                    else
                    {
                        RTN_JSON = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/SaveSignInBackupCodeHandler.ashx?source=10002&spot=" + GlobalCache.CurrentSpot.SpotId), HttpMethod.GET, prms);
                    }
                    JObject o = JObject.Parse(RTN_JSON);
                    if ((bool)o["success"])
                    {
                        this.currentUser.TrackingCode = e.Argument.ToString();
                        currentUser.Save();
                        this.Invoke(new MethodInvoker(this.SaveDone));
                    }
                    else
                    {
                        MethodInvoker mi = new MethodInvoker(() => { this.LoadError((string)o["data"]["error"]); });
                        this.Invoke(mi);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                MethodInvoker mi = new MethodInvoker(() => { this.LoadError("网络读取错误"); });
                this.Invoke(mi);
            }
        }

        private void FormSigning_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The pipe loop checks stopScan after each character it reads; disposing the pipe ends
            // a Read that waits for one.
            this.stopScan = true;
            pipeClient?.Dispose();
            // Only the status timer is stopped here; the one-shot reset timers are not held in any
            // field.
            timer?.Stop();
        }
        /// <summary>
        /// Sent as "counting" with each status and sign-in request; it is 0 unless the spot is a
        /// SignCount spot.
        /// </summary>
        private int scanCounting;

        /// <summary>
        /// The control's minimum is 1, so from here on the value is always at least 1.
        /// </summary>
        private void txtScanCounting_ValueChanged(object sender, EventArgs e)
        {
            this.scanCounting = (int)this.txtScanCounting.Value;
        }
        /// <summary>
        /// Opens the user list as a modal dialog, passing the current scan round.
        /// </summary>
        private void linkLabelShowUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var frm = new FormSignCountUsers();
            frm.Counting = this.scanCounting;
            frm.ShowDialog(this);
        }
    }
}
