/*
 * Shows a full-screen wall of SMS replies, either as a message list or as vote counts per item.
 * The caller sets the public fields before showing the form. Load applies the template colours and
 * texts. Shown polls once at once and starts timerPoll, which starts the single background poller
 * on each tick unless it is still busy. The poller fetches on its thread, and the completion
 * handler draws the result on the UI thread. Changed compares a string built from each result with
 * the last one drawn, so an unchanged result leaves the screen as it is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Common;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public partial class FormReplySMSWall : FormBase
    {
        /// <summary>
        /// Picks the mode: true polls a count per vote item, false polls the reply list. It is also
        /// sent to the server as wall "0" or "1".
        /// </summary>
        public bool IsVote;
        public string WallTitle;
        public string WallTips;
        /// <summary>
        /// Index into Templates, so it must be 0 to 5.
        /// </summary>
        public int WallTemplate;
        /// <summary>
        /// Only the setting that matches IsVote is read.
        /// </summary>
        public CLSMSVoteSetting SMSVoteSetting;
        public CLSMSWallSetting SMSWallSetting;

        // Background, text and accent (title, bars) colours of the six templates.
        private static readonly Color[][] Templates =
        {
            new[] { Color.Navy, Color.White, Color.Orange },
            new[] { Color.Maroon, Color.White, Color.Gold },
            new[] { Color.Black, Color.White, Color.DeepSkyBlue },
            new[] { Color.White, Color.Black, Color.SteelBlue },
            new[] { Color.DarkGreen, Color.White, Color.Yellow },
            new[] { Color.Indigo, Color.White, Color.HotPink }
        };

        /// <summary>
        /// One worker for the whole form; the IsBusy check keeps polls from overlapping.
        /// </summary>
        private readonly BackgroundWorker poller = new BackgroundWorker();
        /// <summary>
        /// Fetched once on the first poll and reused; if that fetch throws it stays null and the
        /// next poll tries again.
        /// </summary>
        private CLReplySMSCode code;
        /// <summary>
        /// Fingerprint of what is drawn now; it starts null, so the first result always draws.
        /// </summary>
        private string shown;

        public FormReplySMSWall()
        {
            InitializeComponent();
            poller.DoWork += poller_DoWork;
            poller.RunWorkerCompleted += poller_RunWorkerCompleted;
        }

        private void FormReplySMSWall_Load(object sender, EventArgs e)
        {
            Color[] t = Templates[WallTemplate];
            panelMain.BackColor = t[0];
            panelMain.ForeColor = t[1];
            // The accent also colours the vote bars, which take lblTitle.ForeColor.
            lblTitle.ForeColor = linkLabelBack.LinkColor = t[2];
            lblTitle.Text = WallTitle;
            lblTips.Text = WallTips;
            // Resizes the form to the whole monitor it is on.
            Bounds = Screen.FromControl(this).Bounds;
        }

        private void FormReplySMSWall_Shown(object sender, EventArgs e)
        {
            // Polls at once so the wall does not sit empty until the first tick.
            timerPoll_Tick(null, null);
            timerPoll.Start();
        }

        private void timerPoll_Tick(object sender, EventArgs e)
        {
            // Calling RunWorkerAsync on a busy worker throws, so a tick that comes during a slow
            // poll is skipped.
            if (!poller.IsBusy)
            {
                poller.RunWorkerAsync();
            }
        }

        private JArray GetReplies(string key)
        {
            KeyValuePair<string, string>[] pars =
            {
                new KeyValuePair<string, string>("code", code.ReplyCode),
                new KeyValuePair<string, string>("key", key),
                new KeyValuePair<string, string>("wall", IsVote ? "0" : "1")
            };
            Uri uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/GetReplySMSWallHandler.ashx"), HttpMethod.GET, pars);
            JObject jo = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.GET, pars));
            // A missing success value is null and counts as a failure; the whole response becomes
            // the exception text, which DoWork logs.
            if ((bool?)jo["success"] != true)
            {
                throw new Exception(jo.ToString());
            }
            return (JArray)jo["data"];
        }

        // Polls the replies on the wall, or the number of replies per vote key.
        private void poller_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (code == null)
                {
                    code = CLReplySMSCodeLogic.Instance.GetRemoteSMSCode();
                }
                if (IsVote)
                {
                    // Sends one request per vote item and keeps only the length of each reply
                    // array. A duplicate key in VoteItem would make ToDictionary throw.
                    e.Result = SMSVoteSetting.VoteItem.ToDictionary(v => v.Key, v => GetReplies(v.Key).Count);
                }
                else
                {
                    e.Result = GetReplies(SMSWallSetting.SMSToken);
                }
            }
            catch (Exception ex)
            {
                // e.Result stays null here, so the completion handler leaves the screen unchanged.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void poller_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Skips drawing if the form closed while the poll ran, or if the poll failed.
            if (IsDisposed || e.Error != null || e.Result == null)
            {
                return;
            }
            if (IsVote)
            {
                ShowVotes((Dictionary<string, int>)e.Result);
            }
            else
            {
                ShowReplies((JArray)e.Result);
            }
        }

        // Clears the content unless it would show the same as now.
        private bool Changed(string content)
        {
            if (content == shown)
            {
                return false;
            }
            shown = content;
            while (panelContent.Controls.Count > 0)
            {
                // Disposing a control removes it from its parent, so the count drops on each pass.
                panelContent.Controls[0].Dispose();
            }
            return true;
        }

        // Newest first, one label each, with the user info chosen in the setup.
        private void ShowReplies(JArray list)
        {
            CLSMSWallSetting s = SMSWallSetting;
            // The server's array is reversed; the sender is built only from the parts enabled in
            // the setting, and empty parts are dropped. With name and sign-in code on and mobile
            // off, the line reads "name code：content".
            List<string> texts = list.Reverse().Select(r =>
            {
                string who = string.Join(" ", new[]
                {
                    s.ShowName ? (string)r["RealName"] : "",
                    s.ShowMobile ? Common.HideMobile((string)r["Mobile"]) : "",
                    s.ShowSignCode ? (string)r["SignInCode"] : ""
                }.Where(x => !string.IsNullOrEmpty(x)));
                string text = (who.Length > 0 ? who + "：" : "") + (string)r["Content"];
                string reply = (string)r["ReplyContent"];
                return s.ShowReply && !string.IsNullOrEmpty(reply) ? text + "\r\n    回复：" + reply : text;
            }).ToList();
            if (!Changed(string.Join("\n", texts)))
            {
                return;
            }
            int y = 0, w = panelContent.Width;
            // y is captured and grows inside the loop, and the check runs before each label. So
            // with a panel height of 455 and labels of 100, a fifth label is still added at y=400
            // and overflows to 500.
            foreach (string text in texts.TakeWhile(x => y < panelContent.Height))
            {
                Label l = new Label { Text = text, AutoSize = false, Location = new Point(0, y), Width = w };
                // Measures the wrapped text at the panel's width and font, then adds 16 pixels of
                // padding.
                l.Height = TextRenderer.MeasureText(text, panelContent.Font, new Size(w, 0), TextFormatFlags.WordBreak).Height + 16;
                l.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panelContent.Controls.Add(l);
                y += l.Height;
            }
        }

        // One bar per vote item, its length by the item's share of the highest count.
        private void ShowVotes(Dictionary<string, int> counts)
        {
            if (!Changed(string.Join(",", counts.Select(c => c.Key + "=" + c.Value))))
            {
                return;
            }
            // The floor of 1 avoids dividing by zero when every count is 0 or there are no items.
            // The left third of the width holds the item labels.
            int max = Math.Max(1, counts.Values.DefaultIfEmpty().Max()), y = 0, x = panelContent.Width / 3;
            foreach (KeyValuePair<string, string> v in SMSVoteSetting.VoteItem)
            {
                // For a width of 762, x is 254, leaving 358 px; with n=5 and max=10 the bar is 179
                // px. A zero count still shows a 4 px stub.
                int n = counts[v.Key], bar = Math.Max(4, (panelContent.Width - x - 150) * n / max);
                panelContent.Controls.Add(new Label { Text = v.Key + "  " + v.Value, AutoEllipsis = true, Bounds = new Rectangle(0, y, x - 10, 50), TextAlign = ContentAlignment.MiddleRight });
                panelContent.Controls.Add(new Panel { BackColor = lblTitle.ForeColor, Bounds = new Rectangle(x, y + 8, bar, 34) });
                panelContent.Controls.Add(new Label { Text = n + " 票", AutoSize = true, Location = new Point(x + bar + 10, y + 8) });
                // Each item takes a fixed 70 px row.
                y += 70;
            }
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Owner must be set when the wall is shown; it is shown again before this form closes.
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
