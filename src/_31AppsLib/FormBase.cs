/*
 * Builds a fixed 842×644 borderless window whose drawn gradient top band acts as title bar and
 * drag handle, with panelMain below it for subclass content. RefreshTopInfo fills the band from
 * GlobalCache, and the logout link clears that cache, closes every other open form and shows the
 * one named FormMain again. Background work follows a set order: create the worker with
 * CreateBackgroundWorker, call RunWorkerAsync, then call ShowLoading, which blocks in a modal
 * FormSplash until the worker's completion runs HideLoading. The rounded window shape applies only
 * after a subclass calls SetupRegion, and it is rebuilt on every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;

namespace _31AppsLib.Classes
{
    /// <summary>
    /// The shared 842×644 borderless window: a top band (user or station, balance, event,
    /// logout, window buttons) over panelMain, where each subclass puts its content.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// Owns toolTipMain and is disposed in Dispose.
        /// </summary>
        private IContainer components = new Container();
        protected Panel panelMain;
        protected ToolTip toolTipMain;
        protected IList<CLImportUser> users;

        private readonly Panel panelTop;
        private readonly Label lblTopUser, lblTopEvent, lblMax;
        private readonly LinkLabel linkLabelLogout;
        /// <summary>
        /// The loading box currently open, or null; ShowLoading saves and restores it around nested
        /// calls.
        /// </summary>
        private FormSplash splash;
        /// <summary>
        /// The most recent worker from CreateBackgroundWorker; ShowLoading checks it to skip a box
        /// for work that has already finished.
        /// </summary>
        private BackgroundWorker lastWorker;
        /// <summary>
        /// shaped is set by SetupRegion, maximizable backs Maxmizeable, and shownOnce limits
        /// OnShown to a single run.
        /// </summary>
        private bool shaped, maximizable, shownOnce;
        /// <summary>
        /// Cursor position relative to the window's top-left corner, taken at mouse down and reused
        /// while dragging.
        /// </summary>
        private Point dragOffset;

        private static readonly Color BandColor = Color.FromArgb(36, 104, 178);

        public FormBase()
        {
            // Layout is suspended while the controls are built and resumed at the end without
            // forcing a layout pass.
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            BackColor = BandColor;
            ClientSize = new Size(842, 644);

            // Docked to the top at 117 pixels high, which is why panelMain starts at y = 117.
            panelTop = new Panel { Name = "panelTop", Size = new Size(842, 117), Dock = DockStyle.Top, BackColor = BandColor };
            // An angle of 90 degrees paints a vertical gradient from the lighter blue at the top
            // down to BandColor.
            panelTop.Paint += (s, e) =>
            {
                using (var b = new LinearGradientBrush(panelTop.ClientRectangle, Color.FromArgb(58, 132, 206), BandColor, 90F))
                    e.Graphics.FillRectangle(b, panelTop.ClientRectangle);
            };
            var lblLogo = NewLabel("31签到", new Font("微软雅黑", 24F, FontStyle.Bold), 22, 16);
            var lblSlogan = NewLabel("会议签到管理系统", new Font("微软雅黑", 10F), 28, 62);
            // Uses the form's own Font; the text is filled in by RefreshTopInfo.
            lblTopUser = NewLabel("", Font, 28, 94);
            lblTopUser.Name = "lblTopUser";
            lblTopEvent = NewLabel("", Font, 380, 94);
            lblTopEvent.Name = "lblTopEvent";
            // A fixed width with ellipsis cuts off long event titles, and the left and right
            // anchors widen the label when the window grows.
            lblTopEvent.AutoSize = false;
            lblTopEvent.AutoEllipsis = true;
            lblTopEvent.Size = new Size(380, 14);
            lblTopEvent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Hidden until RefreshTopInfo finds a logged-in user or station.
            linkLabelLogout = new LinkLabel
            {
                Name = "linkLabelLogout", Text = "注销", AutoSize = true, Location = new Point(790, 94), BackColor = Color.Transparent,
                Anchor = AnchorStyles.Top | AnchorStyles.Right, LinkColor = Color.White, ActiveLinkColor = Color.White,
                LinkBehavior = LinkBehavior.HoverUnderline, Visible = false
            };
            linkLabelLogout.LinkClicked += (s, e) => Logout();
            // A modal window closes only itself, while any other window ends the whole
            // application.
            var lblClose = NewButton("lblClose", "×", 808, (s, e) => { if (Modal) Close(); else Application.Exit(); });
            // Shown only once Maxmizeable is set to true.
            lblMax = NewButton("lblMax", "□", 776, (s, e) => ToggleMaximize());
            lblMax.Visible = false;
            var lblMin = NewButton("lblMin", "－", 744, (s, e) => WindowState = FormWindowState.Minimized);
            toolTipMain = new ToolTip(components);
            toolTipMain.SetToolTip(lblClose, "关闭");
            toolTipMain.SetToolTip(lblMin, "最小化");
            // Controls added earlier sit higher in the z-order, so the window buttons are drawn
            // above the labels.
            panelTop.Controls.AddRange(new Control[] { lblClose, lblMax, lblMin, linkLabelLogout, lblTopEvent, lblTopUser, lblSlogan, lblLogo });
            // The band and its plain labels, but not the buttons or the link, drag the window.
            // Example: window at (400,250) and mouse down at (500,300) gives offset (100,50);
            // moving to (600,320) places the window at (500,270).
            foreach (Control c in new Control[] { panelTop, lblLogo, lblSlogan, lblTopUser, lblTopEvent })
            {
                c.MouseDown += (s, e) => dragOffset = new Point(MousePosition.X - Left, MousePosition.Y - Top);
                c.MouseMove += (s, e) =>
                {
                    // Only a left-button drag of a normal-state window moves it, so a maximised
                    // window stays where it is.
                    if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal)
                        Location = new Point(MousePosition.X - dragOffset.X, MousePosition.Y - dragOffset.Y);
                };
                // maximizable is read at click time, so a later change to Maxmizeable takes
                // effect.
                c.DoubleClick += (s, e) => { if (maximizable) ToggleMaximize(); };
            }

            // 840×526 at (1,117) leaves a 1-pixel BandColor border on the left, right and bottom
            // (842 − 840 = 2, and 644 − 117 − 526 = 1). Anchoring on all sides lets the panel grow
            // with the window.
            panelMain = new Panel
            {
                Name = "panelMain", Location = new Point(1, 117), Size = new Size(840, 526), BackColor = SystemColors.ControlLightLight,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            Controls.Add(panelMain);
            Controls.Add(panelTop);
            ResumeLayout(false);
        }

        private Label NewLabel(string text, Font font, int x, int y)
        {
            return new Label { Text = text, Font = font, AutoSize = true, Location = new Point(x, y), ForeColor = Color.White, BackColor = Color.Transparent };
        }

        /// <summary>
        /// Makes a 30×26 label that acts as a button at y = 2, anchored right so it stays in the
        /// top-right corner; hovering gives it a translucent white background.
        /// </summary>
        private Label NewButton(string name, string text, int x, EventHandler click)
        {
            var l = new Label
            {
                Name = name, Text = text, Font = new Font("宋体", 12F, FontStyle.Bold), ForeColor = Color.White, BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleCenter, Size = new Size(30, 26), Location = new Point(x, 2),
                Anchor = AnchorStyles.Top | AnchorStyles.Right, Cursor = Cursors.Hand
            };
            l.Click += click;
            l.MouseEnter += (s, e) => l.BackColor = Color.FromArgb(80, 255, 255, 255);
            l.MouseLeave += (s, e) => l.BackColor = Color.Transparent;
            return l;
        }

        /// <summary>Allows maximising (button and double click on the top band).</summary>
        public bool Maxmizeable
        {
            get { return maximizable; }
            // The setter also shows or hides the maximise button.
            set { maximizable = value; lblMax.Visible = value; }
        }

        private void ToggleMaximize()
        {
            // Recomputed on each toggle so the borderless window maximises to the working area
            // (which excludes the taskbar) of whichever screen it is on now.
            MaximizedBounds = Screen.FromControl(this).WorkingArea;
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        /// <summary>Gives the window its rounded shape; kept up to date on resize.</summary>
        protected void SetupRegion()
        {
            // The flag keeps ApplyRegion active for every later resize.
            shaped = true;
            ApplyRegion();
        }

        private void ApplyRegion()
        {
            if (!shaped)
                return;
            // A maximised window drops its region so its square corners fill the working area.
            if (WindowState == FormWindowState.Maximized)
            {
                Region = null;
                return;
            }
            // d is the diameter of each corner arc (radius 6). The four arcs run clockwise from
            // the top-left; for an 842×644 window they sit at (0,0), (830,0), (830,632) and
            // (0,632).
            int w = Width, h = Height, d = 12;
            using (var path = new GraphicsPath())
            {
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(w - d, 0, d, d, 270, 90);
                path.AddArc(w - d, h - d, d, d, 0, 90);
                path.AddArc(0, h - d, d, d, 90, 90);
                path.CloseFigure();
                Region = new Region(path);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // Mono raises Shown again each time a hidden form is shown; .NET only the first time.
            if (shownOnce)
                return;
            // base.OnShown is skipped on repeat calls, so handlers subscribed to Shown run only
            // once per form.
            shownOnce = true;
            base.OnShown(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The base call comes first so handlers see the new size, and the region is then
            // rebuilt from the new Width and Height.
            base.OnSizeChanged(e);
            ApplyRegion();
        }

        /// <summary>Shows the logged-in user (or station), the balance and the current event.</summary>
        protected void RefreshTopInfo()
        {
            var user = GlobalCache.CurrentUser;
            var spot = GlobalCache.CurrentSpot;
            var ev = GlobalCache.CurrentEvent;
            // An Id above 0 marks a login, and a user takes priority over a station.
            if (user.Id > 0)
                lblTopUser.Text = string.Format("欢迎您，{0}    账户余额：{1:0.##} 元", user.NickName, user.Charge + user.Present);
            else if (spot.Id > 0)
                lblTopUser.Text = string.Format("签到点：{0}（{1}）", spot.Title, spot.LoginId);
            else
                lblTopUser.Text = "您尚未登录";
            // Left empty when no event is selected.
            lblTopEvent.Text = ev.Id > 0 ? "当前会议：" + ev.Title : "";
            linkLabelLogout.Visible = user.Id > 0 || spot.Id > 0;
        }

        /// <summary>Logs out, closes every other window and returns to FormMain.</summary>
        private void Logout()
        {
            GlobalCache.Logout();
            // Matched by type name. If no such form is open, the other forms are still closed but
            // nothing is shown.
            var main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FormMain");
            // ToArray takes a snapshot first, because closing a form removes it from OpenForms
            // during the loop.
            foreach (var f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f != main && !f.IsDisposed)
                    f.Close();
            }
            if (main != null)
            {
                main.Show();
                // SetLogout is looked up by reflection and invoked with no arguments after the
                // form is shown.
                main.GetType().GetMethod("SetLogout").Invoke(main, null);
            }
        }

        /// <summary>
        /// A worker that reports its progress text to the loading box and hides it when done.
        /// </summary>
        protected BackgroundWorker CreateBackgroundWorker()
        {
            // WorkerReportsProgress must be true, or ReportProgress throws
            // InvalidOperationException.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            // Progress text arrives through UserState. It is dropped when no loading box is open.
            worker.ProgressChanged += (s, e) =>
            {
                if (splash != null && !splash.IsDisposed)
                    splash.SetStatus(Convert.ToString(e.UserState));
            };
            // Handlers run in subscription order, so this hide runs before completion handlers
            // that callers add later, such as the one in SyncRemoteUsers.
            worker.RunWorkerCompleted += (s, e) => HideLoading();
            // Recorded as lastWorker so a following ShowLoading can tell whether this work has
            // already finished.
            return lastWorker = worker;
        }

        /// <summary>
        /// Shows the modal loading box until HideLoading. Called right after RunWorkerAsync: a
        /// worker whose completion has already been handled shows nothing.
        /// </summary>
        protected void ShowLoading()
        {
            // No box is shown when the most recent worker is no longer busy. If no worker has been
            // created yet, the box is still shown.
            if (lastWorker != null && !lastWorker.IsBusy)
                return;
            // Keeps any box that is already open so that a nested call can put it back afterwards.
            var outer = splash;
            var s = splash = new FormSplash();
            s.StartPosition = FormStartPosition.CenterParent;
            s.ShowInTaskbar = false;
            // ShowDialog blocks here but keeps pumping messages, so the worker's progress and
            // completion handlers still run and HideLoading can end this box.
            s.ShowDialog(this);
            // outer is restored only if splash still points at this box; after HideLoading has
            // cleared the field, it stays null.
            if (splash == s)
                splash = outer;
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            s.Dispose();
        }

        protected void HideLoading()
        {
            // A call from a worker thread is re-posted to the UI thread without waiting. Before a
            // handle exists, the method runs directly.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke((MethodInvoker)HideLoading);
                return;
            }
            var s = splash;
            // The field is cleared before the box closes, so the check after ShowDialog sees that
            // this box is gone.
            splash = null;
            if (s != null && !s.IsDisposed)
            {
                // Mono ignores Close() on a modal form in some states; DialogResult always ends it.
                s.DialogResult = DialogResult.OK;
                // Setting DialogResult does not close a modeless form, so a box that is not modal
                // is closed explicitly.
                if (!s.Modal)
                    s.Close();
            }
        }

        protected void ShowMessageBoxInThread(string text)
        {
            // Invoke blocks the calling thread until the user dismisses the box, which is owned by
            // this window.
            Invoke((MethodInvoker)(() => MessageBox.Show(this, text, "提示")));
        }

        protected void RestartApplication()
        {
            if (InvokeRequired)
            {
                // Re-runs on the UI thread and waits for it to finish.
                Invoke((MethodInvoker)RestartApplication);
                return;
            }
            // The Mono.Runtime type exists only under Mono. On .NET, Application.Restart is used;
            // otherwise a new mono process is started on the quoted entry assembly path (the
            // quotes allow spaces), and this process then exits.
            if (Type.GetType("Mono.Runtime") == null)
            {
                Application.Restart();
                return;
            }
            Process.Start("mono", "\"" + Assembly.GetEntryAssembly().Location + "\"");
            Application.Exit();
        }

        /// <summary>
        /// Downloads the attendees of the current event into the local store, then calls
        /// SyncUsersDone on the UI thread.
        /// </summary>
        protected void SyncRemoteUsers()
        {
            // Created before RunWorkerAsync and ShowLoading so that lastWorker refers to this
            // sync.
            var worker = CreateBackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                // This text reaches the loading box through the ProgressChanged handler.
                worker.ReportProgress(0, "同步用户信息...");
                try
                {
                    CLImportUserLogic.Instance.GetRemoteUserList();
                    // Result is set only on success. A failure logs the exception, shows a message
                    // on the UI thread (which blocks this worker until it is dismissed) and leaves
                    // Result null.
                    e.Result = true;
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                // Error is checked first because reading Result throws when the work failed; a
                // null Result also skips SyncUsersDone.
                if (e.Error == null && e.Result is bool)
                    SyncUsersDone();
            };
            // The worker starts before ShowLoading, which then blocks until the completion hides
            // the box.
            worker.RunWorkerAsync();
            ShowLoading();
        }

        /// <summary>
        /// A hook for subclasses that does nothing by default. It runs on the UI thread after a
        /// successful sync, once the box has been hidden.
        /// </summary>
        protected virtual void SyncUsersDone()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container and with it the tooltip.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
