/*
 * Shows sign-in statistics for the current event. When the form is shown, a background worker
 * fetches sign-in totals and per-spot scan counts from a remote handler. It saves each spot
 * locally and passes the results to the UI thread, which fills the two charts. It then pulls the
 * spot list, scan logs and users, and fills the spot table through ReloadSpots. Action cells in
 * that table export one spot's scan log, open a viewer or open an SMS form. A user search runs a
 * second worker that fills the user table, which the user export and print buttons read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using _31AppsLib.Classes;
using System.Windows.Forms.DataVisualization.Charting;
using Lephone.Data;
using _31AppsLib.Classes.Entity;
using XPTable.Events;
using System.IO;
using System.Collections;
using ExcelLibrary.SpreadSheet;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes._Pager;

namespace talvoZo
{
    /// <summary>
    /// Shows dalvevio totals, per-spot scan counts, a spot list with export, view and notice
    /// actions, and one user's scan history. All data is loaded once, when the form is shown.
    /// </summary>
    public class FormSignChart : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTotal;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartSpots;
        private System.Windows.Forms.Label labelTips;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private GroupedComboBox cmbSpotType;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// Spot grid; its eight columns are built in FormSignChart_Load and its rows come only from
        /// ReloadSpots.
        /// </summary>
        private XPTable.Models.Table tbl;
        private System.Windows.Forms.Button btnExportUser;
        private System.Windows.Forms.Button btnPrintUser;
        /// <summary>
        /// Grid of one user's scans, filled by SearchDone; ExportUserToFile reads its rows back by
        /// cell index.
        /// </summary>
        private XPTable.Models.Table tblUser;
        private System.Windows.Forms.LinkLabel linkLabelSearch;
        private _31AppsLib.Classes.TipTextBox txtSearch;
        /// <summary>
        /// One dialog is shared by all three export paths. SaveDownload sets its FileName to the
        /// spot title, and that name is still in place the next time another export opens the
        /// dialog.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

        /// <summary>
        /// Stays null until the load worker assigns it, and the null check in
        /// cmbSpotType_SelectedIndexChanged covers any selection change before then. The type
        /// filter replaces it, and tbl_CellClick indexes it by row number, so its order must match
        /// the rows ReloadSpots adds.
        /// </summary>
        IList<CLSpot> spots;

        /// <summary>
        /// Starts as an empty list so the Count checks in btnExportUser_Click and
        /// btnPrintUser_Click work before any search; SearchDone replaces it with each search
        /// result.
        /// </summary>
        IList<CLScanLog> logs = new List<CLScanLog>();

        public FormSignChart()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var chartArea1 = new ChartArea();
            var series1 = new Series();
            var title1 = new Title();
            var chartArea2 = new ChartArea();
            var series2 = new Series();
            var title2 = new Title();
            var dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            var dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            var dataSourceColumnBinder2 = new XPTable.Models.DataSourceColumnBinder();
            var dragDropRenderer2 = new XPTable.Renderers.DragDropRenderer();
            this.chartTotal = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartSpots = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.labelTips = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cmbSpotType = new GroupedComboBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.tbl = new XPTable.Models.Table();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.txtSearch = new _31AppsLib.Classes.TipTextBox();
            this.btnExportUser = new System.Windows.Forms.Button();
            this.btnPrintUser = new System.Windows.Forms.Button();
            this.tblUser = new XPTable.Models.Table();
            this.panel2 = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpots)).BeginInit();
            this.tab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblUser)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tab);
            this.panelMain.Controls.Add(this.panel2);
            // 
            // chartTotal
            // 
            chartArea1.Name = "ChartArea1";
            this.chartTotal.ChartAreas.Add(chartArea1);
            this.chartTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTotal.Location = new System.Drawing.Point(3, 3);
            this.chartTotal.Name = "chartTotal";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Pie;
            series1.CustomProperties = "PieLabelStyle=Outside, PieDrawingStyle=SoftEdge, PieLineColor=Navy";
            series1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            series1.IsVisibleInLegend = false;
            series1.Name = "Default";
            series1.Palette = ChartColorPalette.Fire;
            series1.ShadowOffset = 1;
            this.chartTotal.Series.Add(series1);
            this.chartTotal.Size = new System.Drawing.Size(786, 422);
            this.chartTotal.TabIndex = 0;
            this.chartTotal.Text = "签到用户统计";
            title1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            title1.Name = "Title1";
            title1.Text = "用户签到汇总";
            this.chartTotal.Titles.Add(title1);
            // 
            // chartSpots
            // 
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.Name = "ChartArea1";
            this.chartSpots.ChartAreas.Add(chartArea2);
            this.chartSpots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSpots.Location = new System.Drawing.Point(3, 3);
            this.chartSpots.Name = "chartSpots";
            series2.ChartArea = "ChartArea1";
            series2.CustomProperties = "PieLabelStyle=Outside, PieDrawingStyle=SoftEdge, PieLineColor=Navy";
            series2.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            series2.IsValueShownAsLabel = true;
            series2.IsVisibleInLegend = false;
            series2.Name = "Default";
            series2.Palette = ChartColorPalette.SemiTransparent;
            series2.ShadowOffset = 1;
            series2.XValueType = ChartValueType.String;
            series2.YValueType = ChartValueType.Int32;
            this.chartSpots.Series.Add(series2);
            this.chartSpots.Size = new System.Drawing.Size(786, 422);
            this.chartSpots.TabIndex = 1;
            this.chartSpots.Text = "签到用户统计";
            title2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            title2.Name = "Title1";
            title2.Text = "各签到点扫描统计";
            this.chartSpots.Titles.Add(title2);
            // 
            // labelTips
            // 
            this.labelTips.AutoSize = true;
            this.labelTips.Font = new System.Drawing.Font("新宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTips.Location = new System.Drawing.Point(68, 28);
            this.labelTips.Name = "labelTips";
            this.labelTips.Size = new System.Drawing.Size(93, 19);
            this.labelTips.TabIndex = 2;
            this.labelTips.Text = "签到统计";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(18, 33);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 32;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(20, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 31;
            // 
            // tab
            // 
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tab.Controls.Add(this.tabPage1);
            this.tab.Controls.Add(this.tabPage2);
            this.tab.Controls.Add(this.tabPage3);
            this.tab.Controls.Add(this.tabPage4);
            this.tab.Location = new System.Drawing.Point(20, 66);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(800, 454);
            this.tab.TabIndex = 33;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chartTotal);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(792, 428);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "签到总计";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chartSpots);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(792, 428);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "签到点分布";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cmbSpotType);
            this.tabPage3.Controls.Add(this.btnExport);
            this.tabPage3.Controls.Add(this.btnPrint);
            this.tabPage3.Controls.Add(this.tbl);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(792, 428);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "扫描点明细";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cmbSpotType
            // 
            this.cmbSpotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpotType.FormattingEnabled = true;
            this.cmbSpotType.GroupMember = "";
            this.cmbSpotType.Location = new System.Drawing.Point(19, 17);
            this.cmbSpotType.Name = "cmbSpotType";
            this.cmbSpotType.Size = new System.Drawing.Size(164, 22);
            this.cmbSpotType.TabIndex = 33;
            this.cmbSpotType.SelectedIndexChanged += new System.EventHandler(this.cmbSpotType_SelectedIndexChanged);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Image = Properties.Resources.pic23;
            this.btnExport.Location = new System.Drawing.Point(510, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(117, 32);
            this.btnExport.TabIndex = 32;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Image = Properties.Resources.pic22;
            this.btnPrint.Location = new System.Drawing.Point(659, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(117, 32);
            this.btnPrint.TabIndex = 31;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // tbl
            // 
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new System.Drawing.Point(19, 45);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "没有数据内容";
            this.tbl.Size = new System.Drawing.Size(757, 365);
            this.tbl.TabIndex = 30;
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.linkLabelSearch);
            this.tabPage4.Controls.Add(this.txtSearch);
            this.tabPage4.Controls.Add(this.btnExportUser);
            this.tabPage4.Controls.Add(this.btnPrintUser);
            this.tabPage4.Controls.Add(this.tblUser);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(792, 428);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "用户行为分析";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelSearch.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelSearch.Location = new System.Drawing.Point(194, 22);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSearch.TabIndex = 39;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // txtSearch
            // 
            this.txtSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.Location = new System.Drawing.Point(19, 17);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(169, 23);
            this.txtSearch.TabIndex = 38;
            this.txtSearch.TipColor = System.Drawing.Color.DimGray;
            this.txtSearch.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.TipText = "请输入用户的姓名或手机号";
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // btnExportUser
            // 
            this.btnExportUser.BackColor = System.Drawing.Color.Transparent;
            this.btnExportUser.FlatAppearance.BorderSize = 0;
            this.btnExportUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportUser.Image = Properties.Resources.pic23;
            this.btnExportUser.Location = new System.Drawing.Point(510, 7);
            this.btnExportUser.Name = "btnExportUser";
            this.btnExportUser.Size = new System.Drawing.Size(117, 32);
            this.btnExportUser.TabIndex = 36;
            this.btnExportUser.UseVisualStyleBackColor = false;
            this.btnExportUser.Click += new System.EventHandler(this.btnExportUser_Click);
            // 
            // btnPrintUser
            // 
            this.btnPrintUser.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintUser.FlatAppearance.BorderSize = 0;
            this.btnPrintUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintUser.Image = Properties.Resources.pic22;
            this.btnPrintUser.Location = new System.Drawing.Point(659, 7);
            this.btnPrintUser.Name = "btnPrintUser";
            this.btnPrintUser.Size = new System.Drawing.Size(117, 32);
            this.btnPrintUser.TabIndex = 35;
            this.btnPrintUser.UseVisualStyleBackColor = false;
            this.btnPrintUser.Click += new System.EventHandler(this.btnPrintUser_Click);
            // 
            // tblUser
            // 
            this.tblUser.BorderColor = System.Drawing.Color.Black;
            this.tblUser.DataMember = null;
            this.tblUser.DataSourceColumnBinder = dataSourceColumnBinder2;
            dragDropRenderer2.ForeColor = System.Drawing.Color.Red;
            this.tblUser.DragDropRenderer = dragDropRenderer2;
            this.tblUser.EnableHeaderContextMenu = false;
            this.tblUser.GridLinesContrainedToData = false;
            this.tblUser.Location = new System.Drawing.Point(19, 45);
            this.tblUser.Name = "tblUser";
            this.tblUser.NoItemsText = "没有数据内容";
            this.tblUser.Size = new System.Drawing.Size(757, 365);
            this.tblUser.TabIndex = 34;
            this.tblUser.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelTips);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.linkLabelBack);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(840, 60);
            this.panel2.TabIndex = 34;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "扫描点列表.xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // FormSignChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormSignChart";
            this.Text = "FormSignChart";
            this.Load += new System.EventHandler(this.FormSignChart_Load);
            this.Shown += new System.EventHandler(this.FormSignChart_Shown);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpots)).EndInit();
            this.tab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblUser)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on Load, before Shown starts the worker, so both table models exist by the time
        /// ReloadSpots and SearchDone add rows.
        /// </summary>
        private void FormSignChart_Load(object sender, EventArgs e)
        {
            #region 初始化扫描点列表

            // The three columns with blank headers (indexes 5, 6 and 7) hold the action links,
            // which tbl_CellClick matches by index, so inserting a column before them changes what
            // a click does.
            var cm = new XPTable.Models.ColumnModel();
            var tm = new XPTable.Models.TableModel();
            tm.RowHeight = 30;
            this.tbl.ColumnModel = cm;
            this.tbl.TableModel = tm;
            this.tbl.CellClick += new CellMouseEventHandler(tbl_CellClick);
            this.tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            this.tbl.GridLines = XPTable.Models.GridLines.Rows;
            this.tbl.GridLineStyle = XPTable.Models.GridLineStyle.Solid;
            this.tbl.GridColor = Color.FromArgb(200, 200, 200);

            cm.Columns.Add(new XPTable.Models.TextColumn("名称", 188));
            cm.Columns.Add(new XPTable.Models.TextColumn("编号", 120));
            cm.Columns.Add(new XPTable.Models.TextColumn("负责人", 120));
            cm.Columns.Add(new XPTable.Models.TextColumn("扫描人数", 60));
            cm.Columns.Add(new XPTable.Models.TextColumn("扫描人次", 60));
            cm.Columns.Add(new XPTable.Models.TextColumn("", 60));
            cm.Columns.Add(new XPTable.Models.TextColumn("", 60));
            cm.Columns.Add(new XPTable.Models.TextColumn("", 60));

            #endregion

            #region 初始化扫描点类型列表

            // The first item uses -1 as the value for all scan spots, then comes one item per
            // ScanSpotType value, labelled with its enum member name; an enum member whose value
            // is -1 would be read as the all choice.
            var types = new ArrayList();

            types.Add(new ListItem<int, string>(-1, "全部扫描点"));
            foreach (int d in Enum.GetValues(typeof(HYEnum.ScanSpotType)))
            {
                types.Add(new ListItem<int, string>(d, Enum.GetName(typeof(HYEnum.ScanSpotType), d)));
            }

            // Value and display members are set before DataSource so the first binding already
            // uses them.
            this.cmbSpotType.ValueMember = "Value";
            this.cmbSpotType.DisplayMember = "Display";
            this.cmbSpotType.DataSource = types;

            #endregion

            #region 初始化用户扫描记录表

            // Three columns, in the order ExportUserToFile reads back as cells 0, 1 and 2.
            cm = new XPTable.Models.ColumnModel();
            tm = new XPTable.Models.TableModel();
            tm.RowHeight = 30;
            this.tblUser.ColumnModel = cm;
            this.tblUser.TableModel = tm;
            this.tblUser.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            this.tblUser.GridLines = XPTable.Models.GridLines.Rows;
            this.tblUser.GridLineStyle = XPTable.Models.GridLineStyle.Solid;
            this.tblUser.GridColor = Color.FromArgb(200, 200, 200);

            cm.Columns.Add(new XPTable.Models.TextColumn("用户", 240));
            cm.Columns.Add(new XPTable.Models.TextColumn("时间", 240));
            cm.Columns.Add(new XPTable.Models.TextColumn("扫描点", 240));

            #endregion
        }

        /// <summary>
        /// The header is refreshed first, then the network load starts on a worker so that the
        /// window stays responsive while ShowLoading is displayed.
        /// </summary>
        private void FormSignChart_Shown(object sender, EventArgs e)
        {
            //刷新顶部信息
            this.RefreshTopInfo();

            var worker = this.CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
            ShowLoading();
        }

        /// <summary>
        /// 数据读取完成后刷新界面
        /// </summary>
        private void LoadDone(int signed, int notsigned, IList<CLSpot> list)
        {
            #region 签到情况

            // Two slices whose labels carry the counts: signed 30 and notsigned 10 give slices of
            // 30 and 10 labelled with 30人 and 10人.
            var yData = new double[] { signed, notsigned };
            var xData = new string[] { "已签到 " + signed + "人", "未签到 " + notsigned + "人" };
            this.chartTotal.Series["Default"].Points.DataBindXY(xData, yData);

            #endregion

            #region 签到点分布

            // Arrays are sized to the spot list, so an empty list binds an empty chart.
            yData = new double[list.Count];
            xData = new string[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                yData[i] = list[i].ScanCount;
                // A spot titled Gate with ScanCount 12 gets the label "Gate: 12人" and a bar of 12.
                xData[i] = list[i].Title + ": " + list[i].ScanCount + "人";
            }

            this.chartSpots.Series["Default"].Points.DataBindXY(xData, yData);

            #endregion

            // The tips label is only ever made visible here, and only when the event has nobody in
            // either count; this method never hides it.
            if (signed + notsigned == 0)
            {
                this.labelTips.Visible = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reaches the UI only through Invoke and
        /// ShowMessageBoxInThread. It has two phases: the chart totals, then the spot, log and user
        /// sync followed by ReloadSpots.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "获取统计信息...");

            try
            {
                // The event id is passed both to the URI builder and to the request itself.
                var p = new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString());
                var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetSignInResultHandler.ashx"), HttpMethod.GET, p);
                var json = HttpHelper.GetUrlContent(url, HttpMethod.GET, p);
                var obj = JObject.Parse(json);

                var list = new List<CLSpot>();

                int signed = 0, notsigned = 0;

                // When success is false, only the error message is shown; execution still falls
                // through to the second phase below.
                if ((bool)obj["success"])
                {
                    signed = (int)obj["IsSignIn"];
                    notsigned = (int)obj["NotSignIn"];

                    var array = (JArray)obj["data"];
                    foreach (JToken row in array)
                    {
                        var spotId = (long)row["SpotId"];
                        // Reuses the local row with this SpotId or creates a new one, then
                        // overwrites every field from the server and saves it. The type filter
                        // reads spots back from this local store.
                        var spot = CLSpot.FindOne(CK.K["SpotId"] == spotId) ?? CLSpot.New;
                        spot.SpotId = spotId;
                        spot.EventId = (long)row["EventId"];
                        spot.Position = (int)row["Position"];
                        spot.Title = (string)row["Title"];
                        spot.Names = (string)row["Names"];
                        spot.LoginId = (string)row["LoginId"];
                        spot.Password = (string)row["Password"];
                        spot.SpotType = (HYEnum.ScanSpotType)(int)row["SpotType"];
                        spot.HasFiles = (bool)row["HasFiles"];
                        spot.MaxScanCount = (int)row["MaxScanCount"];
                        spot.ScanCount = (int)row["ScanCount"];
                        spot.Save();
                        list.Add(spot);
                    }

                    // Invoke blocks this worker until LoadDone has run on the UI thread, and the
                    // captured list is not touched again here.
                    this.Invoke(new MethodInvoker(() => LoadDone(signed, notsigned, list)));
                }
                else
                {
                    ShowMessageBoxInThread((string)obj["data"]["error"]);
                }

                worker.ReportProgress(0, "获取扫描点信息...");
                // Assigned on the worker thread; ReloadSpots reads it only after this point,
                // through the Invoke below.
                spots = CLSpot.GetRemoteSpotList();

                // The return value is not used here. ReloadSpots counts scans from the local store
                // with CLScanLog.GetCount, and this call runs before it.
                CLScanLog.GetRemoteScanLogs();

                worker.ReportProgress(0, "同步用户信息...");
                // Users are synced before the table is filled. SaveDownload and SearchUser look
                // users up locally, and SaveDownload skips logs whose JoinId has no local user.
                _31AppsLib.Classes.Logic.CLImportUserLogic.Instance.GetRemoteUserList();

                this.Invoke(new MethodInvoker(delegate { ReloadSpots(); }));
            }
            catch (Exception ex)
            {
                // Any failure in either phase ends up here, including a missing or mistyped JSON
                // field. If it happens before LoadDone, the charts stay empty and the spot table
                // is never filled.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }

        }

        /// <summary>
        /// Requires the form to have been shown with an owner; that owner is brought back before
        /// this form closes.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            this.Close();
        }

        /// <summary>
        /// 刷新扫描点列表
        /// </summary>
        private void ReloadSpots()
        {
            // Rebuilds the whole table from spots, so it must run on the UI thread after spots is
            // set.
            this.tbl.TableModel.Rows.Clear();

            int scanCountTotal = 0;
            int logCountTotal = 0;

            foreach (var spot in spots)
            {
                var row = new XPTable.Models.Row();
                row.Cells.Add(new XPTable.Models.Cell(spot.Title));
                row.Cells.Add(new XPTable.Models.Cell(spot.LoginId));
                row.Cells.Add(new XPTable.Models.Cell(spot.Names));
                // Column 3 shows the server's ScanCount, while column 4 shows the number of local
                // scan log rows for the spot, so the two can differ.
                row.Cells.Add(new XPTable.Models.Cell(spot.ScanCount.ToString()));
                scanCountTotal += spot.ScanCount;

                int count = (int)CLScanLog.GetCount(CK.K["SpotId"] == spot.SpotId);
                row.Cells.Add(new XPTable.Models.Cell(count.ToString()));
                logCountTotal += count;

                // Only the column index of these cells matters to tbl_CellClick; their text
                // (download details, view details, send notice) is never read.
                var cell = new XPTable.Models.Cell("下载明细", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = XPTable.Models.ColumnAlignment.Center;
                row.Cells.Add(cell);

                cell = new XPTable.Models.Cell("查看明细", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = XPTable.Models.ColumnAlignment.Center;
                row.Cells.Add(cell);

                cell = new XPTable.Models.Cell("发送通知", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = XPTable.Models.ColumnAlignment.Center;
                row.Cells.Add(cell);

                this.tbl.TableModel.Rows.Add(row);
            }

            // The totals row is added only when at least one spot exists. Its blank cells keep it
            // at eight cells. For example, spots with ScanCount 3 and 5 total 8.
            if (spots.Count > 0)
            {
                var row = new XPTable.Models.Row();
                var cell = new XPTable.Models.Cell("总计", Color.Black, Color.Transparent, null);
                cell.CellStyle.Font = new Font("新宋体", 10.0f, FontStyle.Bold);
                row.Cells.Add(cell);
                row.Cells.Add(new XPTable.Models.Cell(""));
                row.Cells.Add(new XPTable.Models.Cell(""));

                cell = new XPTable.Models.Cell(scanCountTotal.ToString(), Color.Black, Color.Transparent, null);
                cell.CellStyle.Font = new Font("新宋体", 10.0f, FontStyle.Bold);
                row.Cells.Add(cell);

                cell = new XPTable.Models.Cell(logCountTotal.ToString(), Color.Black, Color.Transparent, null);
                cell.CellStyle.Font = new Font("新宋体", 10.0f, FontStyle.Bold);
                row.Cells.Add(cell);

                row.Cells.Add(new XPTable.Models.Cell(""));
                row.Cells.Add(new XPTable.Models.Cell(""));
                row.Cells.Add(new XPTable.Models.Cell(""));
                this.tbl.TableModel.Rows.Add(row);
            }
        }

        /// <summary>
        /// 单击字段列表回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbl_CellClick(object sender, CellMouseEventArgs e)
        {
            // Columns 5, 6 and 7 hold the three action cells that ReloadSpots adds to each row.
            // The check against spots.Count leaves out the totals row, which is always appended
            // after the last spot. Row index e.Row maps to spots[e.Row] because ReloadSpots adds
            // rows in the same order as spots and the header is not clickable (never sorts).
            if ((e.Column == 5 || e.Column == 6 || e.Column == 7) && e.Row < spots.Count)
            {
                IList<CLScanLog> list;
                // Scan logs for the clicked spot, newest LogId first, from the local store.
                list = CLScanLog.Find(CK.K["SpotId"] == spots[e.Row].SpotId, "LogId desc");

                if (e.Column == 7)
                {
                    // JoinIds are joined with commas and the trailing comma is dropped: 101 and
                    // 102 give "101,102", and an empty list gives an empty string.
                    var builder = new StringBuilder();
                    foreach (var log in list)
                    {
                        builder.Append(log.JoinId + ",");
                    }
                    if (builder.ToString().EndsWith(","))
                    {
                        builder.Remove(builder.Length - 1, 1);
                    }

                    // The SMS form is shown with this form as owner, and this form is hidden
                    // rather than closed, so its loaded state is kept.
                    var sms = new FormSendSMS();
                    sms.JoinIds = builder.ToString();
                    sms.Show(this);
                    this.Hide();
                }
                else
                    SaveDownload(list, spots[e.Row], e.Column == 5);
            }
        }

        /// <summary>
        /// When needSave is true (column 5), the log is written to a chosen .xls file; when it is
        /// false (column 6), FormScanUsers opens modally with the same logs and spot.
        /// </summary>
        private void SaveDownload(IList<CLScanLog> list, CLSpot spot, bool needSave)
        {
            if (needSave)
            {
                saveFileDialog.FileName = spot.Title + ".xls";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    //生成扫描点文件
                    var file = this.saveFileDialog.FileName;
                    // Any existing file at the chosen path is deleted before the new workbook is
                    // saved there.
                    if (System.IO.File.Exists(file))
                    {
                        System.IO.File.Delete(file);
                    }

                    var workbook = new Workbook();
                    var worksheet = new Worksheet("扫描记录");

                    worksheet.Cells[0, 0] = new Cell("时间");
                    worksheet.Cells[0, 1] = new Cell("姓名");
                    worksheet.Cells[0, 2] = new Cell("性别");
                    worksheet.Cells[0, 3] = new Cell("Email");
                    worksheet.Cells[0, 4] = new Cell("手机");
                    worksheet.Cells[0, 5] = new Cell("分组");
                    worksheet.Cells[0, 6] = new Cell("公司");
                    worksheet.Cells[0, 7] = new Cell("部门");
                    worksheet.Cells[0, 8] = new Cell("职位");
                    worksheet.Cells[0, 9] = new Cell("行业");

                    int i = 1;
                    foreach (var log in list)
                    {
                        // Logs with no matching local user are skipped without advancing i, so no
                        // blank rows appear between data rows.
                        var user = CLImportUser.FindOne(CK.K["JoinId"] == log.JoinId);
                        if (user == null)
                            continue;

                        worksheet.Cells[i, 0] = new Cell(log.AddTime.ToString());
                        worksheet.Cells[i, 1] = new Cell(user.RealName);
                        // Sex 0 leaves the cell blank; a code above 0 is looked up in
                        // HYEnum.Sexes.
                        worksheet.Cells[i, 2] = new Cell(user.Sex > 0 ? HYEnum.Sexes[user.Sex] : "");
                        worksheet.Cells[i, 3] = new Cell(user.Email);
                        worksheet.Cells[i, 4] = new Cell(user.Mobile);
                        worksheet.Cells[i, 5] = new Cell(user.UserGroup);
                        worksheet.Cells[i, 6] = new Cell(user.Company);
                        // Department, position and industry use the lookup table when the code is
                        // above 0, and otherwise the free-text Ex field.
                        worksheet.Cells[i, 7] = new Cell(user.Department > 0 ? HYEnum.Departments[user.Department] : user.DepartmentEx);
                        worksheet.Cells[i, 8] = new Cell(user.PosStatus > 0 ? HYEnum.PosStatuses[user.PosStatus] : user.PosStatusEx);
                        worksheet.Cells[i, 9] = new Cell(user.Industries > 0 ? HYEnum.Industries[user.Industries] : user.IndustriesEx);
                        i++;
                    }
                    //下面的200填充数字一定要，不然表格属性打开会有问题
                    while (i <= 200)
                    {
                        worksheet.Cells[i++, 0] = new Cell(null);
                    }

                    // The first call sets columns 0 to 9 to 4000, and the next two then set
                    // columns 2 and 3 to other widths, so the range call must come first.
                    worksheet.Cells.ColumnWidth[0, 9] = 4000;
                    worksheet.Cells.ColumnWidth[2, 2] = 2000;
                    worksheet.Cells.ColumnWidth[3, 3] = 6000;
                    workbook.Worksheets.Add(worksheet);

                    workbook.Save(file);
                    MessageBox.Show(this, "文件导出成功", "提示", MessageBoxButtons.OK);
                }
            }
            else
            {
                var form = new FormScanUsers();
                form.logs = list;
                form.ClSpot = spot;
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 扫描点列表导出到文件
        /// </summary>
        /// <param name="file">文件路径</param>
        private void ExportToFile(string file)
        {
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }

            var workbook = new Workbook();
            var worksheet = new Worksheet("扫描点");

            worksheet.Cells[0, 0] = new Cell("编号");
            worksheet.Cells[0, 1] = new Cell("密码");
            worksheet.Cells[0, 2] = new Cell("名称");
            worksheet.Cells[0, 3] = new Cell("负责人");
            worksheet.Cells[0, 4] = new Cell("扫描数");

            int i = 1;
            foreach (var spot in spots)
            {
                worksheet.Cells[i, 0] = new Cell(spot.LoginId);
                worksheet.Cells[i, 1] = new Cell(spot.Password);
                worksheet.Cells[i, 2] = new Cell(spot.Title);
                worksheet.Cells[i, 3] = new Cell(spot.Names);
                // The scan count is written as a number, not as text.
                worksheet.Cells[i, 4] = new Cell(spot.ScanCount);
                i++;
            }

            //下面的200填充数字一定要，不然表格属性打开会有问题
            while (i <= 200)
            {
                worksheet.Cells[i++, 0] = new Cell(null);
            }

            worksheet.Cells.ColumnWidth[0, 4] = 4000;
            workbook.Worksheets.Add(worksheet);

            workbook.Save(file);
        }

        /// <summary>
        /// 导出扫描点按钮回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing is written if the dialog is cancelled.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                //生成扫描点文件
                var file = saveFileDialog.FileName;
                ExportToFile(file);
                MessageBox.Show(this, "文件导出成功", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Writes the spot list to a fixed temp file that is replaced on every print, opens it
        /// read-only in a visible Excel instance through COM interop, and shows print preview. Any
        /// failure, including Excel not being available, is logged and its message shown.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                //先生成文件
                var file = Path.Combine(Path.GetTempPath(), "扫描点.xls");
                ExportToFile(file);

                //调用Excel.ApplicationClass类打印生成的文件
                var excelapp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                excelapp.Visible = true;
                object missing = System.Reflection.Missing.Value;
                var workbook = excelapp.Workbooks.Open(file, 0, true, 5, missing, missing, true,1,
                    missing, false, false, missing, false, missing, missing);
                var worksheet = (Microsoft.Office.Interop.Excel.Worksheet) workbook.Worksheets[1];
                worksheet.PrintPreview(null);
                worksheet = null;
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                MessageBox.Show(this, ex.Message, "错误");
            }

        }

        /// <summary>
        /// Filters from the local store saved by the load worker rather than calling the server
        /// again, then rebuilds the table.
        /// </summary>
        private void cmbSpotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSpotType.SelectedIndex < 0 || spots == null)
                return;

            // -1 is the all-spots item added in FormSignChart_Load; any other value is cast to
            // ScanSpotType for the query.
            if ((int)cmbSpotType.SelectedValue == -1)
            {
                //显示全部
                spots = CLSpot.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
            }
            else
            {
                spots = CLSpot.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId &&
                    CK.K["SpotType"] == (HYEnum.ScanSpotType)(int)cmbSpotType.SelectedValue);
            }

            ReloadSpots();
        }

        /// <summary>
        /// The lookup uses only local users, so it depends on the user sync done by the load
        /// worker.
        /// </summary>
        private void SearchUser(string key)
        {
            // Matches the key exactly against the real name or the mobile number of the current
            // event's attendees and takes a single result. Among users sharing a name, only one is searched.
            var user = CLImportUser.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId && (CK.K["RealName"] == key || CK.K["Mobile"] == key));
            if (user == null)
            {
                MessageBox.Show(this, "该用户不存在", "提示");
                return;
            }

            var worker = this.CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWorkSearch);
            // JoinId goes in as the worker argument, and worker_DoWorkSearch unboxes it with a
            // cast to long.
            worker.RunWorkerAsync(user.JoinId);
            ShowLoading();
        }

        /// <summary>
        /// Replaces logs and clears the table. Logs whose spot is not found locally stay in logs
        /// but get no row; the export reads the table, so it matches what is shown.
        /// </summary>
        private void SearchDone(IList<CLScanLog> list)
        {
            this.tblUser.TableModel.Rows.Clear();
            logs = list;
            foreach (var log in list)
            {
                var spot = CLSpot.FindOne(CK.K["SpotId"] == log.SpotId);
                if (spot != null)
                {
                    var row = new XPTable.Models.Row();
                    row.Cells.Add(new XPTable.Models.Cell(log.RealName));
                    row.Cells.Add(new XPTable.Models.Cell(log.AddTime.ToString()));
                    row.Cells.Add(new XPTable.Models.Cell(spot.Title));
                    this.tblUser.TableModel.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// A response with success false leaves the list empty, and SearchDone still runs, so the
        /// table is cleared and no message appears.
        /// </summary>
        void worker_DoWorkSearch(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            worker.ReportProgress(0, "读取扫描记录...");

            try
            {
                var jid = (long)e.Argument;
                var p = new KeyValuePair<string, string>("jid", jid.ToString());
                var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetScanLogListByJoinIdHandler.ashx"), HttpMethod.GET, p);
                // Here the jid parameter goes only into the URI builder, not into the request
                // call.
                var json = HttpHelper.GetUrlContent(url, HttpMethod.GET);
                var obj = JObject.Parse(json);

                var list = new List<CLScanLog>();

                if ((bool)obj["success"])
                {
                    var array = (JArray)obj["data"];
                    foreach (JToken row in array)
                    {
                        var logId = (long)row["LogId"];
                        // Same upsert as for spots: the local row for this LogId is reused or
                        // created, then overwritten from the server and saved.
                        var log = CLScanLog.FindOne(CK.K["LogId"] == logId) ?? CLScanLog.New;
                        log.LogId = logId;
                        log.EventId = (long)row["EventId"];
                        log.SpotId = (long)row["SpotId"];
                        log.SignInCode = (string)row["SignInCode"];
                        log.JoinId = (long)row["JoinId"];
                        log.RealName = (string)row["RealName"];
                        log.SendFiles = (bool)row["SendFiles"];
                        log.AddTime = (DateTime)row["AddTime"];
                        log.Save();
                        list.Add(log);
                    }
                }

                this.Invoke(new MethodInvoker(delegate { SearchDone(list); }));
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        /// <summary>
        /// Enter starts the search; setting Handled keeps the carriage return out of the text box.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                SearchUser(this.txtSearch.Text.Trim());
            }
        }

        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SearchUser(this.txtSearch.Text.Trim());
        }

        private void btnExportUser_Click(object sender, EventArgs e)
        {
            // Checks the result of the last search; a search that found no logs also blocks the
            // export.
            if (logs.Count == 0)
            {
                MessageBox.Show(this, "当前没有数据可导出，请先搜索用户信息", "提示");
                return;
            }

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                //生成用户扫描记录文件
                var file = saveFileDialog.FileName;
                ExportUserToFile(file);
                MessageBox.Show(this, "文件导出成功", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same flow as btnPrint_Click, but it writes the user table to its own fixed temp file.
        /// </summary>
        private void btnPrintUser_Click(object sender, EventArgs e)
        {
            if (logs.Count == 0)
            {
                MessageBox.Show(this, "当前没有数据可导出，请先搜索用户信息", "提示");
                return;
            }

            try
            {
                //先生成文件
                var file = Path.Combine(Path.GetTempPath(), "用户扫描记录.xls");
                ExportUserToFile(file);

                //调用Excel.ApplicationClass类打印生成的文件
                var excelapp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                excelapp.Visible = true;
                object missing = System.Reflection.Missing.Value;
                var workbook = excelapp.Workbooks.Open(file, 0, true, 5, missing, missing, true, 1,
                    missing, false, false, missing, false, missing, missing);
                var worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
                worksheet.PrintPreview(null);
                worksheet = null;
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                MessageBox.Show(this, ex.Message, "错误");
            }
        }

        /// <summary>
        /// Rows come from the visible user table, not from logs, so spots skipped in SearchDone do
        /// not appear in the file.
        /// </summary>
        private void ExportUserToFile(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            var workbook = new Workbook();
            var worksheet = new Worksheet("扫描记录");

            worksheet.Cells[0, 0] = new Cell("用户");
            worksheet.Cells[0, 1] = new Cell("时间");
            worksheet.Cells[0, 2] = new Cell("扫描点");

            int i = 1;
            // Cells 0, 1 and 2 match the user, time and spot columns built in FormSignChart_Load.
            foreach (XPTable.Models.Row row in tblUser.TableModel.Rows)
            {
                worksheet.Cells[i, 0] = new Cell(row.Cells[0].Text);
                worksheet.Cells[i, 1] = new Cell(row.Cells[1].Text);
                worksheet.Cells[i, 2] = new Cell(row.Cells[2].Text);
                i++;
            }

            //下面的200填充数字一定要，不然表格属性打开会有问题
            while (i <= 200)
            {
                worksheet.Cells[i++, 0] = new Cell(null);
            }

            worksheet.Cells.ColumnWidth[0, 3] = 4000;
            workbook.Worksheets.Add(worksheet);
            workbook.Save(file);
        }
    }
}
