/*
 * Lists the current event's send history. Load builds a five-column table. Shown then fetches the
 * records from the server with a GET in a background worker behind the loading box. It adds one
 * row per record and sums the recipient counts and prices into a summary line. On any failure the
 * table stays empty, and its NoItemsText is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using XPTable.Models;
using _31AppsLib.Classes;
using _31AppsLib.Classes._OAuth;

namespace talvoZo
{
    public partial class FormSendHistory : FormBase
    {
        public FormSendHistory()
        {
            InitializeComponent();
        }

        private void FormSendHistory_Load(object sender, EventArgs e)
        {
            // The column widths sum to 770, which fits the 780-wide table.
            tbl.ColumnModel = new ColumnModel();
            tbl.TableModel = new TableModel { RowHeight = 30 };
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridLineStyle = GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
            tbl.ColumnModel.Columns.Add(new TextColumn("发送时间", 130));
            tbl.ColumnModel.Columns.Add(new TextColumn("类型", 60));
            tbl.ColumnModel.Columns.Add(new TextColumn("人数", 50));
            tbl.ColumnModel.Columns.Add(new TextColumn("费用(元)", 60));
            tbl.ColumnModel.Columns.Add(new TextColumn("内容", 470));
        }

        private void FormSendHistory_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // Stays null when the request throws or the server reports failure; in either case the
            // form returns early at the check after the loading box.
            JArray list = null;
            var worker = CreateBackgroundWorker();
            worker.DoWork += (s, a) =>
            {
                worker.ReportProgress(0, "获取发送记录...");
                try
                {
                    var p = new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
                    // The same parameter goes into the signed URI and into the request itself.
                    var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/GetSendHistoryHandler.ashx"), HttpMethod.GET, p);
                    var json = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.GET, p));
                    // The server's error text is shown, and list stays null.
                    if (!(bool)json["success"])
                    {
                        ShowMessageBoxInThread((string)json["data"]["error"]);
                        return;
                    }
                    list = (JArray)json["data"];
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                }
            };
            worker.RunWorkerAsync();
            ShowLoading();
            if (list == null)
            {
                return;
            }
            // Totals are whole numbers. For example, records with Count 10 and 5 and Price 1 and 2
            // give 2 sends, 15 recipients and 3 in all.
            int count = 0, price = 0;
            foreach (var t in list)
            {
                var row = new Row();
                // SendTime is converted to a DateTime and shown to the minute.
                row.Cells.Add(new Cell(((DateTime)t["SendTime"]).ToString("yyyy-MM-dd HH:mm")));
                // Any Type other than "sms" is shown with the second label.
                row.Cells.Add(new Cell((string)t["Type"] == "sms" ? "短信" : "电子码"));
                row.Cells.Add(new Cell(t["Count"].ToString()));
                row.Cells.Add(new Cell(t["Price"].ToString()));
                row.Cells.Add(new Cell((string)t["Content"]));
                tbl.TableModel.Rows.Add(row);
                count += (int)t["Count"];
                price += (int)t["Price"];
            }
            lblCount.Text = string.Format("共发送{0}次，{1}人次，合计{2}元", list.Count, count, price);
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }
    }
}
