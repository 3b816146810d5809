/*
 * Manages the attendee list of the current event in a WinForms screen. It loads CLImportUser
 * records from the local store into an XPTable grid, filters them, and starts edits, deletions,
 * exports and printing from there. The grid's columns depend on a set of display-field checkboxes,
 * whose state is loaded and saved through UserDisplayFieldLogic. SetupTableModel, ReloadUsers,
 * AddUserToTable, UpdateUserInTable and ExportToFile all walk the same optional fields in the same
 * order, so their cell positions line up. Each grid row carries the user's JoinId in its Tag,
 * which ties the row back to the shared users list. Load runs before Shown and fetches the custom
 * field names that Shown needs to build the search-key list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Models;
using System.IO;
using _31AppsLib.Classes;

using System.Reflection;
using _31AppsLib.Classes.Entity;

namespace talvoZo
{
    using System.Collections;

    using _31AppsLib.Classes.Logic;
    using _31AppsLib.Classes._OAuth;

    using Lephone.Data;

    using Microsoft.Win32;

    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// FormUsers is not declared partial, so panelMain, the users list and helpers such as
    /// SyncRemoteUsers, CreateBackgroundWorker, ShowLoading, RefreshTopInfo and
    /// ShowMessageBoxInThread, which are used here but not declared here, come from FormBase.
    /// </summary>
    public class FormUsers : FormBase
    {
        private IContainer components = null;
        private Label lblTitle;
        private LinkLabel linkLabelBack;
        private Panel panel1;
        private LinkLabel linkLabelSearch;
        private talvoZo.GroupedComboBox cmbSearchType;
        private Button btnAddUser;
        /// <summary>
        /// Attendee grid. SetupTableModel rebuilds its column order, and every row builder must add
        /// cells in exactly that order.
        /// </summary>
        private Table tbl;
        private Button btnPrint;
        private Button btnExport;
        private Button btnDelUser;
        private Button btnSendCode;
        private Button btnSendReport;
        private Button btnSendMsg;
        private Button btnSendSetup;
        /// <summary>
        /// Select-all box. chkAll_Click pushes its state to every row, and tbl_CellCheckChanged
        /// pulls the state back from the rows.
        /// </summary>
        private CheckBox chkAll;
        private _31AppsLib.Classes.TipTextBox txtSearchKey;
        private SaveFileDialog saveFileDialog;
        private Label labelCount;
        private Button btnReload;
        private LinkLabel linkLabelFieldSetup;
        /// <summary>
        /// Starts hidden and is shown by the field-setup link. Its checkboxes decide which optional
        /// columns the grid and the export include.
        /// </summary>
        private Panel panelFieldSetup;
        private CheckBox chkFIndustry;
        private CheckBox chkFPosStatus;
        private CheckBox chkFAddress;
        private CheckBox chkFPay;
        private CheckBox chkFBuyCount;
        private CheckBox chkFDepartment;
        private CheckBox chkFCustom9;
        private CheckBox chkFCustom8;
        private CheckBox chkFCustom7;
        private CheckBox chkFCustom6;
        private CheckBox chkFCustom5;
        private CheckBox chkFCustom4;
        private CheckBox chkFCustom3;
        private CheckBox chkFCustom2;
        private CheckBox chkFCustom1;
        private CheckBox chkFCustom0;
        private Button btnFConfirm;
        private CheckBox chkFCompany;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private CheckBox checkBox7;
        private CheckBox checkBox6;
        private CheckBox checkBox5;
        /// <summary>
        /// Chooses the column that the search text is matched against. Its SelectedValue is used
        /// directly as a column key in the query, so each item's Value must name a CLImportUser
        /// column.
        /// </summary>
        private GroupedComboBox CBSearchKey;
        private LinkLabel linkLabelClearSearch;
        /// <summary>
        /// Custom field captions for the current event, looked up in FormUsers_Load. It is null
        /// when no record exists, and then every custom column keeps its default caption.
        /// </summary>
        private CLEventCustomFieldNames names;
        /// <summary>
        /// Stored display settings. It stays null until the first SyncUserDisplayfield call, and
        /// that method uses the null to choose between loading into the checkboxes and saving from
        /// them.
        /// </summary>
        protected UserDisplayField userdisplayfield;

        /// <summary>
        /// Standard dispose pattern: the component container is released only on an explicit
        /// dispose, before the base form cleans up the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates the controls, adds them to the inherited panelMain and wires
        /// the click, key, load and shown handlers used below. Layout is suspended while controls
        /// are added and resumed at the end, so positions are computed once. Among the optional
        /// field boxes only chkFCompany starts checked, but SyncUserDisplayfield overwrites all of
        /// their states on load. txtSearchKey is multiline, which is why txtSearchKey_KeyPress
        /// intercepts Enter.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.cmbSearchType = new talvoZo.GroupedComboBox();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.tbl = new XPTable.Models.Table();
            this.btnDelUser = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSendSetup = new System.Windows.Forms.Button();
            this.btnSendMsg = new System.Windows.Forms.Button();
            this.btnSendReport = new System.Windows.Forms.Button();
            this.btnSendCode = new System.Windows.Forms.Button();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.txtSearchKey = new _31AppsLib.Classes.TipTextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.labelCount = new System.Windows.Forms.Label();
            this.btnReload = new System.Windows.Forms.Button();
            this.linkLabelFieldSetup = new System.Windows.Forms.LinkLabel();
            this.panelFieldSetup = new System.Windows.Forms.Panel();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkFCompany = new System.Windows.Forms.CheckBox();
            this.btnFConfirm = new System.Windows.Forms.Button();
            this.chkFCustom9 = new System.Windows.Forms.CheckBox();
            this.chkFCustom8 = new System.Windows.Forms.CheckBox();
            this.chkFCustom7 = new System.Windows.Forms.CheckBox();
            this.chkFCustom6 = new System.Windows.Forms.CheckBox();
            this.chkFCustom5 = new System.Windows.Forms.CheckBox();
            this.chkFCustom4 = new System.Windows.Forms.CheckBox();
            this.chkFCustom3 = new System.Windows.Forms.CheckBox();
            this.chkFCustom2 = new System.Windows.Forms.CheckBox();
            this.chkFCustom1 = new System.Windows.Forms.CheckBox();
            this.chkFCustom0 = new System.Windows.Forms.CheckBox();
            this.chkFPosStatus = new System.Windows.Forms.CheckBox();
            this.chkFAddress = new System.Windows.Forms.CheckBox();
            this.chkFPay = new System.Windows.Forms.CheckBox();
            this.chkFBuyCount = new System.Windows.Forms.CheckBox();
            this.chkFDepartment = new System.Windows.Forms.CheckBox();
            this.chkFIndustry = new System.Windows.Forms.CheckBox();
            this.CBSearchKey = new talvoZo.GroupedComboBox();
            this.linkLabelClearSearch = new System.Windows.Forms.LinkLabel();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.panelFieldSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.linkLabelClearSearch);
            this.panelMain.Controls.Add(this.CBSearchKey);
            this.panelMain.Controls.Add(this.panelFieldSetup);
            this.panelMain.Controls.Add(this.linkLabelFieldSetup);
            this.panelMain.Controls.Add(this.btnReload);
            this.panelMain.Controls.Add(this.labelCount);
            this.panelMain.Controls.Add(this.txtSearchKey);
            this.panelMain.Controls.Add(this.chkAll);
            this.panelMain.Controls.Add(this.btnSendCode);
            this.panelMain.Controls.Add(this.btnSendReport);
            this.panelMain.Controls.Add(this.btnSendMsg);
            this.panelMain.Controls.Add(this.btnSendSetup);
            this.panelMain.Controls.Add(this.btnPrint);
            this.panelMain.Controls.Add(this.btnExport);
            this.panelMain.Controls.Add(this.btnDelUser);
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.linkLabelSearch);
            this.panelMain.Controls.Add(this.cmbSearchType);
            this.panelMain.Controls.Add(this.btnAddUser);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 25);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(110, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "签到名单管理";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 29);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 4;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(23, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 3;
            // 
            // btnAddUser
            // 
            this.btnAddUser.BackColor = System.Drawing.Color.Transparent;
            this.btnAddUser.FlatAppearance.BorderSize = 0;
            this.btnAddUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddUser.Image = global::talvoZo.Properties.Resources.pic27;
            this.btnAddUser.Location = new System.Drawing.Point(46, 58);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(101, 31);
            this.btnAddUser.TabIndex = 6;
            this.btnAddUser.UseVisualStyleBackColor = false;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUsers_Click);
            // 
            // cmbSearchType
            // 
            this.cmbSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSearchType.DropDownHeight = 160;
            this.cmbSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchType.DropDownWidth = 100;
            this.cmbSearchType.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSearchType.FormattingEnabled = true;
            this.cmbSearchType.GroupMember = "";
            this.cmbSearchType.IntegralHeight = false;
            this.cmbSearchType.Location = new System.Drawing.Point(274, 65);
            this.cmbSearchType.MaxDropDownItems = 12;
            this.cmbSearchType.Name = "cmbSearchType";
            this.cmbSearchType.Size = new System.Drawing.Size(91, 24);
            this.cmbSearchType.TabIndex = 11;
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelSearch.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelSearch.Location = new System.Drawing.Point(551, 72);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSearch.TabIndex = 12;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // tbl
            // 
            this.tbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.EditStartAction = ((XPTable.Editors.EditStartAction)(3));
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.Location = new System.Drawing.Point(46, 97);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "还没有添加签到者名单";
            this.tbl.Size = new System.Drawing.Size(759, 373);
            this.tbl.TabIndex = 13;
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // btnDelUser
            // 
            this.btnDelUser.BackColor = System.Drawing.Color.Transparent;
            this.btnDelUser.FlatAppearance.BorderSize = 0;
            this.btnDelUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelUser.Image = global::talvoZo.Properties.Resources.pic28;
            this.btnDelUser.Location = new System.Drawing.Point(153, 58);
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.Size = new System.Drawing.Size(101, 31);
            this.btnDelUser.TabIndex = 20;
            this.btnDelUser.UseVisualStyleBackColor = false;
            this.btnDelUser.Click += new System.EventHandler(this.btnDelUser_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Image = global::talvoZo.Properties.Resources.pic29;
            this.btnExport.Location = new System.Drawing.Point(655, 476);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 31);
            this.btnExport.TabIndex = 21;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Image = global::talvoZo.Properties.Resources.pic30;
            this.btnPrint.Location = new System.Drawing.Point(735, 476);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(70, 31);
            this.btnPrint.TabIndex = 22;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSendSetup
            // 
            this.btnSendSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnSendSetup.FlatAppearance.BorderSize = 0;
            this.btnSendSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendSetup.Image = global::talvoZo.Properties.Resources.pic31;
            this.btnSendSetup.Location = new System.Drawing.Point(102, 476);
            this.btnSendSetup.Name = "btnSendSetup";
            this.btnSendSetup.Size = new System.Drawing.Size(100, 31);
            this.btnSendSetup.TabIndex = 23;
            this.btnSendSetup.UseVisualStyleBackColor = false;
            this.btnSendSetup.Click += new System.EventHandler(this.btnSendSetup_Click);
            // 
            // btnSendMsg
            // 
            this.btnSendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendMsg.BackColor = System.Drawing.Color.Transparent;
            this.btnSendMsg.FlatAppearance.BorderSize = 0;
            this.btnSendMsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendMsg.Image = global::talvoZo.Properties.Resources.pic33;
            this.btnSendMsg.Location = new System.Drawing.Point(350, 476);
            this.btnSendMsg.Name = "btnSendMsg";
            this.btnSendMsg.Size = new System.Drawing.Size(100, 31);
            this.btnSendMsg.TabIndex = 27;
            this.btnSendMsg.UseVisualStyleBackColor = false;
            this.btnSendMsg.Click += new System.EventHandler(this.btnSendMsg_Click);
            // 
            // btnSendReport
            // 
            this.btnSendReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendReport.BackColor = System.Drawing.Color.Transparent;
            this.btnSendReport.FlatAppearance.BorderSize = 0;
            this.btnSendReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendReport.Image = global::talvoZo.Properties.Resources.pic34;
            this.btnSendReport.Location = new System.Drawing.Point(456, 476);
            this.btnSendReport.Name = "btnSendReport";
            this.btnSendReport.Size = new System.Drawing.Size(100, 31);
            this.btnSendReport.TabIndex = 28;
            this.btnSendReport.UseVisualStyleBackColor = false;
            this.btnSendReport.Click += new System.EventHandler(this.btnSendReport_Click);
            // 
            // btnSendCode
            // 
            this.btnSendCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendCode.BackColor = System.Drawing.Color.Transparent;
            this.btnSendCode.FlatAppearance.BorderSize = 0;
            this.btnSendCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendCode.Image = global::talvoZo.Properties.Resources.pic32;
            this.btnSendCode.Location = new System.Drawing.Point(209, 476);
            this.btnSendCode.Name = "btnSendCode";
            this.btnSendCode.Size = new System.Drawing.Size(135, 31);
            this.btnSendCode.TabIndex = 29;
            this.btnSendCode.UseVisualStyleBackColor = false;
            this.btnSendCode.Click += new System.EventHandler(this.btnSendCode_Click);
            // 
            // chkAll
            // 
            this.chkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(48, 484);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 30;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.Click += new System.EventHandler(this.chkAll_Click);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchKey.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.Location = new System.Drawing.Point(456, 65);
            this.txtSearchKey.Multiline = true;
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(92, 24);
            this.txtSearchKey.TabIndex = 66;
            this.txtSearchKey.TipColor = System.Drawing.Color.DarkGray;
            this.txtSearchKey.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.TipText = "搜索内容";
            this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchKey_KeyPress);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            this.saveFileDialog.Title = "签到者名单.xls";
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(185, 28);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(59, 12);
            this.labelCount.TabIndex = 67;
            this.labelCount.Text = "（共0人）";
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReload.Location = new System.Drawing.Point(718, 65);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(87, 24);
            this.btnReload.TabIndex = 80;
            this.btnReload.Text = "更新名单";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // linkLabelFieldSetup
            // 
            this.linkLabelFieldSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelFieldSetup.AutoSize = true;
            this.linkLabelFieldSetup.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelFieldSetup.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelFieldSetup.Location = new System.Drawing.Point(623, 72);
            this.linkLabelFieldSetup.Name = "linkLabelFieldSetup";
            this.linkLabelFieldSetup.Size = new System.Drawing.Size(77, 12);
            this.linkLabelFieldSetup.TabIndex = 81;
            this.linkLabelFieldSetup.TabStop = true;
            this.linkLabelFieldSetup.Text = "显示字段设置";
            this.linkLabelFieldSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFieldSetup_LinkClicked);
            // 
            // panelFieldSetup
            // 
            this.panelFieldSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFieldSetup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFieldSetup.Controls.Add(this.checkBox7);
            this.panelFieldSetup.Controls.Add(this.checkBox6);
            this.panelFieldSetup.Controls.Add(this.checkBox5);
            this.panelFieldSetup.Controls.Add(this.checkBox4);
            this.panelFieldSetup.Controls.Add(this.checkBox3);
            this.panelFieldSetup.Controls.Add(this.checkBox2);
            this.panelFieldSetup.Controls.Add(this.checkBox1);
            this.panelFieldSetup.Controls.Add(this.chkFCompany);
            this.panelFieldSetup.Controls.Add(this.btnFConfirm);
            this.panelFieldSetup.Controls.Add(this.chkFCustom9);
            this.panelFieldSetup.Controls.Add(this.chkFCustom8);
            this.panelFieldSetup.Controls.Add(this.chkFCustom7);
            this.panelFieldSetup.Controls.Add(this.chkFCustom6);
            this.panelFieldSetup.Controls.Add(this.chkFCustom5);
            this.panelFieldSetup.Controls.Add(this.chkFCustom4);
            this.panelFieldSetup.Controls.Add(this.chkFCustom3);
            this.panelFieldSetup.Controls.Add(this.chkFCustom2);
            this.panelFieldSetup.Controls.Add(this.chkFCustom1);
            this.panelFieldSetup.Controls.Add(this.chkFCustom0);
            this.panelFieldSetup.Controls.Add(this.chkFPosStatus);
            this.panelFieldSetup.Controls.Add(this.chkFAddress);
            this.panelFieldSetup.Controls.Add(this.chkFPay);
            this.panelFieldSetup.Controls.Add(this.chkFBuyCount);
            this.panelFieldSetup.Controls.Add(this.chkFDepartment);
            this.panelFieldSetup.Controls.Add(this.chkFIndustry);
            this.panelFieldSetup.Location = new System.Drawing.Point(562, 90);
            this.panelFieldSetup.Name = "panelFieldSetup";
            this.panelFieldSetup.Size = new System.Drawing.Size(243, 380);
            this.panelFieldSetup.TabIndex = 82;
            this.panelFieldSetup.Visible = false;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Checked = true;
            this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7.Enabled = false;
            this.checkBox7.Location = new System.Drawing.Point(141, 136);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(84, 16);
            this.checkBox7.TabIndex = 89;
            this.checkBox7.Text = "是否已签到";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Checked = true;
            this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox6.Enabled = false;
            this.checkBox6.Location = new System.Drawing.Point(141, 114);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(84, 16);
            this.checkBox6.TabIndex = 88;
            this.checkBox6.Text = "是否已发送";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Checked = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.Enabled = false;
            this.checkBox5.Location = new System.Drawing.Point(141, 92);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(60, 16);
            this.checkBox5.TabIndex = 87;
            this.checkBox5.Text = "签到码";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Enabled = false;
            this.checkBox4.Location = new System.Drawing.Point(141, 70);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(72, 16);
            this.checkBox4.TabIndex = 86;
            this.checkBox4.Text = "用户分组";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Enabled = false;
            this.checkBox3.Location = new System.Drawing.Point(141, 48);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(54, 16);
            this.checkBox3.TabIndex = 85;
            this.checkBox3.Text = "Email";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Enabled = false;
            this.checkBox2.Location = new System.Drawing.Point(141, 26);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 16);
            this.checkBox2.TabIndex = 84;
            this.checkBox2.Text = "手机";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(141, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 83;
            this.checkBox1.Text = "姓名";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // chkFCompany
            // 
            this.chkFCompany.AutoSize = true;
            this.chkFCompany.Checked = true;
            this.chkFCompany.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFCompany.Location = new System.Drawing.Point(22, 4);
            this.chkFCompany.Name = "chkFCompany";
            this.chkFCompany.Size = new System.Drawing.Size(48, 16);
            this.chkFCompany.TabIndex = 82;
            this.chkFCompany.Text = "公司";
            this.chkFCompany.UseVisualStyleBackColor = true;
            // 
            // btnFConfirm
            // 
            this.btnFConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFConfirm.Location = new System.Drawing.Point(141, 348);
            this.btnFConfirm.Name = "btnFConfirm";
            this.btnFConfirm.Size = new System.Drawing.Size(84, 24);
            this.btnFConfirm.TabIndex = 81;
            this.btnFConfirm.Text = "确定";
            this.btnFConfirm.UseVisualStyleBackColor = true;
            this.btnFConfirm.Click += new System.EventHandler(this.btnFConfirm_Click);
            // 
            // chkFCustom9
            // 
            this.chkFCustom9.AutoSize = true;
            this.chkFCustom9.Location = new System.Drawing.Point(22, 356);
            this.chkFCustom9.Name = "chkFCustom9";
            this.chkFCustom9.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom9.TabIndex = 15;
            this.chkFCustom9.Text = "自定义字段9";
            this.chkFCustom9.UseVisualStyleBackColor = true;
            // 
            // chkFCustom8
            // 
            this.chkFCustom8.AutoSize = true;
            this.chkFCustom8.Location = new System.Drawing.Point(22, 334);
            this.chkFCustom8.Name = "chkFCustom8";
            this.chkFCustom8.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom8.TabIndex = 14;
            this.chkFCustom8.Text = "自定义字段8";
            this.chkFCustom8.UseVisualStyleBackColor = true;
            // 
            // chkFCustom7
            // 
            this.chkFCustom7.AutoSize = true;
            this.chkFCustom7.Location = new System.Drawing.Point(22, 312);
            this.chkFCustom7.Name = "chkFCustom7";
            this.chkFCustom7.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom7.TabIndex = 13;
            this.chkFCustom7.Text = "自定义字段7";
            this.chkFCustom7.UseVisualStyleBackColor = true;
            // 
            // chkFCustom6
            // 
            this.chkFCustom6.AutoSize = true;
            this.chkFCustom6.Location = new System.Drawing.Point(22, 290);
            this.chkFCustom6.Name = "chkFCustom6";
            this.chkFCustom6.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom6.TabIndex = 12;
            this.chkFCustom6.Text = "自定义字段6";
            this.chkFCustom6.UseVisualStyleBackColor = true;
            // 
            // chkFCustom5
            // 
            this.chkFCustom5.AutoSize = true;
            this.chkFCustom5.Location = new System.Drawing.Point(22, 268);
            this.chkFCustom5.Name = "chkFCustom5";
            this.chkFCustom5.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom5.TabIndex = 11;
            this.chkFCustom5.Text = "自定义字段5";
            this.chkFCustom5.UseVisualStyleBackColor = true;
            // 
            // chkFCustom4
            // 
            this.chkFCustom4.AutoSize = true;
            this.chkFCustom4.Location = new System.Drawing.Point(22, 246);
            this.chkFCustom4.Name = "chkFCustom4";
            this.chkFCustom4.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom4.TabIndex = 10;
            this.chkFCustom4.Text = "自定义字段4";
            this.chkFCustom4.UseVisualStyleBackColor = true;
            // 
            // chkFCustom3
            // 
            this.chkFCustom3.AutoSize = true;
            this.chkFCustom3.Location = new System.Drawing.Point(22, 224);
            this.chkFCustom3.Name = "chkFCustom3";
            this.chkFCustom3.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom3.TabIndex = 9;
            this.chkFCustom3.Text = "自定义字段3";
            this.chkFCustom3.UseVisualStyleBackColor = true;
            // 
            // chkFCustom2
            // 
            this.chkFCustom2.AutoSize = true;
            this.chkFCustom2.Location = new System.Drawing.Point(22, 202);
            this.chkFCustom2.Name = "chkFCustom2";
            this.chkFCustom2.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom2.TabIndex = 8;
            this.chkFCustom2.Text = "自定义字段2";
            this.chkFCustom2.UseVisualStyleBackColor = true;
            // 
            // chkFCustom1
            // 
            this.chkFCustom1.AutoSize = true;
            this.chkFCustom1.Location = new System.Drawing.Point(22, 180);
            this.chkFCustom1.Name = "chkFCustom1";
            this.chkFCustom1.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom1.TabIndex = 7;
            this.chkFCustom1.Text = "自定义字段1";
            this.chkFCustom1.UseVisualStyleBackColor = true;
            // 
            // chkFCustom0
            // 
            this.chkFCustom0.AutoSize = true;
            this.chkFCustom0.Location = new System.Drawing.Point(22, 158);
            this.chkFCustom0.Name = "chkFCustom0";
            this.chkFCustom0.Size = new System.Drawing.Size(90, 16);
            this.chkFCustom0.TabIndex = 6;
            this.chkFCustom0.Text = "自定义字段0";
            this.chkFCustom0.UseVisualStyleBackColor = true;
            // 
            // chkFPosStatus
            // 
            this.chkFPosStatus.AutoSize = true;
            this.chkFPosStatus.Location = new System.Drawing.Point(22, 70);
            this.chkFPosStatus.Name = "chkFPosStatus";
            this.chkFPosStatus.Size = new System.Drawing.Size(48, 16);
            this.chkFPosStatus.TabIndex = 5;
            this.chkFPosStatus.Text = "职位";
            this.chkFPosStatus.UseVisualStyleBackColor = true;
            // 
            // chkFAddress
            // 
            this.chkFAddress.AutoSize = true;
            this.chkFAddress.Location = new System.Drawing.Point(22, 92);
            this.chkFAddress.Name = "chkFAddress";
            this.chkFAddress.Size = new System.Drawing.Size(48, 16);
            this.chkFAddress.TabIndex = 4;
            this.chkFAddress.Text = "地址";
            this.chkFAddress.UseVisualStyleBackColor = true;
            // 
            // chkFPay
            // 
            this.chkFPay.AutoSize = true;
            this.chkFPay.Location = new System.Drawing.Point(22, 114);
            this.chkFPay.Name = "chkFPay";
            this.chkFPay.Size = new System.Drawing.Size(72, 16);
            this.chkFPay.TabIndex = 3;
            this.chkFPay.Text = "付款信息";
            this.chkFPay.UseVisualStyleBackColor = true;
            // 
            // chkFBuyCount
            // 
            this.chkFBuyCount.AutoSize = true;
            this.chkFBuyCount.Location = new System.Drawing.Point(22, 136);
            this.chkFBuyCount.Name = "chkFBuyCount";
            this.chkFBuyCount.Size = new System.Drawing.Size(72, 16);
            this.chkFBuyCount.TabIndex = 2;
            this.chkFBuyCount.Text = "报名人数";
            this.chkFBuyCount.UseVisualStyleBackColor = true;
            // 
            // chkFDepartment
            // 
            this.chkFDepartment.AutoSize = true;
            this.chkFDepartment.Location = new System.Drawing.Point(22, 48);
            this.chkFDepartment.Name = "chkFDepartment";
            this.chkFDepartment.Size = new System.Drawing.Size(48, 16);
            this.chkFDepartment.TabIndex = 1;
            this.chkFDepartment.Text = "部门";
            this.chkFDepartment.UseVisualStyleBackColor = true;
            // 
            // chkFIndustry
            // 
            this.chkFIndustry.AutoSize = true;
            this.chkFIndustry.Location = new System.Drawing.Point(22, 26);
            this.chkFIndustry.Name = "chkFIndustry";
            this.chkFIndustry.Size = new System.Drawing.Size(48, 16);
            this.chkFIndustry.TabIndex = 0;
            this.chkFIndustry.Text = "行业";
            this.chkFIndustry.UseVisualStyleBackColor = true;
            // 
            // CBSearchKey
            // 
            this.CBSearchKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CBSearchKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBSearchKey.DropDownWidth = 150;
            this.CBSearchKey.Font = new System.Drawing.Font("新宋体", 10.5F);
            this.CBSearchKey.FormattingEnabled = true;
            this.CBSearchKey.GroupMember = "";
            this.CBSearchKey.IntegralHeight = false;
            this.CBSearchKey.Location = new System.Drawing.Point(367, 65);
            this.CBSearchKey.Name = "CBSearchKey";
            this.CBSearchKey.Size = new System.Drawing.Size(87, 24);
            this.CBSearchKey.TabIndex = 83;
            // 
            // linkLabelClearSearch
            // 
            this.linkLabelClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelClearSearch.AutoSize = true;
            this.linkLabelClearSearch.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelClearSearch.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelClearSearch.Location = new System.Drawing.Point(585, 72);
            this.linkLabelClearSearch.Name = "linkLabelClearSearch";
            this.linkLabelClearSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelClearSearch.TabIndex = 84;
            this.linkLabelClearSearch.TabStop = true;
            this.linkLabelClearSearch.Text = "清除";
            this.linkLabelClearSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClearSearch_LinkClicked);
            // 
            // FormUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormUsers";
            this.Text = "参会者管理";
            this.Load += new System.EventHandler(this.FormUsers_Load);
            this.Shown += new System.EventHandler(this.FormUsers_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.panelFieldSetup.ResumeLayout(false);
            this.panelFieldSetup.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the designer controls, then calls the inherited SetupRegion. Loading data waits
        /// for the Load and Shown events.
        /// </summary>
        public FormUsers()
        {
            InitializeComponent();
            SetupRegion();
        }

        /// <summary>
        /// Fills the search-key combo with anonymous Display/Value pairs. Value is a CLImportUser
        /// column name that the search passes to CK.K, and Display is the text the user sees. Each
        /// custom field uses the event's own caption from names when that caption is non-empty, and
        /// the default caption otherwise. FormUsers_Shown calls this after Load has fetched names,
        /// so the captions are already known.
        /// </summary>
        private void SetUpCBSearchKey()
        {
            // An ArrayList of anonymous objects works as a DataSource because binding reads the
            // properties named by DisplayMember and ValueMember.
            ArrayList al = new ArrayList();
            al.Add(new { Display = "姓名", Value = "RealName" });
            al.Add(new { Display = "Email", Value = "Email" });
            al.Add(new { Display = "手机", Value = "Mobile" });
            al.Add(new { Display = "分组", Value = "UserGroup" });
            al.Add(new { Display = "签到码", Value = "SignInCode" });
            al.Add(new { Display = "签到码发送次数", Value = "SendCodeTimes" });
            al.Add(new { Display = "公司", Value = "Company" });
            al.Add(new { Display = "地址", Value = "Address" });
            // The null branch avoids dereferencing names when the event has no caption record.
            if(this.names == null)
            {
                al.Add(new { Display = "自定义字段0", Value = "Field0" });
                al.Add(new { Display = "自定义字段1", Value = "Field1" });
                al.Add(new { Display = "自定义字段2", Value = "Field2" });
                al.Add(new { Display = "自定义字段3", Value = "Field3" });
                al.Add(new { Display = "自定义字段4", Value = "Field4" });
                al.Add(new { Display = "自定义字段5", Value = "Field5" });
                al.Add(new { Display = "自定义字段6", Value = "Field6" });
                al.Add(new { Display = "自定义字段7", Value = "Field7" });
                al.Add(new { Display = "自定义字段8", Value = "Field8" });
                al.Add(new { Display = "自定义字段9", Value = "Field9" });
            }
            else
            {
                al.Add(new { Display = string.IsNullOrEmpty(names.Field0Name) ? "自定义字段0" : names.Field0Name, Value = "Field0" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field1Name) ? "自定义字段1" : names.Field1Name, Value = "Field1" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field2Name) ? "自定义字段2" : names.Field2Name, Value = "Field2" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field3Name) ? "自定义字段3" : names.Field3Name, Value = "Field3" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field4Name) ? "自定义字段4" : names.Field4Name, Value = "Field4" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field5Name) ? "自定义字段5" : names.Field5Name, Value = "Field5" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field6Name) ? "自定义字段6" : names.Field6Name, Value = "Field6" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field7Name) ? "自定义字段7" : names.Field7Name, Value = "Field7" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field8Name) ? "自定义字段8" : names.Field8Name, Value = "Field8" });
                al.Add(new { Display = string.IsNullOrEmpty(names.Field9Name) ? "自定义字段9" : names.Field9Name, Value = "Field9" });
            }
            // The members are set before DataSource, so the items show their Display text as soon
            // as the list is bound.
            CBSearchKey.ValueMember = "Value";
            CBSearchKey.DisplayMember = "Display";
            CBSearchKey.DataSource = al;
        }

        /// <summary>
        /// Hides this form rather than closing it, so its grid and users list survive while the
        /// import form is open with this form as owner.
        /// </summary>
        private void btnAddUsers_Click(object sender, EventArgs e)
        {
            FormImportUsers formImport = new FormImportUsers();
            formImport.Show(this);
            Hide();
        }

        /// <summary>
        /// Rebuilds the grid's columns from scratch with new column and table models. The new table
        /// model has no rows, so ReloadUsers must follow before any rows show again. Fixed columns
        /// are: 0 the selection checkbox, 1 to 5 text, 6 the send count, 7 the signed-in checkbox.
        /// Next come the checked optional fields in a fixed order, then two untitled action
        /// columns. Example: with only company and pay checked there are 8 + 1 + 3 + 2 = 14
        /// columns, with edit at 12 and delete at 13.
        /// </summary>
        private void SetupTableModel()
        {
            ColumnModel colModel = new ColumnModel();
            TableModel tblModel = new TableModel();
            // Sets the row height on the new model, which every row added later will use.
            tblModel.RowHeight = 40;
            tbl.ColumnModel = colModel;
            tbl.TableModel = tblModel;

            colModel.Columns.Add(new CheckBoxColumn("选择", 22));
            colModel.Columns.Add(new TextColumn("姓名"));
            colModel.Columns.Add(new TextColumn("Email", 120));
            colModel.Columns.Add(new TextColumn("手机", 100));
            colModel.Columns.Add(new TextColumn("分组", 80));
            colModel.Columns.Add(new TextColumn("签到码", 60));
            colModel.Columns.Add(new TextColumn("已发送", 44));
            colModel.Columns.Add(new CheckBoxColumn("已签到", 44));
            if (chkFCompany.Checked)
            {
                colModel.Columns.Add(new TextColumn("公司", 120));
            }
            if (chkFIndustry.Checked)
            {
                colModel.Columns.Add(new TextColumn("行业", 80));
            }
            if (chkFDepartment.Checked)
            {
                colModel.Columns.Add(new TextColumn("部门", 80));
            }
            if (chkFPosStatus.Checked)
            {
                colModel.Columns.Add(new TextColumn("职位", 80));
            }
            if (chkFAddress.Checked)
            {
                colModel.Columns.Add(new TextColumn("地址", 80));
            }
            // Pay adds three columns at once (paid checkbox, amount and time), so every row
            // builder must also add three cells for it.
            if (chkFPay.Checked)
            {
                colModel.Columns.Add(new CheckBoxColumn("已付款", 44));
                colModel.Columns.Add(new TextColumn("付款金额", 80));
                colModel.Columns.Add(new TextColumn("付款时间", 80));
            }
            if (chkFBuyCount.Checked)
            {
                colModel.Columns.Add(new TextColumn("人数", 80));
            }
            // Custom captions come from names only when the event has a caption record; otherwise
            // the default captions are used.
            if (this.names == null)
            {
                if (chkFCustom0.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段0", 100));
                }
                if (chkFCustom1.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段1", 100));
                }
                if (chkFCustom2.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段2", 100));
                }
                if (chkFCustom3.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段3", 100));
                }
                if (chkFCustom4.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段4", 100));
                }
                if (chkFCustom5.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段5", 100));
                }
                if (chkFCustom6.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段6", 100));
                }
                if (chkFCustom7.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段7", 100));
                }
                if (chkFCustom8.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段8", 100));
                }
                if (chkFCustom9.Checked)
                {
                    colModel.Columns.Add(new TextColumn("自定义字段9", 100));
                }
            }
            else
            {
                if (chkFCustom0.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field0Name) ? "自定义字段0" : names.Field0Name, 100));
                }
                if (chkFCustom1.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field1Name) ? "自定义字段1" : names.Field1Name, 100));
                }
                if (chkFCustom2.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field2Name) ? "自定义字段2" : names.Field2Name, 100));
                }
                if (chkFCustom3.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field3Name) ? "自定义字段3" : names.Field3Name, 100));
                }
                if (chkFCustom4.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field4Name) ? "自定义字段4" : names.Field4Name, 100));
                }
                if (chkFCustom5.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field5Name) ? "自定义字段5" : names.Field5Name, 100));
                }
                if (chkFCustom6.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field6Name) ? "自定义字段6" : names.Field6Name, 100));
                }
                if (chkFCustom7.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field7Name) ? "自定义字段7" : names.Field7Name, 100));
                }
                if (chkFCustom8.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field8Name) ? "自定义字段8" : names.Field8Name, 100));
                }
                if (chkFCustom9.Checked)
                {
                    colModel.Columns.Add(new TextColumn(string.IsNullOrEmpty(names.Field9Name) ? "自定义字段9" : names.Field9Name, 100));
                }
            }
            // The two trailing columns carry no title. The row builders fill them with the edit
            // and delete cells, and tbl_CellClick finds them by counting back from ColumnCount.
            colModel.Columns.Add(new TextColumn("", 60));
            colModel.Columns.Add(new TextColumn("", 60));
        }

        /// <summary>
        /// Runs before Shown. It first applies the stored display settings to the field checkboxes,
        /// so that SetupTableModel below sees them. It then fills the filter combo, fetches the
        /// custom field names for the current event, relabels the custom checkboxes, builds the
        /// columns and hooks the grid events. No rows are loaded here; FormUsers_Shown does that.
        /// </summary>
        private void FormUsers_Load(object sender, EventArgs e)
        {
            SyncUserDisplayfield();
            Maxmizeable = true;
            // The constructor argument only sets the initial capacity. The list ends up holding
            // the eight filter entries added below.
            ArrayList items = new ArrayList(HYEnum.EventType.Count);
            // linkLabelSearch_LinkClicked switches on SelectedIndex, not on Value, so these
            // entries must stay in this order. Entry 0 adds no status filter.
            items.Add(new { Value = 0, Display = "全部用户" });
            items.Add(new { Value = 1, Display = "已签到用户" });
            items.Add(new { Value = 2, Display = "未签到用户" });
            items.Add(new { Value = 3, Display = "已发送用户" });
            items.Add(new { Value = 4, Display = "未发送用户" });
            items.Add(new { Value = 5, Display = "已付款用户" });
            items.Add(new { Value = 6, Display = "未付款用户" });
            items.Add(new { Value = 7, Display = "现场添加用户" });

            cmbSearchType.ValueMember = "Value";
            cmbSearchType.DisplayMember = "Display";
            cmbSearchType.DataSource = items;
            // 获取可能被自定义的字段名
            names = CLEventCustomFieldNames.FindOne(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
            // Without a record the custom checkboxes keep their designer captions.
            if(names != null)
            {
                chkFCustom0.Text = string.IsNullOrEmpty(names.Field0Name) ? "自定义字段0" : names.Field0Name;
                chkFCustom1.Text = string.IsNullOrEmpty(names.Field1Name) ? "自定义字段1" : names.Field1Name;
                chkFCustom2.Text = string.IsNullOrEmpty(names.Field2Name) ? "自定义字段2" : names.Field2Name;
                chkFCustom3.Text = string.IsNullOrEmpty(names.Field3Name) ? "自定义字段3" : names.Field3Name;
                chkFCustom4.Text = string.IsNullOrEmpty(names.Field4Name) ? "自定义字段4" : names.Field4Name;
                chkFCustom5.Text = string.IsNullOrEmpty(names.Field5Name) ? "自定义字段5" : names.Field5Name;
                chkFCustom6.Text = string.IsNullOrEmpty(names.Field6Name) ? "自定义字段6" : names.Field6Name;
                chkFCustom7.Text = string.IsNullOrEmpty(names.Field7Name) ? "自定义字段7" : names.Field7Name;
                chkFCustom8.Text = string.IsNullOrEmpty(names.Field8Name) ? "自定义字段8" : names.Field8Name;
                chkFCustom9.Text = string.IsNullOrEmpty(names.Field9Name) ? "自定义字段9" : names.Field9Name;
            }
            // Columns are built only after names and the display flags are set, since both decide
            // which columns exist and what their captions are.
            SetupTableModel();
            // The handlers are attached to the table itself, not to its models, so they stay in
            // place when SetupTableModel swaps the models after a field change.
            tbl.CellClick += this.tbl_CellClick;
            tbl.CellCheckChanged += this.tbl_CellCheckChanged;
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = GridLines.Rows;
            tbl.GridLineStyle = GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
        }

        /// <summary>
        /// Keeps the select-all box in step with the rows: it is checked only when column 0 is
        /// checked in every row. The loop stops at the first unchecked row. With no rows the loop
        /// does not run, so chkAll ends up checked.
        /// </summary>
        private void tbl_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            var allChecked = true;
            foreach (Row row in tbl.TableModel.Rows)
            {
                if(!row.Cells[0].Checked)
                {
                    allChecked = false;
                    break;
                }
            }
            chkAll.Checked = allChecked;
        }

        /// <summary>
        /// Overload that reloads every attendee of the current event with no extra filter.
        /// </summary>
        public void ReloadUsers()
        {
            ReloadUsers(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
        }

        /// <summary>
        /// Replaces the shared users list with the query result, highest JoinId first, and builds
        /// one row per user. Cells are added in the same order SetupTableModel adds columns,
        /// reading the same checkboxes, so the checkboxes must not change between building columns
        /// and filling rows. After a search, users holds only the matches, so export, print and row
        /// clicks work on that filtered set.
        /// </summary>
        public void ReloadUsers(Condition ck)
        {
            // Clearing first keeps a reload from duplicating rows.
            tbl.TableModel.Rows.Clear();
            users = CLImportUser.Find(ck, "JoinId desc");
            // The count reflects the loaded, possibly filtered, result. Example: a query returning
            // 37 users puts 37 into the label's format.
            labelCount.Text = string.Format("（共{0}人）", users.Count);
            foreach (CLImportUser user in users)
            {
                var row = new XPTable.Models.Row();
                // The Tag holds the JoinId. Row clicks, UpdateUserInTable, GetSelectUserIds and
                // btnDelUser_Click all use it to find the user.
                row.Tag = user.JoinId;
                // A Cell built with a bool is a checkbox. This unchecked one is the selection box
                // that GetSelectUserIds, chkAll and the delete button read.
                row.Cells.Add(new Cell("", false));
                row.Cells.Add(new Cell(user.RealName));
                row.Cells.Add(new Cell(user.Email));
                row.Cells.Add(new Cell(user.Mobile));
                row.Cells.Add(new Cell(user.UserGroup));
                row.Cells.Add(new Cell(user.SignInCode));
                // Shows the send count followed by a unit suffix; for example, SendCodeTimes 2
                // shows as 2 with the suffix.
                Cell c = new Cell(user.SendCodeTimes + "次");
                row.Cells.Add(c);
                c = new Cell("", user.IsSignIn);
                // Disabled, so the signed-in state is display-only and cannot be toggled from the
                // grid.
                c.Enabled = false;
                row.Cells.Add(c);
                if (chkFCompany.Checked)
                {
                    row.Cells.Add(new Cell(user.Company));
                }
                if (chkFIndustry.Checked)
                {
                    // An id above 0 takes its name from the HYEnum table; 0 or less falls back to
                    // the free-text Ex value. Department and PosStatus follow the same rule.
                    row.Cells.Add(new Cell(user.Industries > 0 ? HYEnum.Industries[user.Industries] : user.IndustriesEx));
                }
                if (chkFDepartment.Checked)
                {
                    row.Cells.Add(new Cell(user.Department > 0 ? HYEnum.Departments[user.Department] : user.DepartmentEx));
                }
                if (chkFPosStatus.Checked)
                {
                    row.Cells.Add(new Cell(user.PosStatus > 0 ? HYEnum.PosStatuses[user.PosStatus] : user.PosStatusEx));
                }
                if (chkFAddress.Checked)
                {
                    row.Cells.Add(new Cell(user.Address));
                }
                if (chkFPay.Checked)
                {
                    // The paid flag is a disabled checkbox, like the signed-in cell. It is
                    // followed by amount and time, matching the three pay columns.
                    c = new Cell("", user.IsPaid);
                    c.Enabled = false;
                    row.Cells.Add(c);
                    row.Cells.Add(new Cell(user.PayMoney));
                    row.Cells.Add(new Cell(user.PayTime));
                }
                if (chkFBuyCount.Checked)
                {
                    row.Cells.Add(new Cell(user.BuyCount));
                }
                if (chkFCustom0.Checked)
                {
                    row.Cells.Add(new Cell(user.Field0));
                }
                if (chkFCustom1.Checked)
                {
                    row.Cells.Add(new Cell(user.Field1));
                }
                if (chkFCustom2.Checked)
                {
                    row.Cells.Add(new Cell(user.Field2));
                }
                if (chkFCustom3.Checked)
                {
                    row.Cells.Add(new Cell(user.Field3));
                }
                if (chkFCustom4.Checked)
                {
                    row.Cells.Add(new Cell(user.Field4));
                }
                if (chkFCustom5.Checked)
                {
                    row.Cells.Add(new Cell(user.Field5));
                }
                if (chkFCustom6.Checked)
                {
                    row.Cells.Add(new Cell(user.Field6));
                }
                if (chkFCustom7.Checked)
                {
                    row.Cells.Add(new Cell(user.Field7));
                }
                if (chkFCustom8.Checked)
                {
                    row.Cells.Add(new Cell(user.Field8));
                }
                if (chkFCustom9.Checked)
                {
                    row.Cells.Add(new Cell(user.Field9));
                }
                // Action cells are drawn as red, centred text. tbl_CellClick recognises clicks on
                // them by position, not by their text.
                c = new Cell("修改", Color.Red, Color.Transparent, null);
                c.CellStyle.Alignment = ColumnAlignment.Center;
                row.Cells.Add(c);
                c = new Cell("删除", Color.Red, Color.Transparent, null);
                c.CellStyle.Alignment = ColumnAlignment.Center;
                row.Cells.Add(c);
                tbl.TableModel.Rows.Add(row);
            }
        }

        /// <summary>
        /// Appends one user to the shared list and one row to the bottom of the grid, built cell by
        /// cell as in ReloadUsers so it fits the current columns. The row goes at the end
        /// regardless of JoinId order.
        /// </summary>
        public void AddUserToTable(CLImportUser user)
        {
            // Adding the user to users keeps tbl_CellClick able to resolve this row's JoinId.
            users.Add(user);
            var row = new XPTable.Models.Row();
            row.Tag = user.JoinId;
            row.Cells.Add(new Cell("", false));
            row.Cells.Add(new Cell(user.RealName));
            row.Cells.Add(new Cell(user.Email));
            row.Cells.Add(new Cell(user.Mobile));
            row.Cells.Add(new Cell(user.UserGroup));
            row.Cells.Add(new Cell(user.SignInCode));
            Cell c = new Cell(user.SendCodeTimes + "次");
            row.Cells.Add(c);
            c = new Cell("", user.IsSignIn);
            c.Enabled = false;
            row.Cells.Add(c);
            if (chkFCompany.Checked)
            {
                row.Cells.Add(new Cell(user.Company));
            }
            if (chkFIndustry.Checked)
            {
                row.Cells.Add(new Cell(user.Industries > 0 ? HYEnum.Industries[user.Industries] : user.IndustriesEx));
            }
            if (chkFDepartment.Checked)
            {
                row.Cells.Add(new Cell(user.Department > 0 ? HYEnum.Departments[user.Department] : user.DepartmentEx));
            }
            if (chkFPosStatus.Checked)
            {
                row.Cells.Add(new Cell(user.PosStatus > 0 ? HYEnum.PosStatuses[user.PosStatus] : user.PosStatusEx));
            }
            if (chkFAddress.Checked)
            {
                row.Cells.Add(new Cell(user.Address));
            }
            if (chkFPay.Checked)
            {
                c = new Cell("", user.IsPaid);
                c.Enabled = false;
                row.Cells.Add(c);
                row.Cells.Add(new Cell(user.PayMoney));
                row.Cells.Add(new Cell(user.PayTime));
            }
            if (chkFBuyCount.Checked)
            {
                row.Cells.Add(new Cell(user.BuyCount));
            }
            if (chkFCustom0.Checked)
            {
                row.Cells.Add(new Cell(user.Field0));
            }
            if (chkFCustom1.Checked)
            {
                row.Cells.Add(new Cell(user.Field1));
            }
            if (chkFCustom2.Checked)
            {
                row.Cells.Add(new Cell(user.Field2));
            }
            if (chkFCustom3.Checked)
            {
                row.Cells.Add(new Cell(user.Field3));
            }
            if (chkFCustom4.Checked)
            {
                row.Cells.Add(new Cell(user.Field4));
            }
            if (chkFCustom5.Checked)
            {
                row.Cells.Add(new Cell(user.Field5));
            }
            if (chkFCustom6.Checked)
            {
                row.Cells.Add(new Cell(user.Field6));
            }
            if (chkFCustom7.Checked)
            {
                row.Cells.Add(new Cell(user.Field7));
            }
            if (chkFCustom8.Checked)
            {
                row.Cells.Add(new Cell(user.Field8));
            }
            if (chkFCustom9.Checked)
            {
                row.Cells.Add(new Cell(user.Field9));
            }
            c = new Cell("修改", Color.Red, Color.Transparent, null);
            c.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(c);
            c = new Cell("删除", Color.Red, Color.Transparent, null);
            c.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(c);
            tbl.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Refreshes in place the row whose Tag equals the user's JoinId, and stops at the first
        /// match. If no row matches, nothing changes. Only the text fields and the optional columns
        /// are rewritten. The selection, send-count and signed-in cells (0, 6 and 7) and the action
        /// cells keep their current values.
        /// </summary>
        public void UpdateUserInTable(CLImportUser user)
        {
            foreach (Row row in tbl.TableModel.Rows)
            {
                if ((long)row.Tag == user.JoinId)
                {
                    row.Cells[1].Text = user.RealName;
                    row.Cells[2].Text = user.Email;
                    row.Cells[3].Text = user.Mobile;
                    row.Cells[4].Text = user.UserGroup;
                    row.Cells[5].Text = user.SignInCode;
                    // Optional cells start right after the eight fixed ones, and i advances only
                    // for checked fields, mirroring SetupTableModel. Example: with company and
                    // industry checked, company is at 8 and industry at 9.
                    var i = 8;
                    if (chkFCompany.Checked)
                    {
                        row.Cells[i++].Text = user.Company;
                    }
                    if (chkFIndustry.Checked)
                    {
                        row.Cells[i++].Text = user.Industries > 0 ? HYEnum.Industries[user.Industries] : user.IndustriesEx;
                    }
                    if (chkFDepartment.Checked)
                    {
                        row.Cells[i++].Text = user.Department > 0 ? HYEnum.Departments[user.Department] : user.DepartmentEx;
                    }
                    if (chkFPosStatus.Checked)
                    {
                        row.Cells[i++].Text = user.PosStatus > 0 ? HYEnum.PosStatuses[user.PosStatus] : user.PosStatusEx;
                    }
                    if (chkFAddress.Checked)
                    {
                        row.Cells[i++].Text = user.Address;
                    }
                    if (chkFPay.Checked)
                    {
                        // The paid cell is a checkbox, so its Checked state is set rather than its
                        // Text. The next two cells, amount and time, take text.
                        row.Cells[i++].Checked = user.IsPaid;
                        row.Cells[i++].Text = user.PayMoney.ToString();
                        row.Cells[i++].Text = user.PayTime.ToString();
                    }
                    if (chkFBuyCount.Checked)
                    {
                        row.Cells[i++].Text = user.BuyCount.ToString();
                    }
                    if (chkFCustom0.Checked)
                    {
                        row.Cells[i++].Text = user.Field0;
                    }
                    if (chkFCustom1.Checked)
                    {
                        row.Cells[i++].Text = user.Field1;
                    }
                    if (chkFCustom2.Checked)
                    {
                        row.Cells[i++].Text = user.Field2;
                    }
                    if (chkFCustom3.Checked)
                    {
                        row.Cells[i++].Text = user.Field3;
                    }
                    if (chkFCustom4.Checked)
                    {
                        row.Cells[i++].Text = user.Field4;
                    }
                    if (chkFCustom5.Checked)
                    {
                        row.Cells[i++].Text = user.Field5;
                    }
                    if (chkFCustom6.Checked)
                    {
                        row.Cells[i++].Text = user.Field6;
                    }
                    if (chkFCustom7.Checked)
                    {
                        row.Cells[i++].Text = user.Field7;
                    }
                    if (chkFCustom8.Checked)
                    {
                        row.Cells[i++].Text = user.Field8;
                    }
                    if (chkFCustom9.Checked)
                    {
                        row.Cells[i++].Text = user.Field9;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Handles clicks on the two action columns, which it finds by counting from the right end
        /// so they stay correct whatever optional columns are shown. Example: with 14 columns, edit
        /// is at 12 and delete at 13. The user is looked up before the column test, so First throws
        /// if the row's JoinId is not in users, even on a plain cell click.
        /// </summary>
        void tbl_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            Row row = tbl.TableModel.Rows[e.Row];
            CLImportUser user = users.First(t => t.JoinId == (long)row.Tag);
            if (e.Column == tbl.ColumnCount-2)
            {
                // The edit form gets the same instance held in users, and this form hides while it
                // is open.
                FormUserEdit formEdit = new FormUserEdit();
                formEdit.user = user;
                formEdit.Show(this);
                Hide();
            }
            else if (e.Column == tbl.ColumnCount-1)
            {
                if (MessageBox.Show(this, "您确定要删除该用户？", "删除", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The row is removed at once, before the server call runs. The user stays in
                    // users until DeleteDone runs.
                    tbl.TableModel.Rows.RemoveAt(e.Row);
                    var worker = CreateBackgroundWorker();
                    worker.DoWork += worker_DoWorkDelete;
                    // The user reaches DoWork through RunWorkerAsync's argument, as e.Argument.
                    worker.RunWorkerAsync(user);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after the server call returns. It drops the user from the shared
        /// list, deletes the local record and refreshes the count. tbl_CellClick has already
        /// removed the row.
        /// </summary>
        private void DeleteDone(CLImportUser user)
        {
            users.Remove(user);
            user.Delete();
            labelCount.Text = string.Format("（共{0}人）", users.Count);
        }

        /// <summary>
        /// Background part of a single delete. It sends the JoinId as sid in a GET to the delete
        /// handler, then hands DeleteDone to the UI thread with Invoke, because the list and the
        /// controls must be touched there. Any exception is logged and reported through
        /// ShowMessageBoxInThread. In that case DeleteDone does not run, so the local record and
        /// the list entry remain.
        /// </summary>
        void worker_DoWorkDelete(object sender, DoWorkEventArgs e)
        {
            try
            {
                var user = (CLImportUser)e.Argument;
                var p = new KeyValuePair<string, string>("sid", user.JoinId.ToString());
                // The same parameter pair is passed both to the URI builder and to the request
                // itself.
                var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/DeleteEventUserJoinHandler.ashx"), HttpMethod.GET, p);
                HttpHelper.GetUrlContent(uri, HttpMethod.GET, p);
                this.Invoke((MethodInvoker)delegate {
                    DeleteDone(user);
                });
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        /// <summary>
        /// Shows and repaints the owning form, then closes this one. The form must have been shown
        /// with an owner, because Owner is dereferenced without a check.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();
        }

        /// <summary>
        /// Runs after Load. It refreshes the inherited header info, selects the first filter and
        /// builds the search-key list, now that names is known. It then fills the grid: if the
        /// local store has no users for the current event it fetches them with SyncRemoteUsers,
        /// otherwise it loads them locally.
        /// </summary>
        private void FormUsers_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // Index 0 is the entry that adds no status filter.
            cmbSearchType.SelectedIndex = 0;
            SetUpCBSearchKey();

            if(CLImportUser.GetCount(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId) == 0)
            {
                SyncRemoteUsers();
            }
            else
            {
                ReloadUsers();
            }
        }

        /// <summary>
        /// Override of the base form's hook. Here it rebuilds the grid from the local store.
        /// </summary>
        protected override void SyncUsersDone()
        {
            ReloadUsers();
        }

        /// <summary>
        /// Opens FormSend in setup-only mode with no users chosen, and hides this form.
        /// </summary>
        private void btnSendSetup_Click(object sender, EventArgs e)
        {
            FormSend fs = new FormSend();
            fs.OnlySetupMode = true;
            fs.Show(this);
            Hide();
        }

        /// <summary>
        /// Joins the Tags (JoinIds) of rows whose column 0 is checked into a comma list, in grid
        /// order. Example: checked rows tagged 12 and 7 build "12,7,", and cutting the trailing
        /// comma gives "12,7". With nothing checked it returns an empty string, which the send
        /// buttons treat as no selection.
        /// </summary>
        private string GetSelectUserIds()
        {
            var s = "";
            foreach (Row row in tbl.TableModel.Rows)
            {
                if (row.Cells[0].Checked)
                {
                    s += row.Tag + ",";
                }
            }
            // The guard keeps Remove from running on an empty string, where the index would be -1.
            if (s.Length > 0)
            {
                s = s.Remove(s.Length - 1);
            }
            return s;
        }

        /// <summary>
        /// Requires at least one checked row. The id list goes to FormSend, and this form hides
        /// while it is open.
        /// </summary>
        private void btnSendCode_Click(object sender, EventArgs e)
        {
            var s = GetSelectUserIds();
            if(string.IsNullOrEmpty(s))
            {
                MessageBox.Show(this, "请先选择要发送的用户", "错误");
                return;
            }
            FormSend fs = new FormSend();
            fs.JoinIds = s;
            fs.Show(this);
            Hide();
        }

        /// <summary>
        /// Does the same selection check, but hands the ids to FormSendSMS.
        /// </summary>
        private void btnSendMsg_Click(object sender, EventArgs e)
        {
            var s = GetSelectUserIds();
            if (string.IsNullOrEmpty(s))
            {
                MessageBox.Show(this, "请先选择要发送的用户", "错误");
                return;
            }
            FormSendSMS fs = new FormSendSMS();
            fs.JoinIds = s;
            fs.Show(this);
            Hide();
        }

        /// <summary>
        /// After confirmation, removes every checked user from the grid, the shared list and the
        /// local store. It then sends all their JoinIds to the server in one background request.
        /// The local removal finishes before that request starts.
        /// </summary>
        private void btnDelUser_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "您确定要删除选中的参会人员吗？删除后不可恢复，除非重新添加。",
                        "警告", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                IList<long> ids = new List<long>();
                // Walks backwards so that removing a row never shifts the index of rows still to
                // visit. Example: with rows 0 to 4 and row 3 checked, removing row 3 leaves rows 0
                // to 2 where they were.
                for (var i = tbl.TableModel.Rows.Count - 1; i >= 0; i--)
                {
                    var row = tbl.TableModel.Rows[i];
                    if (row.Cells[0].Checked)
                    {
                        var user = users.First(t => t.JoinId == ((long)row.Tag));
                        ids.Add(user.JoinId);
                        users.Remove(user);
                        user.Delete();
                        tbl.TableModel.Rows.Remove(row);
                    }
                }
                labelCount.Text = string.Format("（共{0}人）", users.Count);
                // With no checked rows, no request is sent and no loading indicator is shown.
                if (ids.Count > 0)
                {
                    var worker = CreateBackgroundWorker();
                    worker.DoWork += worker_DoWorkDeleteBatch;
                    worker.RunWorkerAsync(ids);
                    ShowLoading();
                }
            }
        }

        /// <summary>
        /// Background part of the batch delete. It reports a progress message, joins the ids with
        /// commas and POSTs them as sids to the same handler used for single deletes. Example: ids
        /// [7, 12] build "7,12," and then "7,12". The caller starts it only with at least one id,
        /// so the trailing-comma removal always has a character to drop. Failures are logged and
        /// shown as a network error message.
        /// </summary>
        private void worker_DoWorkDeleteBatch(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            worker.ReportProgress(0, "正在删除...");
            try
            {
                IList<long> ids = (IList<long>)e.Argument;
                var s = ids.Aggregate("", (current, id) => current + (id + ","));
                s = s.Remove(s.Length - 1);
                var p = new KeyValuePair<string, string>("sids", s);
                var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/DeleteEventUserJoinHandler.ashx"), HttpMethod.POST, p);
                HttpHelper.GetUrlContent(uri, HttpMethod.POST, p);
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        /// <summary>
        /// Writes the shared users list to an .xls workbook with one sheet. Row 0 holds the
        /// captions, and users follow from row 1 in list order, so after a search only the matches
        /// are exported. Columns follow the grid's optional order, but with a sex column at 1, and
        /// sent, signed-in and paid turned into yes/no text. Any existing file at the path is
        /// deleted first.
        /// </summary>
        private void ExportToFile(string file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            ExcelLibrary.SpreadSheet.Workbook book = new ExcelLibrary.SpreadSheet.Workbook();
            ExcelLibrary.SpreadSheet.Worksheet sheet = new ExcelLibrary.SpreadSheet.Worksheet("签到用户");

            sheet.Cells[0, 0] = new ExcelLibrary.SpreadSheet.Cell("姓名");
            sheet.Cells[0, 1] = new ExcelLibrary.SpreadSheet.Cell("性别");
            sheet.Cells[0, 2] = new ExcelLibrary.SpreadSheet.Cell("Email");
            sheet.Cells[0, 3] = new ExcelLibrary.SpreadSheet.Cell("手机");
            sheet.Cells[0, 4] = new ExcelLibrary.SpreadSheet.Cell("用户分组");
            // The five identity columns take indexes 0 to 4. The three status captions then take 5
            // to 7, so the first optional caption lands at 8.
            var i = 5;
            sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("签到码");
            sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("已发送");
            sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("已签到");
            if (chkFCompany.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("公司");
            }
            if (chkFIndustry.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("行业");
            }
            if (chkFDepartment.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("部门");
            }
            if (chkFPosStatus.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("职位");
            }
            if (chkFAddress.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("地址");
            }
            if (chkFPay.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("已付款");
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("付款金额");
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("付款时间");
            }
            if (chkFBuyCount.Checked)
            {
                sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("人数");
            }
            if (this.names == null)
            {
                if (chkFCustom0.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段0");
                }
                if (chkFCustom1.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段1");
                }
                if (chkFCustom2.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段2");
                }
                if (chkFCustom3.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段3");
                }
                if (chkFCustom4.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段4");
                }
                if (chkFCustom5.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段5");
                }
                if (chkFCustom6.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段6");
                }
                if (chkFCustom7.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段7");
                }
                if (chkFCustom8.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段8");
                }
                if (chkFCustom9.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell("自定义字段9");
                }
            }
            else
            {
                if (chkFCustom0.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field0Name) ? "自定义字段0" : names.Field0Name);
                }
                if (chkFCustom1.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field1Name) ? "自定义字段1" : names.Field1Name);
                }
                if (chkFCustom2.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field2Name) ? "自定义字段2" : names.Field2Name);
                }
                if (chkFCustom3.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field3Name) ? "自定义字段3" : names.Field3Name);
                }
                if (chkFCustom4.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field4Name) ? "自定义字段4" : names.Field4Name);
                }
                if (chkFCustom5.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field5Name) ? "自定义字段5" : names.Field5Name);
                }
                if (chkFCustom6.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field6Name) ? "自定义字段6" : names.Field6Name);
                }
                if (chkFCustom7.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field7Name) ? "自定义字段7" : names.Field7Name);
                }
                if (chkFCustom8.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field8Name) ? "自定义字段8" : names.Field8Name);
                }
                if (chkFCustom9.Checked)
                {
                    sheet.Cells[0, i++] = new ExcelLibrary.SpreadSheet.Cell(string.IsNullOrEmpty(names.Field9Name) ? "自定义字段9" : names.Field9Name);
                }
            }
            // After the header, i holds the total column count. It is saved in j because i is
            // reused as the row index. Example: 8 fixed columns plus company give j = 9.
            var j = i;
            i = 1;
            foreach (CLImportUser user in users)
            {
                sheet.Cells[i, 0] = new ExcelLibrary.SpreadSheet.Cell(user.RealName);
                // A sex id above 0 maps through HYEnum.Sexes; otherwise the cell gets an empty
                // string.
                sheet.Cells[i, 1] = new ExcelLibrary.SpreadSheet.Cell(user.Sex > 0 ? HYEnum.Sexes[user.Sex] : "");
                sheet.Cells[i, 2] = new ExcelLibrary.SpreadSheet.Cell(user.Email);
                sheet.Cells[i, 3] = new ExcelLibrary.SpreadSheet.Cell(user.Mobile);
                sheet.Cells[i, 4] = new ExcelLibrary.SpreadSheet.Cell(user.UserGroup);
                // j restarts at 5 for each user, so data cells line up under the captions written
                // above.
                j = 5;
                sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.SignInCode);
                // This column records whether any code was sent, not how many times: SendCodeTimes
                // 3 gives the yes text and 0 gives the no text.
                sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.SendCodeTimes > 0 ? "是" : "否");
                sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.IsSignIn ? "是" : "否");
                if (chkFCompany.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Company);
                }
                if (chkFIndustry.Checked)
                {
                    // The export writes what the table shows for industry, department and position:
                    // the HYEnum name when the id is above 0, else the free-text Ex value.
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Industries > 0 ? HYEnum.Industries[user.Industries] : user.IndustriesEx);
                }
                if (chkFDepartment.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Department > 0 ? HYEnum.Departments[user.Department] : user.DepartmentEx);
                }
                if (chkFPosStatus.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.PosStatus > 0 ? HYEnum.PosStatuses[user.PosStatus] : user.PosStatusEx);
                }
                if (chkFAddress.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Address);
                }
                if (chkFPay.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.IsPaid ? "是" : "否");
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.PayMoney);
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.PayTime.ToString());
                }
                if (chkFBuyCount.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.BuyCount);
                }
                if (chkFCustom0.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field0);
                }
                if (chkFCustom1.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field1);
                }
                if (chkFCustom2.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field2);
                }
                if (chkFCustom3.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field3);
                }
                if (chkFCustom4.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field4);
                }
                if (chkFCustom5.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field5);
                }
                if (chkFCustom6.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field6);
                }
                if (chkFCustom7.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field7);
                }
                if (chkFCustom8.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field8);
                }
                if (chkFCustom9.Checked)
                {
                    sheet.Cells[i, j++] = new ExcelLibrary.SpreadSheet.Cell(user.Field9);
                }
                i++;
            }
            // Pads column 0 with null cells up to row 200, so the sheet always spans rows 0 to
            // 200. Example: 3 users fill rows 1 to 3, and padding covers rows 4 to 200. With more
            // than 200 users, no padding is written.
            while (i <= 200)
            {
                sheet.Cells[i++, 0] = new ExcelLibrary.SpreadSheet.Cell(null);
            }
            // Width 4000 is applied to the column range 0 through j. Columns 1 and 2 then get 2000
            // and 6000, overriding that range for those two. At this point j is the value left by
            // the last user row.
            sheet.Cells.ColumnWidth[0, (ushort)j] = 4000;
            sheet.Cells.ColumnWidth[1, 1] = 2000;
            sheet.Cells.ColumnWidth[2, 2] = 6000;
            book.Worksheets.Add(sheet);
            book.Save(file);
        }

        /// <summary>
        /// Prints by exporting to a fixed file name in the temp folder, opening it read-only in a
        /// visible Excel instance through interop, and showing Excel's print preview of the first
        /// sheet. An empty list stops early with a message. Any error, including one from the
        /// export, is logged and its message shown.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (users == null || users.Count == 0)
            {
                MessageBox.Show(this, "当前签到名单为空，请先添加签到者再使用该功能");
                return;
            }
            try
            {
                var file = Path.Combine(Path.GetTempPath(), "用户列表.xls");
                ExportToFile(file);
                Excel::ApplicationClass app = new Excel::ApplicationClass();
                app.Visible = true;
                object m = Missing.Value;
                // The arguments are positional Workbooks.Open parameters; the third one, true,
                // opens the file read-only. Missing.Value marks the parameters left at Excel's
                // defaults.
                var wb = app.Workbooks.Open(file, 0, true, 5, m, m, true, 1, m, false, false, m, false, m, m);
                // Excel collections are 1-based, so index 1 is the first sheet.
                var ws = (Excel::Worksheet)wb.Worksheets[1];
                ws.PrintPreview(null);
                ws = null;
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                MessageBox.Show(this, ex.Message, "错误");
            }
        }

        /// <summary>
        /// Exports the current list to a path the user picks in the .xls save dialog. Unlike
        /// printing, exceptions from ExportToFile are not caught here.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (users == null || users.Count == 0)
            {
                MessageBox.Show(this, "当前签到名单为空，请先添加签到者再使用该功能");
                return;
            }
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var file = saveFileDialog.FileName;
                ExportToFile(file);
                MessageBox.Show(this, "文件导出成功", "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Builds a query from the current event, the chosen status filter and an optional text
        /// match, then reloads the grid with it. Conditions are combined with AND through &amp;=,
        /// so the status filter and the text match must both hold. Example: index 2 with key Mobile
        /// and text 138 loads users of the event who are not signed in and whose Mobile passes
        /// MiddleLike with 138. Index 0 adds no status condition.
        /// </summary>
        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var ck = CK.K["EventId"] == GlobalCache.CurrentEvent.EventId;
            switch (cmbSearchType.SelectedIndex)
            {
                case 1: // 已签到用户
                    ck &= CK.K["IsSignIn"] == true;
                    break;
                case 2: // 未签到用户
                    ck &= CK.K["IsSignIn"] == false;
                    break;
                case 3: // 已发送用户
                    ck &= CK.K["SendCodeTimes"] > 0;
                    break;
                case 4: // 未发送用户
                    ck &= CK.K["SendCodeTimes"] == 0;
                    break;
                case 5: // 已付款用户
                    ck &= CK.K["IsPaid"] == true;
                    break;
                case 6: // 未付款用户
                    ck &= CK.K["IsPaid"] == false;
                    break;
                case 7: // 现场添加用户
                    ck &= CK.K["FromSite"] == HYEnum.JoinUserFromSite.SignInSiteIsCreated;
                    break;
            }
            // Text is trimmed, so blank or whitespace-only input skips the column match entirely.
            if (!string.IsNullOrEmpty(txtSearchKey.Text.Trim()))
            {
                var k = txtSearchKey.Text.Trim();
                // SelectedValue is the Value string from SetUpCBSearchKey, used as the column key.
                if (!string.IsNullOrEmpty(CBSearchKey.SelectedValue.ToString()))
                {
                    ck &= CK.K[CBSearchKey.SelectedValue.ToString()].MiddleLike(k);
                }
            }
            // The result replaces users, so later export, print and deletes see only the matches.
            ReloadUsers(ck);
        }

        /// <summary>
        /// Enter arrives as '\r'. Marking it handled keeps the multiline box from inserting a line
        /// break. The search handler is then called directly with null arguments, which it never
        /// reads.
        /// </summary>
        private void txtSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                linkLabelSearch_LinkClicked(null, null);
            }
        }

        /// <summary>
        /// Opens the send history form and hides this one.
        /// </summary>
        private void btnSendReport_Click(object sender, EventArgs e)
        {
            FormSendHistory fsh = new FormSendHistory();
            fsh.Show(this);
            Hide();
        }

        /// <summary>
        /// Copies the select-all state to column 0 of every row. Click fires after the box has
        /// toggled, so Checked already holds the new state.
        /// </summary>
        private void chkAll_Click(object sender, EventArgs e)
        {
            var chked = chkAll.Checked;
            foreach (Row row in tbl.TableModel.Rows)
            {
                row.Cells[0].Checked = chked;
            }
        }

        /// <summary>
        /// Forces a server sync even when local users already exist, unlike FormUsers_Shown.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            SyncRemoteUsers();
        }

        /// <summary>
        /// Only shows the panel; the changes take effect when the confirm button is pressed.
        /// </summary>
        private void linkLabelFieldSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            panelFieldSetup.Visible = true;
        }

        /// <summary>
        /// Applies the field choices in the order they depend on: save the checkbox state, hide the
        /// panel, rebuild the columns, then refill the rows so the cell counts match. The refill
        /// uses the unfiltered event query, so any active search is dropped.
        /// </summary>
        private void btnFConfirm_Click(object sender, EventArgs e)
        {
            SyncUserDisplayfield();
            panelFieldSetup.Visible = false;
            SetupTableModel();
            ReloadUsers();
        }


        /// <summary>
        /// Two-way sync between the stored display settings and the field checkboxes; the direction
        /// depends on whether userdisplayfield is loaded yet. The first call, from FormUsers_Load,
        /// loads the settings and copies 17 flags into the checkboxes. Each later call, from
        /// btnFConfirm_Click, copies the checkboxes into a 17-flag array and saves it. Index order:
        /// 0 company, 1 industry, 2 department, 3 PosStatus, 4 address, 5 pay, 6 buy count, 7 to 16
        /// custom fields 0 to 9.
        /// </summary>
        private void SyncUserDisplayfield()
        {
            if (this.userdisplayfield == null)
            {
                this.userdisplayfield = UserDisplayFieldLogic.Instance.GetDisplayField();
                // The returned array must hold at least 17 entries, since indexes up to 16 are
                // read.
                var displayFlags = this.userdisplayfield.GetDisplayfieldArray();
                this.chkFCompany.Checked = displayFlags[0];
                this.chkFIndustry.Checked = displayFlags[1];
                this.chkFDepartment.Checked = displayFlags[2];
                this.chkFPosStatus.Checked = displayFlags[3];
                this.chkFAddress.Checked = displayFlags[4];
                this.chkFPay.Checked = displayFlags[5];
                this.chkFBuyCount.Checked = displayFlags[6];
                this.chkFCustom0.Checked = displayFlags[7];
                this.chkFCustom1.Checked = displayFlags[8];
                this.chkFCustom2.Checked = displayFlags[9];
                this.chkFCustom3.Checked = displayFlags[10];
                this.chkFCustom4.Checked = displayFlags[11];
                this.chkFCustom5.Checked = displayFlags[12];
                this.chkFCustom6.Checked = displayFlags[13];
                this.chkFCustom7.Checked = displayFlags[14];
                this.chkFCustom8.Checked = displayFlags[15];
                this.chkFCustom9.Checked = displayFlags[16];
            }
            else
            {
                // The array is written in the same index order as the load branch reads it, so a
                // save followed by a load restores each box.
                bool[] displayFlags = new bool[17];
                displayFlags[0] = this.chkFCompany.Checked;
                displayFlags[1] = this.chkFIndustry.Checked;
                displayFlags[2] = this.chkFDepartment.Checked;
                displayFlags[3] = this.chkFPosStatus.Checked;
                displayFlags[4] = this.chkFAddress.Checked;
                displayFlags[5] = this.chkFPay.Checked;
                displayFlags[6] = this.chkFBuyCount.Checked;
                displayFlags[7] = this.chkFCustom0.Checked;
                displayFlags[8] = this.chkFCustom1.Checked;
                displayFlags[9] = this.chkFCustom2.Checked;
                displayFlags[10] = this.chkFCustom3.Checked;
                displayFlags[11] = this.chkFCustom4.Checked;
                displayFlags[12] = this.chkFCustom5.Checked;
                displayFlags[13] = this.chkFCustom6.Checked;
                displayFlags[14] = this.chkFCustom7.Checked;
                displayFlags[15] = this.chkFCustom8.Checked;
                displayFlags[16] = this.chkFCustom9.Checked;
                this.userdisplayfield.SetDisplayfieldArray(displayFlags);
                UserDisplayFieldLogic.Instance.SaveDisplayField(this.userdisplayfield);
            }
        }

        /// <summary>
        /// Resets both search combos to their first entry, clears the text and reloads the whole
        /// event list. CBSearchKey must already have items, which FormUsers_Shown provides.
        /// </summary>
        private void linkLabelClearSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.cmbSearchType.SelectedIndex = 0;
            this.CBSearchKey.SelectedIndex = 0;
            this.txtSearchKey.Text = "";
            ReloadUsers();
        }
    }
}
