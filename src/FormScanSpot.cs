/*
 * Shows the current event's check-in spots in a table and lets the user add, edit, delete, export
 * and print them, and switch one server-side event setting with a check box. When the form is
 * shown, a background worker refreshes the remote spot and file lists and reads that setting. It
 * then invokes LoadDone on the UI thread, which reads the local CLSpot records for the event and
 * fills both the spots list and the table. The spots list and the table rows are kept in the same
 * order, because clicks on a row index straight into spots. Export and print both write the spots
 * through ExportToFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using Lephone.Data;
using _31AppsLib.Classes.Entity;
using XPTable.Models;
using Excel = Microsoft.Office.Interop.Excel;
using XlsCell = ExcelLibrary.SpreadSheet.Cell;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public class FormScanSpot : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Label lblTips;
        private XPTable.Models.Table tbl;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnPrintCodes;
        private System.Windows.Forms.Button btnPrintCardCodes;
        private System.Windows.Forms.CheckBox checkBoxUseBackupCode;
        private System.Windows.Forms.Button btnManual;

        /// <summary>
        /// Set by LoadDone and changed only alongside the table, so that entry i always describes
        /// table row i.
        /// </summary>
        IList<CLSpot> spots;

        /// <summary>
        /// Must be set before the form loads: FormScanSpot_Load reads it to pick the visible
        /// buttons, and btnNext_Click passes it on to the import form.
        /// </summary>
        public bool IsWizard;
        public FormScanSpot()
        {
            InitializeComponent();
            SetupRegion();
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
        /// panelMain and toolTipMain are not declared in this class, so they come from FormBase.
        /// The table's columns are not defined here; FormScanSpot_Load builds them.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder columnBinder = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer = new XPTable.Renderers.DragDropRenderer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbl = new XPTable.Models.Table();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnPrintCodes = new System.Windows.Forms.Button();
            this.btnPrintCardCodes = new System.Windows.Forms.Button();
            this.checkBoxUseBackupCode = new System.Windows.Forms.CheckBox();
            this.btnManual = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnManual);
            this.panelMain.Controls.Add(this.checkBoxUseBackupCode);
            this.panelMain.Controls.Add(this.btnPrintCardCodes);
            this.panelMain.Controls.Add(this.btnPrintCodes);
            this.panelMain.Controls.Add(this.btnExport);
            this.panelMain.Controls.Add(this.btnNext);
            this.panelMain.Controls.Add(this.btnPrint);
            this.panelMain.Controls.Add(this.btnAdd);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(20, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 0;
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(18, 35);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 1;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(65, 31);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(93, 16);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "签到点设置";
            // 
            // tbl
            // 
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = columnBinder;
            dragDropRenderer.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new System.Drawing.Point(54, 75);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "会议至少需要包含一个默认签到点";
            this.tbl.Size = new System.Drawing.Size(732, 284);
            this.tbl.TabIndex = 3;
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.DimGray;
            this.lblTips.Location = new System.Drawing.Point(129, 361);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(599, 12);
            this.lblTips.TabIndex = 4;
            this.lblTips.Text = "一般一位扫描人员半小时可以签到200人，签到人员只能使用签到点编号及密码登录，登录后只能进行签到操作。";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = global::talvoZo.Properties.Resources.pic21;
            this.btnAdd.Location = new System.Drawing.Point(301, 449);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(181, 43);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Image = global::talvoZo.Properties.Resources.pic22;
            this.btnPrint.Location = new System.Drawing.Point(187, 386);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(117, 32);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Image = global::talvoZo.Properties.Resources.next;
            this.btnNext.Location = new System.Drawing.Point(605, 449);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(181, 43);
            this.btnNext.TabIndex = 27;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Image = global::talvoZo.Properties.Resources.pic23;
            this.btnExport.Location = new System.Drawing.Point(54, 386);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(117, 32);
            this.btnExport.TabIndex = 28;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "扫描点列表.xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // btnPrintCodes
            // 
            this.btnPrintCodes.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintCodes.FlatAppearance.BorderSize = 0;
            this.btnPrintCodes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintCodes.Image = global::talvoZo.Properties.Resources.btnPrintCode;
            this.btnPrintCodes.Location = new System.Drawing.Point(414, 386);
            this.btnPrintCodes.Name = "btnPrintCodes";
            this.btnPrintCodes.Size = new System.Drawing.Size(117, 32);
            this.btnPrintCodes.TabIndex = 29;
            this.toolTipMain.SetToolTip(this.btnPrintCodes, "打印不记名的纯数字电子码，用于现场随机匹配，发放胸牌时不需要现场寻找对应的胸牌");
            this.btnPrintCodes.UseVisualStyleBackColor = false;
            this.btnPrintCodes.Click += new System.EventHandler(this.btnPrintCodes_Click);
            // 
            // btnPrintCardCodes
            // 
            this.btnPrintCardCodes.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintCardCodes.FlatAppearance.BorderSize = 0;
            this.btnPrintCardCodes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintCardCodes.Image = global::talvoZo.Properties.Resources.PrintCard;
            this.btnPrintCardCodes.Location = new System.Drawing.Point(538, 386);
            this.btnPrintCardCodes.Name = "btnPrintCardCodes";
            this.btnPrintCardCodes.Size = new System.Drawing.Size(172, 32);
            this.btnPrintCardCodes.TabIndex = 30;
            this.toolTipMain.SetToolTip(this.btnPrintCardCodes, "二维码中包含用户名片信息，可以用第三方名片扫描软件进行扫描交换名片");
            this.btnPrintCardCodes.UseVisualStyleBackColor = false;
            this.btnPrintCardCodes.Click += new System.EventHandler(this.btnPrintCardCodes_Click);
            // 
            // checkBoxUseBackupCode
            // 
            this.checkBoxUseBackupCode.AutoSize = true;
            this.checkBoxUseBackupCode.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBoxUseBackupCode.Location = new System.Drawing.Point(620, 32);
            this.checkBoxUseBackupCode.Name = "checkBoxUseBackupCode";
            this.checkBoxUseBackupCode.Size = new System.Drawing.Size(166, 18);
            this.checkBoxUseBackupCode.TabIndex = 36;
            this.checkBoxUseBackupCode.Text = "签到时匹配胸卡电子码";
            this.checkBoxUseBackupCode.UseVisualStyleBackColor = true;
            this.checkBoxUseBackupCode.Click += new System.EventHandler(this.checkBoxUseBackupCode_Click);
            // 
            // btnManual
            // 
            this.btnManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManual.BackColor = System.Drawing.Color.Transparent;
            this.btnManual.FlatAppearance.BorderSize = 0;
            this.btnManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManual.Image = global::talvoZo.Properties.Resources.pic35;
            this.btnManual.Location = new System.Drawing.Point(716, 387);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(70, 31);
            this.btnManual.TabIndex = 37;
            this.btnManual.UseVisualStyleBackColor = false;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // FormScanSpot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormScanSpot";
            this.Text = "签到点管理";
            this.Load += new System.EventHandler(this.FormScanSpot_Load);
            this.Shown += new System.EventHandler(this.FormScanSpot_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.ResumeLayout(false);
        }

        #region 添加
        /// <summary>
        /// Prefills a new spot with a placeholder login id, the current event id and the Normal
        /// type, then opens the editor owned by this form and hides this form.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var frmEdit = new FormSpotEdit();
            frmEdit.spot = CLSpot.New;
            frmEdit.spot.LoginId = "系统自动生成";
            frmEdit.spot.EventId = GlobalCache.CurrentEvent.EventId;
            frmEdit.spot.SpotType = HYEnum.ScanSpotType.Normal;
            frmEdit.Show(this);
            this.Hide();

        }
        /// <summary>
        /// Adds to spots and to the table together, so the row index used in tbl_CellClick still
        /// finds the matching spot.
        /// </summary>
        public void AddNewSpotToTable(CLSpot spot)
        {
            this.spots.Add(spot);
            Row row = new Row();
            row.Cells.Add(new Cell(spot.LoginId));
            row.Cells.Add(new Cell(spot.Password));
            row.Cells.Add(new Cell(spot.Title));
            row.Cells.Add(new Cell(spot.Names));
            row.Cells.Add(new Cell(spot.SpotType.EnumToString()));

            // Columns 5 and 6 hold the edit and delete labels, which tbl_CellClick tells apart
            // only by column index.
            var cell = new Cell("修改", Color.Red, Color.Transparent, null);
            cell.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(cell);

            cell = new Cell("删除", Color.Red, Color.Transparent, null);
            cell.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(cell);
            this.tbl.TableModel.Rows.Add(row);
        }
        #endregion

        #region 加载
        /// <summary>
        /// The network calls run on a worker so the form can paint first; LoadDone hides the
        /// loading display when it finishes.
        /// </summary>
        private void FormScanSpot_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();

            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
            ShowLoading();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, after the worker has fetched the remote lists. It
        /// replaces spots as a whole and then adds one row per spot, built with the same cell order
        /// as AddNewSpotToTable.
        /// </summary>
        private void LoadDone()
        {
            spots = CLSpot.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
            foreach (var spot in spots)
            {
                Row row = new Row();
                row.Cells.Add(new Cell(spot.LoginId));
                row.Cells.Add(new Cell(spot.Password));
                row.Cells.Add(new Cell(spot.Title));
                row.Cells.Add(new Cell(spot.Names));
                row.Cells.Add(new Cell(spot.SpotType.EnumToString()));

                var cell = new Cell("修改", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = ColumnAlignment.Center;
                row.Cells.Add(cell);

                cell = new Cell("删除", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = ColumnAlignment.Center;
                row.Cells.Add(cell);
                this.tbl.TableModel.Rows.Add(row);


            }

            HideLoading();
        }

        /// <summary>
        /// Runs on a background thread, so every control change goes through Invoke. The order is:
        /// remote spot list, remote file list, tracking flag, then LoadDone. Any exception skips
        /// LoadDone.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取扫描点信息...");
            try
            {
                CLSpot.GetRemoteSpotList();
                CLSpotFile.GetRemoteFileList();

                var eid = new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
                Uri uri = OAuthBase.BuildServiceCallUri(
                    OAuthBase.BuildUri("/event/signIn/GetEventUseUserTrackingHandler.ashx"), HttpMethod.GET, eid);
                string json = HttpHelper.GetUrlContent(uri, HttpMethod.GET);

                var obj = JObject.Parse(json);

                // A reply whose success flag is false is a failure and data.error is shown. On
                // success, data is read as a bool. A reply that is not JSON throws in Parse and is
                // reported as a network error.
                if (!(bool)obj["success"])
                {
                    ShowMessageBoxInThread((string)obj["data"]["error"]);
                }
                else
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Setting Checked from code does not raise Click, so this does not start
                        // checkBoxUseBackupCode_Click and resave the value.
                        this.checkBoxUseBackupCode.Checked = (bool)obj["data"];
                    }));
                }



                // Also reached after a false success flag, so the table still loads once the error
                // message has been shown.
                this.Invoke(new MethodInvoker(LoadDone));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        #endregion

        #region 修改

        /// <summary>
        /// Finds the first row whose column 0 equals the spot's LoginId and rewrites columns 1 to
        /// 4. If no row matches, the table stays as it is, and the spots list is never touched
        /// here.
        /// </summary>
        public void UpdateSpotInTable(CLSpot spot)
        {
            foreach (Row row in tbl.TableModel.Rows)
            {
                if (row.Cells[0].Text == spot.LoginId)
                {
                    row.Cells[1].Text = spot.Password;
                    row.Cells[2].Text = spot.Title;
                    row.Cells[3].Text = spot.Names;
                    row.Cells[4].Text = spot.SpotType.EnumToString();
                    break;
                }
            }
        }


        #endregion

        /// <summary>
        /// Column 5 opens the editor on the existing spot object. Column 6 deletes the spot. Both
        /// use e.Row as an index into spots.
        /// </summary>
        private void tbl_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            if (e.Column == 5)
            {
                var spot = spots[e.Row];
                var frmEdit = new FormSpotEdit();
                frmEdit.spot = spot;
                frmEdit.Show(this);

                this.Hide();
            }
            else if (e.Column == 6)
            {
                // Checked before asking for confirmation, so the last remaining spot can never be
                // deleted.
                if (spots.Count <= 1)
                {
                    MessageBox.Show(this, "您需要保留至少一个签到点", "提示");
                    return;
                }

                if (MessageBox.Show(this, "您确定要删除该签到点？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CLSpot spot = spots[e.Row];

                    // The server delete runs in the background with the SpotId. The row, the list
                    // entry and the local record are removed at once, without waiting for the
                    // worker.
                    BackgroundWorker worker = CreateBackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(worker_DoWorkDelete);
                    worker.RunWorkerAsync(spot.SpotId);

                    // The row and the list entry are removed together so that the row indexes stay
                    // aligned with spots.
                    tbl.TableModel.Rows.RemoveAt(e.Row);
                    spots.Remove(spot);
                    spot.Delete();
                }
            }
        }

        /// <summary>
        /// Sends the spot id as the "sid" parameter. The content of the reply is not read.
        /// </summary>
        void worker_DoWorkDelete(object sender, DoWorkEventArgs e)
        {
            var p = new KeyValuePair<string, string>("sid", e.Argument.ToString());
            Uri uri = OAuthBase.BuildServiceCallUri(
                       OAuthBase.BuildUri("/event/signIn/DeleteScanSpotHandler.ashx"), HttpMethod.GET, p);
            HttpHelper.GetUrlContent(uri, HttpMethod.GET, p);
        }

        /// <summary>
        /// Needs Owner to be set, because the form that opened this one is shown again before this
        /// one closes.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }

        /// <summary>
        /// The import form is owned by this form's owner rather than by this form, so it outlives
        /// the Close that follows.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            var frmImport = new FormImportUsers();
            frmImport.IsWizard = IsWizard;
            frmImport.Show(this.Owner);
            this.Close();
        }

        /// <summary>
        /// The seven columns follow the cell order used by AddNewSpotToTable and LoadDone. In
        /// wizard mode the print-code, card-code and manual buttons are hidden; otherwise the Next
        /// button is hidden.
        /// </summary>
        private void FormScanSpot_Load(object sender, EventArgs e)
        {
            ColumnModel columnmodel = new ColumnModel();
            TableModel tablemodel = new TableModel();
            tablemodel.RowHeight = 30;

            tbl.ColumnModel = columnmodel;
            tbl.TableModel = tablemodel;

            tbl.CellClick += new XPTable.Events.CellMouseEventHandler(tbl_CellClick);


            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridLineStyle = GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(200, 200, 200);

            columnmodel.Columns.Add(new TextColumn("编号", 120));
            columnmodel.Columns.Add(new TextColumn("密码", 120));
            columnmodel.Columns.Add(new TextColumn("名称", 148));
            columnmodel.Columns.Add(new TextColumn("负责人", 160));
            columnmodel.Columns.Add(new TextColumn("用途", 60));
            columnmodel.Columns.Add(new TextColumn("", 60));
            columnmodel.Columns.Add(new TextColumn("", 60));


            if (!IsWizard)
            {
                btnNext.Visible = false;
            }
            else
            {
                btnPrintCardCodes.Visible = false;
                btnPrintCodes.Visible = false;
                btnManual.Visible = false;
            }
        }

        /// <summary>
        /// Deletes any existing file, then writes a header in row 0 and one spot per row from row
        /// 1. Example: with 3 spots, rows 1 to 3 hold data and rows 4 to 200 get empty cells in
        /// column 0. With more than 199 spots the padding loop does not run. The width of 4000 is
        /// set for columns 0 through 3.
        /// </summary>
        private void ExportToFile(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            var wk = new ExcelLibrary.SpreadSheet.Workbook();
            var ws = new ExcelLibrary.SpreadSheet.Worksheet("签到点");
            ws.Cells[0, 0] = new XlsCell("编号");
            ws.Cells[0, 1] = new XlsCell("密码");
            ws.Cells[0, 2] = new XlsCell("名称");
            ws.Cells[0, 3] = new XlsCell("负责人");
            ws.Cells[0, 4] = new XlsCell("用途");

            int row = 1;
            foreach (var spot in spots)
            {
                ws.Cells[row, 0] = new XlsCell(spot.LoginId);
                ws.Cells[row, 1] = new XlsCell(spot.Password);
                ws.Cells[row, 2] = new XlsCell(spot.Title);
                ws.Cells[row, 3] = new XlsCell(spot.Names);
                ws.Cells[row, 4] = new XlsCell(spot.SpotType.EnumToString());
                row++;
            }

            while (row <= 200)
            {
                ws.Cells[row++, 0] = new XlsCell(null);
            }

            ws.Cells.ColumnWidth[0, 3] = 4000;
            wk.Worksheets.Add(ws);

            wk.Save(file);
        }
        /// <summary>
        /// Cancelling the dialog does nothing. Any write error is logged and its message is shown.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    string file = this.saveFileDialog.FileName;
                    ExportToFile(file);

                    MessageBox.Show(this, "文件导出成功", "提示", MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    LogHelper.SaveException(ex);
                    MessageBox.Show(this, ex.Message, "错误");
                }
            }
        }

        /// <summary>
        /// Writes to a fixed file name in the temp folder, which is replaced each time. It then
        /// opens the file read-only in a visible Excel instance through COM and shows a print
        /// preview of sheet 1, since COM collections start at 1. Any failure, including opening
        /// Excel, ends in the catch.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string file = Path.Combine(System.IO.Path.GetTempPath(), "签到点.xls");
                ExportToFile(file);

                var objExcel = new Excel.ApplicationClass();
                objExcel.Visible = true;
                object miss = System.Reflection.Missing.Value;
                Excel._Workbook xBk = objExcel.Workbooks.Open(file, 0, true, 5, miss, miss, true,
                            Excel.XlPlatform.xlMacintosh, miss, false, false, miss, false, miss, miss);
                Excel._Worksheet xSt = xBk.Worksheets[1] as Excel._Worksheet;

                xSt.PrintPreview();

                xSt = null;
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                MessageBox.Show(this, ex.Message, "错误");
            }
        }

        /// <summary>
        /// Same pattern as the editor: the new form is owned by this one, and this one is hidden
        /// rather than closed.
        /// </summary>
        private void btnPrintCodes_Click(object sender, EventArgs e)
        {
            var frm = new FormPrintCodes();
            frm.Show(this);
            this.Hide();
        }

        private void btnPrintCardCodes_Click(object sender, EventArgs e)
        {
            var frm = new FormPrintCardCodes();
            frm.Show(this);
            this.Hide();
        }

        /// <summary>
        /// When Click fires, Checked already holds the new state, so that state is what gets sent
        /// to the server.
        /// </summary>
        private void checkBoxUseBackupCode_Click(object sender, EventArgs e)
        {
            var useCode = this.checkBoxUseBackupCode.Checked;
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWorkTracking);
            worker.RunWorkerAsync(useCode);

            ShowLoading();
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            var frm = new FormManual();
            frm.Show(this);
            this.Hide();
        }

        /// <summary>
        /// Sends the event id and the flag as "True" or "False". The local event is changed and
        /// saved only after the server reports success; on a false success flag the box is reverted
        /// and the server's error is shown.
        /// </summary>
        void worker_DoWorkTracking(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "保存设置...");
            try
            {
                var useCode = (bool)e.Argument;

                var eid = new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
                var track = new KeyValuePair<string, string>("track", useCode.ToString());
                Uri uri = OAuthBase.BuildServiceCallUri(
                    OAuthBase.BuildUri("/event/signIn/SaveEventUseUserTrackingHandler.ashx"), HttpMethod.GET, eid, track);
                string json = HttpHelper.GetUrlContent(uri, HttpMethod.GET);

                var obj = JObject.Parse(json);

                if (!(bool)obj["success"])
                {
                    // Marshalled to the UI thread; setting Checked here does not raise Click, so
                    // it does not send a second save.
                    this.Invoke(new MethodInvoker(() => this.checkBoxUseBackupCode.Checked = !useCode));
                    ShowMessageBoxInThread((string)obj["data"]["error"]);
                    return;
                }

                GlobalCache.CurrentEvent.UseUserTracking = useCode;
                GlobalCache.CurrentEvent.Save();
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                // The box shows the setting that was kept.
                this.Invoke(new MethodInvoker(() => this.checkBoxUseBackupCode.Checked = !(bool)e.Argument));
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }
    }
}
