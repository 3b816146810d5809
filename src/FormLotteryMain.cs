/*
 * Runs an on-screen prize draw for the current event. On load it takes the draw setting from the
 * local store, or fetches it from the server on a background worker while a modal splash is shown,
 * and then builds the title, prize items, background and music in LoadDone. The start button
 * enters a loop that flashes random roster names; the next click, handled inside that loop, picks
 * the real winner in GetNextUser, records it in HistoryList and the history table, and lets the
 * loop end. HistoryList lives only as long as this form, so winners are skipped only within one
 * session, and the form needs an Owner for its back link and worker calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes.Entity;
using static _31AppsLib.Classes.Entity.HYEnum;
using System.Threading;
using _31AppsLib.Classes;
using Lephone.Data;
using System.IO;
using _31AppsLib.Classes.Common;
using XPTable.Models;
using XPTable.Renderers;

namespace talvoZo
{
    public class FormLotteryMain : Form
    {
        /// <summary>
        /// JoinIds, as strings, of everyone drawn on this form, newest last. GetNextUser reads it
        /// to skip earlier winners and appends each new one.
        /// </summary>
        IList<string> HistoryList = new List<string>();
        public CLLotterySetting clLotterySetting;
        IList<CLLotteryItem> items;
        /// <summary>
        /// Set by rb_CheckedChanged. It stays null when the event has no items, and GROUP mode then
        /// draws from the whole roster with an empty exclusion list.
        /// </summary>
        CLLotteryItem currentItem;
        IList<RadioButton> radioButtons;
        /// <summary>
        /// Roster of the current event, loaded in LoadDone. Run and the non-Restrict branch of
        /// GetNextUser index into it.
        /// </summary>
        IList<CLImportUser> allUsers;

        /// <summary>
        /// Shared by all instances. Run and GetNextUser are both reached from button clicks, so it
        /// is only used on the UI thread.
        /// </summary>
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// 是否在滚动
        /// </summary>
        bool Running = false;

        /// <summary>
        /// 是否是测试状态
        /// </summary>
        public bool IsTest=false;

        private IContainer components = null;
        private NoFocusButton btnNext;
        private Label lblTitle;
        private LinkLabel linkLabelBack;
        private Panel panelItems;
        private Panel panel1;
        private Label lblShow;
        private Panel panelHistory;
        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;
        private Table tbl;

        public FormLotteryMain()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Clearing Running ends a spin in progress once control returns to Run's DoEvents; the
        /// owner form is shown again before this one closes.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Running = false;
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        private void FormLotteryMain_Load(object sender, EventArgs e)
        {
            linkLabelBack.TabStop = false;//设置超链接的tabstop为false，使他不获取默认的焦点
            if (clLotterySetting == null)
            {
                clLotterySetting = CLLotterySetting.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
            }
            // Test mode always fetches from the server; otherwise the server is asked only when no
            // local setting exists for the event.
            if (IsTest || clLotterySetting == null)
            {
                SyncSettings();
            }
            else
            {
                LoadDone();
            }
        }

        /// <summary>
        /// 同步服务器该设置
        /// </summary>
        private void SyncSettings()
        {
            //动态调整UI的Loading状态，防止假死
            BackgroundWorker worker = new BackgroundWorker();
            // Lets DoWork send status text, which worker_ProgressChanged shows on the splash.
            worker.WorkerReportsProgress = true;
            
            worker.RunWorkerCompleted += worker_RunWorkerCompletedBase;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.DoWork += worker_DoWorkLoad;
            worker.RunWorkerAsync();

            // ShowDialog blocks until the splash closes, so the worker must be started first. The
            // splash is closed by HideLoading at the end of LoadDone or by
            // worker_RunWorkerCompletedBase.
            ShowLoading();
        }

        /// <summary>
        /// Needs clLotterySetting to be non-null. It runs on the UI thread, either straight from
        /// Load or through Owner.Invoke from the worker, and loads roster and items by the current
        /// event id.
        /// </summary>
        private void LoadDone()
        {
            lblTitle.Text = clLotterySetting.Title;
            // Zero or less keeps the designer font size.
            if (clLotterySetting.FontSize > 0)
            {
                lblTitle.Font = new Font(lblTitle.Font.FontFamily, clLotterySetting.FontSize);
            }
            // Color.FromArgb throws if any part is outside 0–255.
            lblTitle.ForeColor = Color.FromArgb(clLotterySetting.FontColorR, clLotterySetting.FontColorG, clLotterySetting.FontColorB);

            switch (clLotterySetting.LotteryType)
            {
                case LotteryType.RANDOM:
                    // Hidden in RANDOM mode because the draw then takes its list from the setting,
                    // not from the selected item.
                    panelItems.Visible = false;
                    break;
                case LotteryType.GROUP:
                    panelItems.Visible = true;
                    break;
            }

            allUsers =CLImportUser.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);

            items = CLLotteryItem.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId, "SortId");
            radioButtons = new List<RadioButton>(items.Count);
            int top = 0;
            foreach (var item in items)
            {
                RadioButton rb = new RadioButton();
                rb.Tag = item;
                rb.Text = item.Title;
                rb.Left = 10;
                // Each item takes 80 px: the radio button at top*80 and its prize label 50 px
                // lower. For the third item, top is 2, so the button sits at 160 and the label at
                // 210.
                rb.Top = top * 80;
                rb.Height = 40;
                rb.Width = panelItems.Width - 20;
                rb.ForeColor = Color.White;
                rb.Font = new Font(lblTitle.Font.FontFamily, 20, FontStyle.Bold);
                rb.CheckedChanged += rb_CheckedChanged;
                panelItems.Controls.Add(rb);
                radioButtons.Add(rb);

                Label lbl = new Label();
                lbl.Text = item.Prize;
                lbl.AutoSize = true;
                lbl.ForeColor = Color.White;
                lbl.Font = new Font(lblTitle.Font.FontFamily, 12, FontStyle.Bold);
                lbl.Left = 30;
                lbl.Top = rb.Top + 50;
                panelItems.Controls.Add(lbl);

                top++;
            }
            if (radioButtons.Count > 0)
            {
                // Checking it fires rb_CheckedChanged, so currentItem is the first item by SortId
                // before any draw.
                radioButtons[0].Checked = true;
            }
            //设置背景
            if (!string.IsNullOrEmpty(clLotterySetting.BGImage))
            {
                string file = clLotterySetting.BGImage;
                if (file.StartsWith("/") && !File.Exists(file))
                {
                    // A path starting with "/" that is not a local file is mapped to a local copy
                    // named by the MD5 hex of the whole path plus its extension. For example, "/a/b.jpg" becomes
                    // "<hash>.jpg" in the app folder. A missing file leaves the default background
                    // or no music.
                    file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(clLotterySetting.BGImage, "md5") + Path.GetExtension(clLotterySetting.BGImage));
                }
                if (File.Exists(file))
                {
                    BackgroundImage = Image.FromFile(file);
                }
            }
            //设置背景歌曲
            if (!string.IsNullOrEmpty(clLotterySetting.BGMusic))
            {
                string file = clLotterySetting.BGMusic;
                if (file.StartsWith("/") && !File.Exists(file))
                {
                    file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(clLotterySetting.BGMusic, "md5") + Path.GetExtension(clLotterySetting.BGMusic));
                }
                if (File.Exists(file))
                {
                    mediaPlayer.URL = file;
                    // Stopped right after the URL is set, so music waits for the first start
                    // click, which calls play.
                    mediaPlayer.Ctlcontrols.stop();
                }
            }

            // Run and GetNextUser index into allUsers, so with an empty roster the draw button is
            // disabled.
            if (allUsers.Count == 0)
            {
                MessageBox.Show(this, "本会议没有包含任何签到者信息，无法使用抽奖功能，请先添加签到人员名单再使用该功能");
                btnNext.Enabled = false;
            }


            // One column, 240 px wide, filling the 241 px history panel; rows are 40 px high.
            ColumnModel cm = new ColumnModel();

            TableModel tm = new TableModel();
            tm.RowHeight = 40;
            tbl.ColumnModel = cm;
            tbl.TableModel = tm;
            cm.Columns.Add(new TextColumn("中奖记录", 240));

            HideLoading();
        }

        /// <summary>
        /// The tag holds the CLLotteryItem placed there by LoadDone. GetNextUser reads currentItem
        /// only in GROUP mode.
        /// </summary>
        void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            CLLotteryItem item = (CLLotteryItem)rb.Tag;

            currentItem = item;
        }

        /// <summary>
        /// Runs on a pool thread, so controls are touched only through Owner.Invoke. The
        /// ReportProgress text reaches the splash through worker_ProgressChanged.
        /// </summary>
        void worker_DoWorkLoad(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                worker.ReportProgress(0, "同步抽奖设置...");
                clLotterySetting = CLLotterySetting.GetRemoteSetting();

                // LoadDone runs on the UI thread. Invoke rethrows its exceptions here, so any
                // failure in LoadDone is also reported as a network error. It goes through the
                // owner: under Mono this form's own Invoke runs the call right here while Load is
                // still running, before the splash is shown.
                Owner.Invoke(new MethodInvoker(LoadDone));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                // Nothing was loaded, so there is nothing to draw from.
                Owner.Invoke(new MethodInvoker(delegate { btnNext.Enabled = false; }));
            }
        }

        /// <summary>
        /// Picks and records one winner. In RANDOM mode the list comes from the setting, in GROUP
        /// mode from the selected item. With no item selected it draws from the whole roster.
        /// </summary>
        private void GetNextUser()
        {
            // Clearing Running here lets the Run loop end once this click handler returns to its
            // DoEvents.
            Running = false;
            LotteryUsersType usertype = LotteryUsersType.ExcludeUsers;
            string[] users = new string[0];
            if (clLotterySetting.LotteryType == LotteryType.RANDOM)
            {
                usertype = clLotterySetting.UsersType;
                if (!string.IsNullOrEmpty(clLotterySetting.UsersList))
                {
                    // Empty pieces are dropped but entries are not trimmed: "3,,7" gives "3" and
                    // "7", while "3, 7" gives "3" and " 7".
                    users = clLotterySetting.UsersList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    users = new string[0];
                }
            }
            else
            {
                if (currentItem != null)
                {
                    usertype = currentItem.UsersType;
                    if (!string.IsNullOrEmpty(currentItem.UsersList))
                    {
                        users = currentItem.UsersList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    else
                    {
                        users = new string[0];
                    }
                }
            }

            // Drops earlier winners from the list. With users "3,7" and HistoryList holding both,
            // users becomes empty, so even Restrict falls to the roster branch below and draws any
            // user who hasn't won.
            if (users.Length > 0 && HistoryList.Count > 0)
            {
                var ul = users.ToList();
                foreach (var item in HistoryList)
                {
                    ul.Remove(item);
                }
                users = ul.ToArray();
            }

            // With Restrict the list is the only pool. With any other type the same list is
            // an exclusion list (see the loop below).
            if (usertype == LotteryUsersType.Restrict && users.Length > 0)
            {
                //最多随机10次
                int count = 0;
                // A JoinId counts as a try when it has already won or has no user record. After 10
                // failed tries the loop gives up, clears the name box and records no winner.
                while (count < 10)
                {
                    int index = random.Next(0, users.Length);
                    string jid = users[index];
                    if (HistoryList.Contains(jid))
                    {
                        count++;
                        continue;
                    }
                    CLImportUser user = CLImportUser.FindOne(CK.K["JoinId"] == jid);
                    if (user != null)
                    {
                        HistoryList.Add(jid);
                        lblShow.Text = string.Format("{0}\t{1}", user.RealName, Common.HideMobile(user.Mobile));
                        break;
                    }
                    else
                    {
                        count++;
                    }
                }
                if (count == 10)
                {
                    lblShow.Text = "";
                    return;
                }
            }
            else
            {
                // Pool is the roster minus earlier winners and minus the listed JoinIds.
                IList<CLImportUser> list = new List<CLImportUser>();
                foreach (var item in allUsers)
                {
                    //抽奖历史中没有
                    if (HistoryList.Contains(item.JoinId.ToString()))
                    {
                        continue;
                    }
                    //指定用户中没有
                    if (users.Contains(item.JoinId.ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
                if (list.Count == 0)
                {
                    // When every roster entry is excluded the whole roster is used again, so an
                    // earlier winner can be drawn a second time.
                    list = allUsers;
                }
                // The upper bound is exclusive, so index runs from 0 to Count-1.
                int index = random.Next(0, list.Count);
                CLImportUser user = list[index];
                string jid = user.JoinId.ToString();
                HistoryList.Add(jid);
                lblShow.Text = string.Format("{0}\t{1}", user.RealName, Common.HideMobile(user.Mobile));
            }

            // The row copies lblShow.Text, so it holds the same name and masked mobile as the
            // winner shown.
            Cell cell = new Cell(lblShow.Text);
            cell.Font = new Font(FontFamily.GenericSansSerif, 14F);

            // Inserted at row 0, so the newest winner is listed first.
            tbl.TableModel.Rows.Insert(0, new Row(new Cell[] { cell }));
            if (!panelHistory.Visible)
            {
                panelHistory.Visible = true;
            }
        }

        /// <summary>
        /// Each tick is one pass of the loop. The spin ends only when a click handled inside DoEvents
        /// clears Running, either the stop click through GetNextUser or the back link. The names
        /// shown while spinning come from the whole roster and are for show only; the winner is
        /// picked in GetNextUser.
        /// </summary>
        private void Run()
        {
            // Needs a non-empty allUsers; with none, indexing would fail.
            while (Running)
            {
                int index = random.Next(0, allUsers.Count);
                CLImportUser user = allUsers[index];
                lblShow.Text = string.Format("{0}\t{1}", user.RealName, Common.HideMobile(user.Mobile));
                // DoEvents is where the stop click and the back link are handled. With the 50 ms
                // sleep, names change at most about 20 times a second.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// One button serves as both start and stop, switching on Running.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The stop click is handled inside DoEvents of the start click's Run loop. GetNextUser
            // clears Running, and that loop then ends.
            if (Running)
            {
                GetNextUser();
                btnNext.Image = Properties.Resources.btnStart;
                if (!string.IsNullOrEmpty(mediaPlayer.URL))
                {
                    mediaPlayer.Ctlcontrols.pause();
                }
            }
            else
            {
                Running = true;
                btnNext.Image = Properties.Resources.btnStop;
                if (!string.IsNullOrEmpty(mediaPlayer.URL))
                {
                    mediaPlayer.Ctlcontrols.play();
                }
                // Run does not return until the spin stops, so this handler stays on the stack for
                // the whole spin.
                Run();
            }
        }

        /// <summary>
        /// Stops and closes the player only when a music file was set.
        /// </summary>
        private void FormLotteryMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!string.IsNullOrEmpty(mediaPlayer.URL))
            {
                mediaPlayer.Ctlcontrols.stop();
                mediaPlayer.close();
            }
        }

        /// <summary>
        /// Created with the form, so ShowLoading normally reuses this instance.
        /// </summary>
        FormSplash splash = new FormSplash();

        protected void ShowLoading()
        {
            if (splash == null)
            {
                splash = new FormSplash();
            }
            splash.StartPosition = FormStartPosition.CenterParent;
            splash.ShowInTaskbar = false;
            splash.ShowDialog(this);
        }
        protected void HideLoading()
        {
            if (splash != null)
            {
                splash.Close();
            }
        }

        /// <summary>
        /// Uses splash directly, so it must not be called while the field is null.
        /// </summary>
        protected void SetLoadingStatus(string status)
        {
            splash.SetStatus(status);
        }

        /// <summary>
        /// 当进度改变时的事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the string passed to ReportProgress in worker_DoWorkLoad.
            SetLoadingStatus(e.UserState.ToString());
        }

        /// <summary>
        /// 当完成时基本事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void worker_RunWorkerCompletedBase(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork ends, whether the fetch worked or failed.
            HideLoading();
        }

        /// <summary>
        /// Invoke is synchronous, so the worker waits until the message box is closed.
        /// </summary>
        protected void ShowMessageBoxInThread(string text)
        {
            //让其在主进程进行通知
            Owner.Invoke(new MethodInvoker(delegate
            {
                MessageBox.Show(text);
            }));
        }

        private void FormLotteryMain_Shown(object sender, EventArgs e)
        {
            // Borderless window maximized once it is first shown.
            WindowState = FormWindowState.Maximized; //设置窗体的大小为当前屏幕宽度和高度
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 1024x768 borderless form. The history panel and the player start hidden:
        /// GetNextUser shows the panel on the first win, and the player only plays sound.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLotteryMain));
            DataSourceColumnBinder dataSourceColumnBinder1 = new DataSourceColumnBinder();
            DragDropRenderer dragDropRenderer1 = new DragDropRenderer();
            this.lblTitle = new Label();
            this.linkLabelBack = new LinkLabel();
            this.panelItems = new Panel();
            this.panel1 = new Panel();
            this.lblShow = new Label();
            this.panelHistory = new Panel();
            this.mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.btnNext = new NoFocusButton();
            this.tbl = new Table();
            this.panel1.SuspendLayout();
            this.panelHistory.SuspendLayout();
            ((ISupportInitialize)(this.mediaPlayer)).BeginInit();
            ((ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("华文新魏", 47.99999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.Yellow;
            this.lblTitle.Location = new Point(169, 45);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(675, 116);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "2012示例年会抽奖";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.BackColor = Color.Transparent;
            this.linkLabelBack.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelBack.LinkColor = Color.FromArgb(255, 192, 255);
            this.linkLabelBack.Location = new Point(13, 744);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new Size(29, 12);
            this.linkLabelBack.TabIndex = 4;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "退出";
            this.linkLabelBack.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panelItems
            // 
            this.panelItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panelItems.BackColor = Color.Transparent;
            this.panelItems.Location = new Point(45, 236);
            this.panelItems.Name = "panelItems";
            this.panelItems.Size = new Size(241, 487);
            this.panelItems.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.BackgroundImage = Properties.Resources.ShowBox;
            this.panel1.Controls.Add(this.lblShow);
            this.panel1.Location = new Point(292, 236);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(440, 82);
            this.panel1.TabIndex = 6;
            // 
            // lblShow
            // 
            this.lblShow.BackColor = Color.Transparent;
            this.lblShow.Font = new Font("楷体", 27.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblShow.Location = new Point(10, 9);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new Size(421, 64);
            this.lblShow.TabIndex = 4;
            this.lblShow.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelHistory
            // 
            this.panelHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.panelHistory.BackColor = Color.Transparent;
            this.panelHistory.Controls.Add(this.tbl);
            this.panelHistory.Location = new Point(738, 236);
            this.panelHistory.Name = "panelHistory";
            this.panelHistory.Size = new Size(241, 487);
            this.panelHistory.TabIndex = 7;
            this.panelHistory.Visible = false;
            // 
            // mediaPlayer
            // 
            this.mediaPlayer.Anchor = AnchorStyles.Bottom;
            this.mediaPlayer.Enabled = true;
            this.mediaPlayer.Location = new Point(386, 678);
            this.mediaPlayer.Name = "mediaPlayer";
            this.mediaPlayer.OcxState = ((AxHost.State)(resources.GetObject("mediaPlayer.OcxState")));
            this.mediaPlayer.Size = new Size(280, 45);
            this.mediaPlayer.TabIndex = 8;
            this.mediaPlayer.TabStop = false;
            this.mediaPlayer.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top;
            this.btnNext.BackColor = Color.Transparent;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Image = Properties.Resources.btnStart;
            this.btnNext.Location = new Point(458, 450);
            this.btnNext.Name = "btnNext";
            this.btnNext.Selectable = false;
            this.btnNext.Size = new Size(129, 54);
            this.btnNext.TabIndex = 1;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // tbl
            // 
            this.tbl.BackColor = Color.WhiteSmoke;
            this.tbl.BorderColor = Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            this.tbl.Dock = DockStyle.Fill;
            dragDropRenderer1.ForeColor = Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new Point(0, 0);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "没有本次抽奖记录";
            this.tbl.Size = new Size(241, 487);
            this.tbl.TabIndex = 41;
            this.tbl.Text = "table1";
            this.tbl.UnfocusedBorderColor = Color.Black;
            // 
            // FormLotteryMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.Background;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(1024, 768);
            this.Controls.Add(this.mediaPlayer);
            this.Controls.Add(this.panelHistory);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelItems);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.linkLabelBack);
            this.Controls.Add(this.btnNext);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLotteryMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "现场抽奖";
            this.Load += new EventHandler(this.FormLotteryMain_Load);
            this.Shown += new EventHandler(this.FormLotteryMain_Shown);
            this.FormClosing += new FormClosingEventHandler(this.FormLotteryMain_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panelHistory.ResumeLayout(false);
            ((ISupportInitialize)(this.mediaPlayer)).EndInit();
            ((ISupportInitialize)(this.tbl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
