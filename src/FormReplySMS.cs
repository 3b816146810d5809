/*
 * Lists the SMS replies received on the account's reply code and lets the operator filter, answer,
 * toggle the up-wall flag on, delete, export or print them. On first show a background worker asks
 * the server for the reply code. LoadDone then either shows the apply panel (no code yet) or loads
 * the stored replies into the table. A one-minute timer and the reload button repeat the fetch.
 * Every network call runs in a BackgroundWorker and hands UI work back through Invoke to a *Done
 * method or to Search. The fields code, smss and currentSMS are shared between these threads, and
 * table columns are addressed by their fixed position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Common;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;
using Lephone.Data;
using XPTable.Models;
using Lephone.Data.Definition;
using Newtonsoft.Json.Linq;
using ExcelLibrary.SpreadSheet;
using _OAuth = _31AppsLib.Classes._OAuth;
using Cell = XPTable.Models.Cell;
using Row = XPTable.Models.Row;

namespace talvoZo
{
    public partial class FormReplySMS : FormBase
    {
        public FormReplySMS()
        {
            InitializeComponent();
            SetupRegion();
        }

        /// <summary>
        /// Replies last loaded by ReloadTable, sorted on ReplyId and narrowed by any search filter.
        /// Export and the timer read it. It stays null until the first load.
        /// </summary>
        private IList<CLUserReplySMS> smss;
        /// <summary>
        /// Reply code from the server. It is null until worker_DoWork or worker_DoWorkCreate sets
        /// it, and CodeId &gt; 0 means a number is open. ReloadTable and Search dereference it.
        /// </summary>
        private CLReplySMSCode code;
        /// <summary>
        /// Message of the last clicked row. Each action worker and its Done method both read it, so
        /// they act on whichever row was clicked last.
        /// </summary>
        private CLUserReplySMS currentSMS;
        // The row of currentSMS now, as a refresh may rebuild the rows between a click and its end.
        private int currentRow => tbl.TableModel.Rows.First(r => ((CLUserReplySMS)r.Tag).ReplyId == currentSMS.ReplyId).Index;

        private void FormReplySMS_Load(object sender, EventArgs e)
        {
            AgentControl.ChangeControl(lblOpenTips);
            this.Maxmizeable = true;

            ColumnModel cmodel = new ColumnModel();
            TableModel tmodel = new TableModel();
            tmodel.RowHeight = 40;
            
            tbl.ColumnModel = cmodel;
            tbl.TableModel = tmodel;
            tbl.CellClick += new XPTable.Events.CellMouseEventHandler(tbl_CellClick);
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridLineStyle = GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
            
            // Column order is fixed. AddRow fills cells in this order, tbl_CellClick treats
            // columns 5, 6 and 7 as reply, up-wall and delete, and ReplyDone and UpWallDone write
            // cells 4 and 6.
            cmodel.Columns.Add(new TextColumn("时间", 120));
            cmodel.Columns.Add(new TextColumn("手机", 120));
            cmodel.Columns.Add(new TextColumn("姓名", 80));
            cmodel.Columns.Add(new TextColumn("内容", 200));
            cmodel.Columns.Add(new TextColumn("回复", 200));
            cmodel.Columns.Add(new TextColumn("", 60));
            cmodel.Columns.Add(new TextColumn("", 60));
            cmodel.Columns.Add(new TextColumn("", 60));
        }

        private void FormReplySMS_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // Fetches the code and replies off the UI thread. LoadDone finishes the work on the UI
            // thread.
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync();

            ShowLoading();


            // Created on the UI thread, so Tick runs there and may start workers directly. The
            // interval is 60 000 ms; it stops when the form closes.
            Timer t = new Timer();
            t.Interval =  1000 * 60; //every minute
            t.Tick += new EventHandler(timer_Tick);
            t.Start();
            FormClosed += delegate { t.Stop(); };
        }


        void timer_Tick(object sender, EventArgs e)
        {
            // Stays 0 when nothing has loaded yet or the list is empty. The tick may fire before
            // the first worker has set smss.
            long lastId = 0;
            if(smss!=null&& smss.Count>0)
            {
                lastId = smss[smss.Count - 1].ReplyId;
            }

            // Each tick starts a new worker, even if the previous one is still running.
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWorkTimerLoad;
            worker.RunWorkerAsync(lastId);
        }

        private void AddToTable(IList<CLUserReplySMS> list)
        {
            // Every list replaces every row, so an empty result leaves an empty table.
            tbl.TableModel.Rows.Clear();
            if (list.Count > 0)
            {
                foreach (CLUserReplySMS sms in list)
                {
                    AddRow(sms);
                }
            }
        }

        private void worker_DoWorkTimerLoad(object sender, DoWorkEventArgs e)
        {
            MethodInvoker runSearch = null;
            try
            {
                
                // This list is replaced when Search reloads smss from the local store, so the
                // table ends up showing stored rows filtered by the current search fields.
                smss = CLUserReplySMS.GetRemoteSmss(code);
                if (runSearch == null)
                {
                    runSearch = delegate
                    {
                        Search();
                    };
                }
                // Table rows may only be changed on the UI thread. Invoke blocks this worker until
                // Search has shown the stored replies with the current filters.
                this.Invoke(runSearch);
            }
            catch (Exception ex)
            {
                // Failures here are only logged, with no message box, and a failed tick leaves the
                // table as it was.
                LogHelper.SaveException(ex);
            }
        }

        private void ReloadTable()
        {
            ReloadTable(Condition.Empty);
        }

        private void ReloadTable(Condition con)
        {
            // Every load is scoped to the current ReplyCode, and Condition.Empty adds no further
            // filter. Search already includes ReplyCode, so its condition repeats that term
            // without changing the result.
            Condition oc = CK.K["ReplyCode"] == code.ReplyCode && con;
            // smss takes the query result, so a filtered search also narrows what export and print
            // write.
            smss = CLUserReplySMS.Find(oc, "ReplyId");
            AddToTable(smss);
        }
        
        private void AddRow(CLUserReplySMS sms)
        {
            Row row = new Row();
            row.Tag = sms;
            row.Cells.Add(new Cell(sms.SendTime.ToString()));
            row.Cells.Add(new Cell(sms.Mobile));
            // One lookup per row: the name comes from the imported users of the current event with
            // the same mobile, and is blank when none matches.
            Condition cnd = CK.K["EventId"] == GlobalCache.CurrentEvent.EventId && CK.K["Mobile"] == sms.Mobile;
            CLImportUser user = CLImportUser.FindOne(cnd);
            row.Cells.Add(new Cell(user!=null?user.RealName:""));
            row.Cells.Add(new Cell(sms.Content));
            row.Cells.Add(new Cell(sms.ReplyContent));
            Cell c = new Cell("回复", Color.Red, Color.Transparent,null);
            c.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(c);
            // The column 6 label depends on UpWall. UpWallDone rewrites it with the same rule
            // after each toggle.
            c = new Cell(sms.UpWall ? "取消大屏" : "上大屏", Color.Red, Color.Transparent, null);
            c.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(c);
            c = new Cell("删除", Color.Red, Color.Transparent, null);
            c.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(c);
            tbl.TableModel.Rows.Add(row);
        }

        private void LoadDone()
        {
            // CodeId of 0 or less means no reply number is open, so the apply panel covers the
            // list. This runs both after the first fetch and after worker_DoWorkCreate.
            if (code.CodeId > 0)
            {
                this.panelStart.Visible = false;
                lblTips.Text = "您的特服号码是：" + code.GetReplyCode();
                lblTips.Visible = true;
                btnSendMsg.Visible = true;
                // Reloads from the local store rather than using the smss just fetched.
                ReloadTable();
            }
            else
            {
                this.panelStart.Visible = true;
                this.panelStart.BringToFront();
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取特服号信息...");
            try
            {
                // Replies are fetched only when a code exists; otherwise smss keeps its value.
                code = CLReplySMSCodeLogic.Instance.GetRemoteSMSCode();
                if (code.CodeId > 0)
                {
                    smss = CLUserReplySMSLogic.Instance.GetRemoteSmss(code);
                }
                this.Invoke(new MethodInvoker(LoadDone));
            }
            catch (Exception ex)
            {
                // On failure LoadDone is not called, so neither the panel nor the table changes.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void tbl_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            // Each row carries its own message in Tag, as rows and smss can differ in order (header
            // sort).
            currentSMS = (CLUserReplySMS)tbl.TableModel.Rows[e.Row].Tag;
            // A click on columns 0–4 only records currentSMS.
            if (e.Column == 5)
            {
                lblReplyTitle.Text = "回复给：" + currentSMS.Mobile;
                this.txtReplyBox.Text = "";
                panelReply.Visible = true;
                panelReply.BringToFront();
            }
            else if (e.Column == 6)
            {
                //up wall
                BackgroundWorker worker = CreateBackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWorkUpWall);
                // The ReplyId is the worker's argument, which the worker sends as sid.
                worker.RunWorkerAsync(currentSMS.ReplyId);
                ShowLoading();
            }
            else if (e.Column == 7)
            {
                //delete
                BackgroundWorker worker = CreateBackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWorkDelete);
                worker.RunWorkerAsync(currentSMS.ReplyId);
                ShowLoading();
            }
        }

        /// <summary>
        /// Runs on the UI thread once the server call has returned. The table row and the message
        /// are removed from the table and from smss. The local record is then deleted.
        /// </summary>
        private void DeleteDone()
        {
            // currentRow matches by ReplyId. If no row carries that id, for example after a search
            // filtered it out, First throws.
            tbl.TableModel.Rows.RemoveAt(currentRow);
            smss.Remove(currentSMS);
            currentSMS.Delete();
        }

        private void worker_DoWorkDelete(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "删除消息...");

            KeyValuePair<string, string> sid = new KeyValuePair<string, string>("sid", e.Argument.ToString());
            Uri callUri = _OAuth.OAuthBase.BuildServiceCallUri
                (_OAuth.OAuthBase.BuildUri("/event/msg/DeleteReplySMSHandler.ashx"),
                _OAuth.HttpMethod.GET, sid);
            // The response body is not read. The local delete follows whenever this call returns
            // without throwing.
            _OAuth.HttpHelper.GetUrlContent(callUri,
                _OAuth.HttpMethod.GET, sid);
            this.Invoke(new MethodInvoker(DeleteDone));
        }

        private void UpWallDone()
        {
            // Toggled only after the server call returns. For example, UpWall false becomes true,
            // is saved, and the column 6 label switches to the cancel text.
            currentSMS.UpWall = !currentSMS.UpWall;
            currentSMS.Save();
            tbl.TableModel.Rows[currentRow].Cells[6].Text = currentSMS.UpWall?"取消大屏":"上大屏";
        }

        private void worker_DoWorkUpWall(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "更新消息...");

            KeyValuePair<string, string> sid = new KeyValuePair<string, string>("sid", e.Argument.ToString());
            Uri callUri = _OAuth.OAuthBase.BuildServiceCallUri
                (_OAuth.OAuthBase.BuildUri("/event/msg/UpWallReplySMSHandler.ashx"),
                _OAuth.HttpMethod.GET, sid);
            _OAuth.HttpHelper.GetUrlContent(callUri,
                _OAuth.HttpMethod.GET, sid);
            this.Invoke(new MethodInvoker(UpWallDone));
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Relies on the form having been shown with an owner, which is shown again before this
            // form closes.
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        private void ExportToFile(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            Workbook workbook = new Workbook();
            Worksheet worksheet = new Worksheet("短信");
            worksheet.Cells[0, 0] = new ExcelLibrary.SpreadSheet.Cell("时间");
            worksheet.Cells[0, 1] = new ExcelLibrary.SpreadSheet.Cell("手机");
            worksheet.Cells[0, 2] = new ExcelLibrary.SpreadSheet.Cell("姓名");
            worksheet.Cells[0, 3] = new ExcelLibrary.SpreadSheet.Cell("内容");
            worksheet.Cells[0, 4] = new ExcelLibrary.SpreadSheet.Cell("回复");

            int i = 1;
            // Rows follow smss, the last loaded and filtered list in ReplyId order, not the
            // on-screen sort.
            foreach (CLUserReplySMS sms in smss)
            {
                worksheet.Cells[i, 0] = new ExcelLibrary.SpreadSheet.Cell(sms.SendTime.ToString());
                worksheet.Cells[i, 1] = new ExcelLibrary.SpreadSheet.Cell(sms.Mobile);

                Condition cnd = CK.K["EventId"] == GlobalCache.CurrentEvent.EventId && CK.K["Mobile"] == sms.Mobile;
                CLImportUser user = CLImportUser.FindOne(cnd);

                worksheet.Cells[i, 2] = new ExcelLibrary.SpreadSheet.Cell(user != null ? user.RealName : "");
                worksheet.Cells[i, 3] = new ExcelLibrary.SpreadSheet.Cell(sms.Content);
                worksheet.Cells[i, 4] = new ExcelLibrary.SpreadSheet.Cell(sms.ReplyContent);
                i++;
            }

            // Pads column 0 with empty cells up to row 200. With 3 messages, rows 4 to 200 get
            // padding; with 200 or more, nothing is added.
            while (i <= 200)
            {
                worksheet.Cells[i++, 0] = new ExcelLibrary.SpreadSheet.Cell(null);
            }

            // One width is set for the five exported columns.
            worksheet.Cells.ColumnWidth[0, 4] = 4000;

            workbook.Worksheets.Add(worksheet);
            workbook.Save(file);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing is written if the dialog is cancelled.
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = this.saveFileDialog.FileName;
                ExportToFile(fileName);
                MessageBox.Show(this, "文件导出成功", "提示", MessageBoxButtons.OK);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                //数据库导出文件到临时文件夹

                String filePath = Path.Combine(Path.GetTempPath(), "用户短信.xls");
                // The same temp file name is overwritten on every print.
                ExportToFile(filePath);
                //启动excel
                Microsoft.Office.Interop.Excel.Application excelApplication = new Microsoft.Office.Interop.Excel.ApplicationClass();
                excelApplication.Visible = true;
                Object missing = System.Reflection.Missing.Value;

                // The workbook is opened read-only and not added to the recent-files list.
                Microsoft.Office.Interop.Excel.Workbook workbook = excelApplication.Workbooks.Open(filePath,
                        0, true, 5, missing, missing, true,
                        1, missing, false, false, missing, false, missing, missing);
                Microsoft.Office.Interop.Excel.Worksheet worksheet =
                    (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
                // Excel sheets are numbered from 1. Excel stays open and visible after the
                // preview.
                worksheet.PrintPreview(null);
                worksheet = null;
            }
            catch (Exception ex)
            {
                // Any failure, including Excel being unavailable for interop, is logged and its
                // message shown.
                LogHelper.SaveException(ex);
                MessageBox.Show(this, ex.Message, "错误");
            }
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            // 200 matches the balance floor stated in lblOpenTips. For example, a balance of 150
            // shows the configured OpenSMS message, while 200 goes straight to the request.
            if (GlobalCache.CurrentUser.Charge < 200)
            {
                String str = ConfigurationManager.GetSetting("OpenSMS");
                MessageBox.Show(this, str);

                // Agent clients only see the message. Other users get the charge form with a 200
                // minimum, and this form hides.
                if (!GlobalCache.CurrentUser.IsAgentClient)
                {
                    FormCharge frmCharge = new FormCharge();
                    frmCharge.MinAmount = 200;
                    frmCharge.Show(this);
                    this.Hide();
                }
            }
            else
            {
                BackgroundWorker worker = CreateBackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWorkCreate);
                worker.RunWorkerAsync();
                ShowLoading();
            }
        }

        private void worker_DoWorkCreate(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "申请特服号...");
            try
            {
                // The new code goes through LoadDone like a fetched one. No replies are fetched
                // here, so the table shows what the local store holds for that code.
                code = CLReplySMSCodeLogic.Instance.CreateRemoteSMSCode();
                this.Invoke(new MethodInvoker(LoadDone));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        private void Search()
        {
            // Filters combine with AND: ReplyCode always, Content containing the key when one is
            // typed, and SendTime between the pickers when the time box is checked.
            Condition cnd = CK.K["ReplyCode"] == code.ReplyCode;
            if (!string.IsNullOrEmpty(txtSearchKey.Text))
            {
                cnd = cnd && CK.K["Content"].MiddleLike(txtSearchKey.Text);
            }

            if (chkSearchTime.Checked)
            {
                // Both bounds are exclusive. dateToPicker shows only HH:mm, but its Value keeps
                // the date set by dateFromPicker_ValueChanged.
                cnd = cnd && CK.K["SendTime"].Gt(dateFromPicker.Value) && CK.K["SendTime"].Lt(dateToPicker.Value);
            }
            ReloadTable(cnd);
        }

        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Search();
        }

        private void txtSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                Search();
            }
        }

        private void dateFromPicker_ValueChanged(object sender, EventArgs e)
        {
            // Keeps a two-hour window. A start of 23:00 sets the end to 01:00 the next day, which
            // the end picker's HH:mm format hides. The end can still be edited on its own
            // afterwards.
            this.dateToPicker.Value = this.dateFromPicker.Value.AddHours(2);
        }

        private void btnSendMsg_Click(object sender, EventArgs e)
        {
            FormReplySMSSend frm = new FormReplySMSSend();
            frm.Show(this);
            // This form is hidden, not closed, while the send form is shown with it as owner.
            this.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.panelReply.Visible = false;
        }

        private void btnSendReply_Click(object sender, EventArgs e)
        {
            // Empty text is refused before any request is made.
            if (string.IsNullOrEmpty(txtReplyBox.Text))
            {
                MessageBox.Show(this, "请输入要回复的内容");
            }
            else
            {
                BackgroundWorker worker = CreateBackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWorkReply);
                worker.RunWorkerAsync(txtReplyBox.Text);
                ShowLoading();
            }
        }

        private void ReplyDone()
        {
            // Reads the text box again rather than the text passed to the worker, so the box must
            // not change while the request runs. The message is taken from its row again, which a
            // refresh may have rebuilt while the reply was typed.
            currentSMS = (CLUserReplySMS)tbl.TableModel.Rows[currentRow].Tag;
            // Saved locally only after the server accepted the reply, with the local clock as
            // ReplyTime.
            currentSMS.ReplyContent = txtReplyBox.Text;
            currentSMS.ReplyTime = DateTime.Now;
            currentSMS.Save();
            tbl.TableModel.Rows[currentRow].Cells[4].Text = txtReplyBox.Text;
            panelReply.Visible = false;
        }

        private void worker_DoWorkReply(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "回复消息...");

            List<KeyValuePair<string, string>> l = new List<KeyValuePair<string, string>>();
            // currentSMS is read here on the worker thread and again in ReplyDone, so both use the
            // message clicked last.
            l.Add(new KeyValuePair<string, string>("sid", currentSMS.ReplyId.ToString()));
            l.Add(new KeyValuePair<string, string>("content", e.Argument.ToString()));
            Uri callUri = _OAuth.OAuthBase.BuildServiceCallUri
                (_OAuth.OAuthBase.BuildUri("/event/msg/SendReplySMSReplyHandler.ashx"),
                _OAuth.HttpMethod.GET, l.ToArray());
            JObject jo = JObject.Parse(_OAuth.HttpHelper.GetUrlContent(callUri,
                _OAuth.HttpMethod.GET, l.ToArray()));
            // A refused reply (such as too low a balance) shows the server's reason and is not kept.
            if (!(bool)jo["success"])
            {
                // data.error holds the server's reason. ReplyDone is skipped, so the panel stays
                // open with the typed text.
                ShowMessageBoxInThread((string)jo["data"]["error"]);
                return;
            }
            this.Invoke(new MethodInvoker(ReplyDone));
        }

        private void txtReplyBox_TextChanged(object sender, EventArgs e)
        {
            // Counts UTF-16 characters, so each Chinese character counts as one. For example, 10
            // characters show (10/64).
            lblCount.Text = string.Format("({0}/64)", txtReplyBox.Text.Length);
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            // Unlike the timer, a manual reload calls ShowLoading and reports network errors.
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWorkReload);
            worker.RunWorkerAsync();
            ShowLoading();
        }

        private void worker_DoWorkReload(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取短信内容...");
            try
            {
                // Same fetch as the timer. Search then redraws from the local store with the
                // current filters.
                smss = CLUserReplySMS.GetRemoteSmss(code);

                this.Invoke(new MethodInvoker(Search));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }
    }
}
