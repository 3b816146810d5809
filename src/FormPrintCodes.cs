/*
 * Fetches the requested number of anonymous codes for the current event and prints them through a
 * preview dialog. btnPrint_Click runs worker_DoWork on a background worker, which replaces codes
 * on success, then opens Preview if any codes arrived. printDocument_PrintPage lays out the codes,
 * using printed as a cursor. Preview and DrawCode are internal static so that FormPrintCardCodes
 * can reuse them with its own document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    // Prints anonymous sign-in codes made by the server: 4 × 10 codes per page, each as
    // an Interleaved 2 of 5 barcode with its digits, handed out on site as badges.
    public partial class FormPrintCodes : FormBase
    {
        /// <summary>
        /// Replaced whole by each successful request; while it is empty, no preview opens.
        /// </summary>
        private IList<string> codes = new List<string>();
        /// <summary>
        /// Index in codes of the next code to draw, kept across PrintPage calls.
        /// </summary>
        private int printed;

        public FormPrintCodes()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormPrintCodes_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Cleared first so that a failed request leaves no codes from an earlier run to
            // preview.
            codes = new List<string>();
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            // The spinner value, 1 to 10000, reaches the worker as e.Argument and is sent as the
            // count parameter.
            worker.RunWorkerAsync((int)numCount.Value);
            // ShowLoading returns once the worker has completed.
            ShowLoading();
            if (codes.Count > 0)
            {
                Preview(this, printDocument);
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            (sender as BackgroundWorker).ReportProgress(0, "获取签到码...");
            // This runs off the UI thread, so messages go through ShowMessageBoxInThread; any
            // exception is logged and shown as a network error.
            try
            {
                var pars = new[]
                {
                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                    new KeyValuePair<string, string>("count", e.Argument.ToString())
                };
                Uri uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetAnonymousCodesHandler.ashx"), HttpMethod.GET, pars);
                JObject json = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.GET));
                if ((bool)json["success"])
                    codes = json["data"].Select(c => (string)c).ToList();
                else
                    ShowMessageBoxInThread((string)json["data"]["error"]);
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle r = e.MarginBounds;
            float w = r.Width / 4f, h = r.Height / 10f;
            // Four columns by ten rows: i % 4 is the column and i / 4 the row, so i = 13 goes to
            // column 1, row 3. The event title is the only text line.
            for (int i = 0; i < 40 && printed < codes.Count; i++, printed++)
            {
                DrawCode(e.Graphics, new RectangleF(r.Left + i % 4 * w, r.Top + i / 4 * h, w, h), codes[printed], GlobalCache.CurrentEvent.Title);
            }
            e.HasMorePages = printed < codes.Count;
            // The preview and a print from it each run the document from its first page.
            if (!e.HasMorePages)
                printed = 0;
        }

        // Mono's preview needs an installed printer (CUPS); without one it would hang.
        internal static void Preview(IWin32Window owner, PrintDocument document)
        {
            // Shows a notice and returns without a preview when PrinterSettings names no usable
            // printer.
            if (!document.PrinterSettings.IsValid)
            {
                MessageBox.Show(owner, "没有找到打印机，请先安装打印机", "提示");
                return;
            }
            // The using block disposes the dialog once ShowDialog returns.
            using (var dlg = new PrintPreviewDialog { Document = document, Width = 900, Height = 700 })
            {
                dlg.ShowDialog(owner);
            }
        }

        // One cut-out cell: the lines of text at the top (the first in bold), the barcode, the code;
        // text sizes follow the cell height.
        internal static void DrawCode(Graphics g, RectangleF r, string code, params string[] lines)
        {
            var center = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            // The base size is a tenth of the cell height, capped at 16. A 100-high cell gives 10
            // for the bold line, 7.5 for the other lines and 11 for the digits.
            float size = Math.Min(r.Height / 10f, 16f);
            using (var pen = new Pen(Color.Silver) { DashStyle = DashStyle.Dash })
            using (var bold = new Font("宋体", size, FontStyle.Bold))
            using (var small = new Font("宋体", size * 0.75f))
            using (var big = new Font("宋体", size * 1.1f, FontStyle.Bold))
            {
                // The dashed silver border marks where to cut.
                g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                float y = r.Y + 4;
                for (int i = 0; i < lines.Length; i++)
                {
                    Font f = i == 0 ? bold : small;
                    g.DrawString(lines[i] ?? "", f, Brushes.Black, new RectangleF(r.X + 4, y, r.Width - 8, f.GetHeight(g)), center);
                    // y moves past each line plus 2, so the barcode area starts below the last
                    // text line.
                    y += f.GetHeight(g) + 2;
                }
                float bottom = r.Bottom - big.GetHeight(g) - 4;
                // The barcode is at most 180 wide, leaving at least 12 on each side, and at most
                // 60 high. It is centred and ends 2 above the digits. If the text fills the cell,
                // h drops to zero or below and DrawBarcode draws nothing.
                float w = Math.Min(r.Width - 24, 180), h = Math.Min(bottom - y - 4, 60);
                DrawBarcode(g, code ?? "", new RectangleF(r.X + (r.Width - w) / 2, bottom - h - 2, w, h));
                g.DrawString(code ?? "", big, Brushes.Black, new RectangleF(r.X, bottom, r.Width, big.GetHeight(g)), center);
            }
        }

        // Interleaved 2 of 5 (digits only, paired; an odd count gets a leading 0): n = narrow, w = wide (3×).
        static readonly string[] I25 = { "nnwwn", "wnnnw", "nwnnw", "wwnnn", "nnwnw", "wnwnn", "nwwnn", "nnnww", "wnnwn", "nwnwn" };

        static void DrawBarcode(Graphics g, string code, RectangleF r)
        {
            // An empty or non-digit code, or a height of zero or less, draws no bars; DrawCode
            // still prints the code as text.
            if (code.Length == 0 || !code.All(char.IsDigit) || r.Height <= 0)
                return;
            if (code.Length % 2 == 1)
                code = "0" + code;
            // This is the start pattern. Each digit pair then adds ten elements, the first digit's
            // pattern on the bars and the second's on the spaces between them, and wnn closes the
            // code.
            string bars = "nnnn";
            for (int i = 0; i < code.Length; i += 2)
                for (int k = 0; k < 5; k++)
                    bars += I25[code[i] - '0'][k].ToString() + I25[code[i + 1] - '0'][k];
            bars += "wnn";
            // A narrow element is one unit and a wide one is three. Every digit pattern has two
            // wide and three narrow elements, which makes 9 units. So 12345, padded to 012345,
            // needs 4 + 54 + 5 = 63 units, and at 180 wide one unit is about 2.86.
            float unit = r.Width / bars.Sum(c => c == 'w' ? 3 : 1), x = r.X;
            for (int i = 0; i < bars.Length; i++)
            {
                float bw = (bars[i] == 'w' ? 3 : 1) * unit;
                // Even positions are bars; odd positions are spaces that only move x forward.
                if (i % 2 == 0)
                    g.FillRectangle(Brushes.Black, x, r.Y, bw, r.Height);
                x += bw;
            }
        }
    }
}
