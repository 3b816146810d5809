/*
 * Lists one scan spot's scan records in a table. The caller sets logs and ClSpot before the form
 * loads. Load builds six columns and adds one row per log, taking time, name and sign-in code from
 * the log and contact details from the imported user with the same JoinId. A count line below
 * gives visits and distinct people.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using Lephone.Data;
using XPTable.Models;

namespace talvoZo
{
    public partial class FormScanUsers : FormBase
    {
        /// <summary>
        /// Must be set before Load, which reads every entry.
        /// </summary>
        public IList<CLScanLog> logs;
        public CLSpot ClSpot;

        public FormScanUsers()
        {
            InitializeComponent();
            SetupRegion();
        }

        private void FormScanUsers_Load(object sender, EventArgs e)
        {
            RefreshTopInfo();
            lblTitle.Text = "扫描点明细：" + ClSpot.Title;
            var cm = new ColumnModel();
            tbl.ColumnModel = cm;
            tbl.TableModel = new TableModel { RowHeight = 30 };
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
            cm.Columns.Add(new TextColumn("时间", 150));
            cm.Columns.Add(new TextColumn("姓名", 100));
            cm.Columns.Add(new TextColumn("签到码", 90));
            cm.Columns.Add(new TextColumn("手机", 110));
            cm.Columns.Add(new TextColumn("分组", 100));
            cm.Columns.Add(new TextColumn("公司", 220));
            foreach (var log in logs)
            {
                // Anonymous codes (JoinId 0) have no local attendee: their contact cells stay empty.
                var user = CLImportUser.FindOne(CK.K["JoinId"] == log.JoinId) ?? CLImportUser.New;
                tbl.TableModel.Rows.Add(new Row(new[] { new Cell(log.AddTime.ToString()), new Cell(log.RealName), new Cell(log.SignInCode),
                    new Cell(user.Mobile), new Cell(user.UserGroup), new Cell(user.Company) }));
            }
            // Visits count every log; people count distinct sign-in codes, so codes A, A and B
            // give "共3人次，2人".
            lblCount.Text = string.Format("共{0}人次，{1}人", logs.Count, logs.Select(l => l.SignInCode).Distinct().Count());
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Leaving by the back link returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
