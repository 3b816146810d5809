/*
 * Edits and saves the lottery settings for the current event: the title, font size and colour,
 * background image and music, draw mode and the list of prize items. In Shown, a background worker
 * fetches the settings into clLotterySetting, then LoadDone runs on the UI thread to fill the
 * controls and build the item table from items. The save, test, item-edit and winner-list handlers
 * all read or write those two fields. Child forms are opened with this form as owner, and this
 * form then hides itself. Saving uploads each chosen local image or music file first and puts the
 * server's returned value in place of the local path. It then posts every setting, and only a
 * reply without "failure" leads to the local save and the return to the owner.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes;
using Lephone.Data.Definition;
using _31AppsLib.Classes.Entity;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using Lephone.Data;
using System.Drawing;
using _31AppsLib.Classes.UploadHelper;
using System.IO.Compression;
using System.Collections.Generic;
using System.Collections.Specialized;
using XPTable.Models;
using static _31AppsLib.Classes.Entity.HYEnum;
#endregion

namespace talvoZo
{
    /// <summary>
    /// Derives from FormBase, which supplies panelMain, toolTipMain, CreateBackgroundWorker,
    /// ShowLoading, HideLoading and ShowMessageBoxInThread, since this non-partial class uses them
    /// without declaring them.
    /// </summary>
    public class FormLotterySetup : FormBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOpenMusic;
        private System.Windows.Forms.Button btnOpenImage;
        private System.Windows.Forms.TextBox txtMusic;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioLotteryType1;
        private System.Windows.Forms.RadioButton radioLotteryType0;
        private System.Windows.Forms.Button btnLotteryUsers;
        private XPTable.Models.Table tbl;
        private System.Windows.Forms.Button btnLotteryAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.LinkLabel linkLabelClearBGMusic;
        private System.Windows.Forms.LinkLabel linkLabelClearBGImage;
        private System.Windows.Forms.NumericUpDown txtFontSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelColorPicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ColorDialog colorDialog;

        /// <summary>
        /// Filled by worker_DoWorkLoad and stays null if that load throws. The save, test and
        /// winner-list handlers dereference it, so the load failure path disables their buttons.
        /// </summary>
        private CLLotterySetting clLotterySetting;
        /// <summary>
        /// Kept in the same order as tbl.TableModel.Rows, because tbl_CellClick looks up an item by
        /// its row index. Every add or remove must touch both collections at the same position.
        /// </summary>
        private IList<CLLotteryItem> items;

        public FormLotterySetup()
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates, places and wires the controls. The table's models and columns are added later
        /// in FormLotterySetup_Load. txtFontSize has a minimum of 20, keeps the default maximum of
        /// 100 and starts at 50.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMusic = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOpenImage = new System.Windows.Forms.Button();
            this.btnOpenMusic = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioLotteryType0 = new System.Windows.Forms.RadioButton();
            this.radioLotteryType1 = new System.Windows.Forms.RadioButton();
            this.btnLotteryUsers = new System.Windows.Forms.Button();
            this.tbl = new XPTable.Models.Table();
            this.btnLotteryAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.linkLabelClearBGMusic = new System.Windows.Forms.LinkLabel();
            this.linkLabelClearBGImage = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFontSize = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.panelColorPicker = new System.Windows.Forms.Panel();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelColorPicker);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.txtFontSize);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.linkLabelClearBGImage);
            this.panelMain.Controls.Add(this.linkLabelClearBGMusic);
            this.panelMain.Controls.Add(this.btnTest);
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.btnLotteryAdd);
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.btnLotteryUsers);
            this.panelMain.Controls.Add(this.radioLotteryType1);
            this.panelMain.Controls.Add(this.radioLotteryType0);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.btnOpenMusic);
            this.panelMain.Controls.Add(this.btnOpenImage);
            this.panelMain.Controls.Add(this.txtMusic);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.txtImage);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.txtTitle);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 27);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(76, 16);
            this.lblTitle.TabIndex = 43;
            this.lblTitle.Text = "抽奖设置";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 31);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 42;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(23, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(66, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 44;
            this.label1.Text = "抽奖标题";
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTitle.Location = new System.Drawing.Point(131, 67);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(384, 23);
            this.txtTitle.TabIndex = 1;
            // 
            // txtImage
            // 
            this.txtImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtImage.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtImage.Location = new System.Drawing.Point(131, 105);
            this.txtImage.Name = "txtImage";
            this.txtImage.ReadOnly = true;
            this.txtImage.Size = new System.Drawing.Size(170, 23);
            this.txtImage.TabIndex = 47;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(66, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 46;
            this.label2.Text = "背景图片";
            // 
            // txtMusic
            // 
            this.txtMusic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMusic.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMusic.Location = new System.Drawing.Point(516, 106);
            this.txtMusic.Name = "txtMusic";
            this.txtMusic.ReadOnly = true;
            this.txtMusic.Size = new System.Drawing.Size(170, 23);
            this.txtMusic.TabIndex = 49;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(452, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 48;
            this.label3.Text = "背景音乐";
            // 
            // btnOpenImage
            // 
            this.btnOpenImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenImage.Location = new System.Drawing.Point(300, 105);
            this.btnOpenImage.Name = "btnOpenImage";
            this.btnOpenImage.Size = new System.Drawing.Size(75, 23);
            this.btnOpenImage.TabIndex = 3;
            this.btnOpenImage.Text = "浏览";
            this.btnOpenImage.UseVisualStyleBackColor = true;
            this.btnOpenImage.Click += new System.EventHandler(this.btnOpenImage_Click);
            // 
            // btnOpenMusic
            // 
            this.btnOpenMusic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenMusic.Location = new System.Drawing.Point(685, 106);
            this.btnOpenMusic.Name = "btnOpenMusic";
            this.btnOpenMusic.Size = new System.Drawing.Size(75, 23);
            this.btnOpenMusic.TabIndex = 4;
            this.btnOpenMusic.Text = "浏览";
            this.btnOpenMusic.UseVisualStyleBackColor = true;
            this.btnOpenMusic.Click += new System.EventHandler(this.btnOpenMusic_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Location = new System.Drawing.Point(23, 144);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 1);
            this.panel2.TabIndex = 52;
            // 
            // radioLotteryType0
            // 
            this.radioLotteryType0.AutoSize = true;
            this.radioLotteryType0.Checked = true;
            this.radioLotteryType0.Location = new System.Drawing.Point(69, 164);
            this.radioLotteryType0.Name = "radioLotteryType0";
            this.radioLotteryType0.Size = new System.Drawing.Size(143, 16);
            this.radioLotteryType0.TabIndex = 5;
            this.radioLotteryType0.TabStop = true;
            this.radioLotteryType0.Text = "不设置奖项，随机抽奖";
            this.toolTipMain.SetToolTip(this.radioLotteryType0, "如果奖项单一或很多，或者需要现场灵活增减，请选择该项");
            this.radioLotteryType0.UseVisualStyleBackColor = true;
            // 
            // radioLotteryType1
            // 
            this.radioLotteryType1.AutoSize = true;
            this.radioLotteryType1.Location = new System.Drawing.Point(69, 206);
            this.radioLotteryType1.Name = "radioLotteryType1";
            this.radioLotteryType1.Size = new System.Drawing.Size(131, 16);
            this.radioLotteryType1.TabIndex = 7;
            this.radioLotteryType1.Text = "设置奖项，按组抽奖";
            this.toolTipMain.SetToolTip(this.radioLotteryType1, "如果奖项及中奖人数完全固定，且允许现场不领奖后期寄送，请选择该项");
            this.radioLotteryType1.UseVisualStyleBackColor = true;
            // 
            // btnLotteryUsers
            // 
            this.btnLotteryUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLotteryUsers.Location = new System.Drawing.Point(230, 160);
            this.btnLotteryUsers.Name = "btnLotteryUsers";
            this.btnLotteryUsers.Size = new System.Drawing.Size(112, 25);
            this.btnLotteryUsers.TabIndex = 6;
            this.btnLotteryUsers.Text = "中奖名单设置";
            this.btnLotteryUsers.UseVisualStyleBackColor = true;
            this.btnLotteryUsers.Click += new System.EventHandler(this.btnLotteryUsers_Click);
            // 
            // tbl
            // 
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new System.Drawing.Point(71, 238);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "您还没有添加抽奖奖项设置";
            this.tbl.Size = new System.Drawing.Size(692, 201);
            this.tbl.TabIndex = 57;
            this.tbl.Text = "table1";
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // btnLotteryAdd
            // 
            this.btnLotteryAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLotteryAdd.Location = new System.Drawing.Point(230, 202);
            this.btnLotteryAdd.Name = "btnLotteryAdd";
            this.btnLotteryAdd.Size = new System.Drawing.Size(112, 25);
            this.btnLotteryAdd.TabIndex = 8;
            this.btnLotteryAdd.Text = "添加奖项";
            this.btnLotteryAdd.UseVisualStyleBackColor = true;
            this.btnLotteryAdd.Click += new System.EventHandler(this.btnLotteryAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::talvoZo.Properties.Resources.pic19;
            this.btnSave.Location = new System.Drawing.Point(486, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(127, 36);
            this.btnSave.TabIndex = 10;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnTest
            // 
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.Location = new System.Drawing.Point(230, 456);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(112, 36);
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "抽奖测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "选择本地文件";
            // 
            // linkLabelClearBGMusic
            // 
            this.linkLabelClearBGMusic.AutoSize = true;
            this.linkLabelClearBGMusic.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelClearBGMusic.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelClearBGMusic.Location = new System.Drawing.Point(763, 111);
            this.linkLabelClearBGMusic.Name = "linkLabelClearBGMusic";
            this.linkLabelClearBGMusic.Size = new System.Drawing.Size(29, 12);
            this.linkLabelClearBGMusic.TabIndex = 61;
            this.linkLabelClearBGMusic.TabStop = true;
            this.linkLabelClearBGMusic.Text = "清空";
            this.linkLabelClearBGMusic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClearBGMusic_LinkClicked);
            // 
            // linkLabelClearBGImage
            // 
            this.linkLabelClearBGImage.AutoSize = true;
            this.linkLabelClearBGImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelClearBGImage.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelClearBGImage.Location = new System.Drawing.Point(381, 110);
            this.linkLabelClearBGImage.Name = "linkLabelClearBGImage";
            this.linkLabelClearBGImage.Size = new System.Drawing.Size(29, 12);
            this.linkLabelClearBGImage.TabIndex = 62;
            this.linkLabelClearBGImage.TabStop = true;
            this.linkLabelClearBGImage.Text = "清空";
            this.linkLabelClearBGImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClearBGImage_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(537, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 14);
            this.label4.TabIndex = 63;
            this.label4.Text = "文字大小";
            // 
            // txtFontSize
            // 
            this.txtFontSize.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFontSize.Location = new System.Drawing.Point(602, 67);
            this.txtFontSize.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.Size = new System.Drawing.Size(54, 23);
            this.txtFontSize.TabIndex = 2;
            this.txtFontSize.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(669, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 14);
            this.label5.TabIndex = 65;
            this.label5.Text = "文字颜色";
            // 
            // panelColorPicker
            // 
            this.panelColorPicker.BackColor = System.Drawing.Color.Yellow;
            this.panelColorPicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColorPicker.Location = new System.Drawing.Point(739, 67);
            this.panelColorPicker.Name = "panelColorPicker";
            this.panelColorPicker.Size = new System.Drawing.Size(47, 23);
            this.panelColorPicker.TabIndex = 66;
            this.panelColorPicker.Click += new System.EventHandler(this.panelColorPicker_Click);
            // 
            // FormLotterySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormLotterySetup";
            this.Text = "抽奖设置";
            this.Load += new System.EventHandler(this.FormLotterySetup_Load);
            this.Shown += new System.EventHandler(this.FormLotterySetup_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Load always fires before Shown, so by the time the worker's LoadDone adds rows,
        /// FormLotterySetup_Load has already attached the table models and columns.
        /// </summary>
        private void FormLotterySetup_Shown(object sender, EventArgs e)
        {
            //显示当前会议信息
            RefreshTopInfo();

            //读取奖项设置信息
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWorkLoad;
            worker.RunWorkerAsync();
            ShowLoading();
        }

        /// <summary>
        /// Runs on the UI thread, called through Invoke from the load worker, because it writes to
        /// controls.
        /// </summary>
        private void LoadDone()
        {
            txtTitle.Text = clLotterySetting.Title;
            // A zero or negative FontSize keeps the designer value of 50. A positive value must
            // lie between the control's Minimum of 20 and its Maximum of 100, because
            // NumericUpDown.Value rejects values outside that range.
            if (clLotterySetting.FontSize > 0)
                txtFontSize.Value = clLotterySetting.FontSize;
            // The stored colour is opaque RGB only. For example, 255, 0, 0 paints the picker red,
            // replacing the designer's yellow.
            panelColorPicker.BackColor = Color.FromArgb(clLotterySetting.FontColorR, clLotterySetting.FontColorG, clLotterySetting.FontColorB);
            txtImage.Text = clLotterySetting.BGImage;
            txtMusic.Text = clLotterySetting.BGMusic;
            // Any other LotteryType value leaves the radio buttons as they are, which is the
            // designer default of radioLotteryType0.
            switch (clLotterySetting.LotteryType)
            {
                case LotteryType.RANDOM:
                    radioLotteryType0.Checked = true;
                    break;                
                case LotteryType.GROUP:
                    radioLotteryType1.Checked = true;
                    break;
            }

            // Fetches the current event's items sorted by SortId. Rows are appended in the same
            // order, so row n shows items[n].
            items = CLLotteryItem.Find(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId, "SortId");
            foreach (CLLotteryItem item in items)
            {
                Row row = new Row();
                // The row tag holds item.Id. UpdateItemInTable unboxes it as long to find the row
                // again.
                row.Tag = item.Id;
                row.Cells.Add(new Cell(item.Title));
                row.Cells.Add(new Cell(item.MaxCount.ToString()));
                row.Cells.Add(new Cell(item.Prize));
                // Columns 3 and 4 hold plain text cells styled as links. tbl_CellClick acts on
                // them by column index, not by their text.
                Cell cell = new Cell("修改", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = ColumnAlignment.Center;
                row.Cells.Add(cell);
                cell = new Cell("删除", Color.Red, Color.Transparent, null);
                cell.CellStyle.Alignment = ColumnAlignment.Center;
                row.Cells.Add(cell);
                tbl.TableModel.Rows.Add(row);
            }
        }
        /// <summary>
        /// Runs on a worker thread, so it touches controls only through Invoke.
        /// </summary>
        private void worker_DoWorkLoad(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            worker.ReportProgress(0, "获取设置信息...");

            try
            {
                clLotterySetting = CLLotterySetting.GetRemoteSetting();
                Invoke(new MethodInvoker(LoadDone));
            }
            catch (Exception ex)
            {
                // On a network error the failure is logged and a message is shown. No settings or
                // items are loaded, so the buttons that need them are disabled.
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
                Invoke(new MethodInvoker(() => btnSave.Enabled = btnTest.Enabled = btnLotteryAdd.Enabled = btnLotteryUsers.Enabled = false));
            }
        }

        /// <summary>
        /// The five column widths, 186 × 3 + 60 × 2 = 678, fit inside the table's 692-pixel width.
        /// Column order must match the cell order used when rows are built and the indexes 3 and 4
        /// checked in tbl_CellClick.
        /// </summary>
        private void FormLotterySetup_Load(object sender, EventArgs e)
        {
            ColumnModel cModel = new ColumnModel();
            TableModel tModel = new TableModel();

            tbl.ColumnModel = cModel;
            tbl.TableModel = tModel;
            tbl.CellClick += tbl_CellClick;

            tbl.AlternatingRowColor = Color.FromArgb(0xf0, 0xf0, 0xf0);
            tbl.GridLines = GridLines.Rows;
            tbl.GridLineStyle = GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(0xc8, 0xc8, 0xc8);
            tbl.TableModel.RowHeight = 30;

            cModel.Columns.Add(new TextColumn("奖项名称", 186));
            cModel.Columns.Add(new TextColumn("中奖人数", 186));
            cModel.Columns.Add(new TextColumn("奖品名称", 186));
            cModel.Columns.Add(new TextColumn("", 60));
            cModel.Columns.Add(new TextColumn("", 60));
        }

        /// <summary>
        /// Column 3 opens the item editor for the clicked item and hides this form. Column 4
        /// deletes the item after the user confirms. Clicks in any other column do nothing.
        /// </summary>
        void tbl_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            if (e.Column == 3)
            {
                CLLotteryItem item = items[e.Row];
                FormLotteryItemEdit form = new FormLotteryItemEdit();
                form.LotteryItem=item;
                form.Show(this);
                Hide();
            }
            else if (e.Column == 4)
            {
                if (MessageBox.Show(this, "您确定要删除该奖项？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The server delete runs in the background with item.ItemId. The row, the list
                    // entry and the local record are removed at once, without waiting for the
                    // reply. Removing the row and the list entry together keeps their indexes
                    // aligned.
                    CLLotteryItem item = items[e.Row];
                    BackgroundWorker worker = CreateBackgroundWorker();
                    worker.DoWork += worker_DoWorkDelete;
                    worker.RunWorkerAsync(item.ItemId);
                    tbl.TableModel.Rows.RemoveAt(e.Row);
                    items.Remove(item);
                    item.Delete();
                }
            }
        }
        /// <summary>
        /// Sends ItemId as "sid" on a GET request. The reply is not read, so the removal already
        /// done in tbl_CellClick stands whatever the server answers.
        /// </summary>
        private void worker_DoWorkDelete(object sender, DoWorkEventArgs e)
		{
            KeyValuePair<string, string> param = new KeyValuePair<string, string>("sid", e.Argument.ToString());
            Uri uri = OAuthBase.BuildServiceCallUri(
				OAuthBase.BuildUri("/event/lottery/DeleteLotteryItemHandler.ashx"),
				HttpMethod.GET,
				param
				);
            HttpHelper.GetUrlContent(uri, HttpMethod.GET, param);		
		}

        /// <summary>
        /// Copies every control value into clLotterySetting on the UI thread before the worker
        /// starts, because worker_DoWork reads only clLotterySetting and never the controls.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            clLotterySetting.Title = txtTitle.Text;
            // The decimal value converts to int without loss, since the control has no decimal
            // places set.
            clLotterySetting.FontSize = (int)txtFontSize.Value;
            clLotterySetting.FontColorR = panelColorPicker.BackColor.R;
            clLotterySetting.FontColorG = panelColorPicker.BackColor.G;
            clLotterySetting.FontColorB = panelColorPicker.BackColor.B;
            clLotterySetting.BGImage = txtImage.Text;
            clLotterySetting.BGMusic = txtMusic.Text;
            if (radioLotteryType0.Checked)
                clLotterySetting.LotteryType = LotteryType.RANDOM;
            else
                clLotterySetting.LotteryType = LotteryType.GROUP;

            //开始上传
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync();
            ShowLoading();
        }
        /// <summary>
        /// Reached only after the server accepted the settings. It saves locally, closes the
        /// loading display, shows and refreshes the owner, then closes this form.
        /// </summary>
        private void SaveDone()
        {
            clLotterySetting.Save();
            HideLoading();
            Owner.Show();
            Owner.Refresh();
            this.Close();
        }
        /// <summary>
        /// Runs on a worker thread. Any exception from the uploads, JSON parsing or the post is
        /// logged, and a network error message is shown.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                //先看有没有图片，有的话上传
                if (!string.IsNullOrEmpty(clLotterySetting.BGImage) && (!clLotterySetting.BGImage.StartsWith("/") || File.Exists(clLotterySetting.BGImage)))
                {
                    string uploadUrl = OAuthBase.BuildUri("/event/lottery/SaveLotteryFileHandler.ashx?source=10002").AbsoluteUri;
                    worker.ReportProgress(0, "正在上传文件...");
                    //构造需要上传的文件
                    UploadFile file = new UploadFile(clLotterySetting.BGImage);

                    NameValueCollection nvc = new NameValueCollection();
                    nvc["eid"] = GlobalCache.CurrentEvent.EventId.ToString();
                    nvc["uid"] = GlobalCache.CurrentUser.UserId.ToString();
                    string resText = HttpUploadHelper.Upload(uploadUrl, new UploadFile[] { file }, nvc, worker);
                    JObject json = JObject.Parse(resText);
                    // Success is read from the reply's success flag. When it is false, BGImage
                    // keeps the local path and the next save tries the upload again.
                    if ((bool)json["success"])
                    {
                        string oldFile = clLotterySetting.BGImage;
                        clLotterySetting.BGImage = (string)json["data"];

                        //本地也保存一份
                        string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                            System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(clLotterySetting.BGImage, "md5") +
                            Path.GetExtension(clLotterySetting.BGImage));
                        File.Copy(oldFile, filePath, true);                                                
                    }
                }
                //上传背景音乐
                if (!string.IsNullOrEmpty(clLotterySetting.BGMusic) && (!clLotterySetting.BGMusic.StartsWith("/") || File.Exists(clLotterySetting.BGMusic)))
                {
                    string uploadUrl = OAuthBase.BuildUri("/event/lottery/SaveLotteryFileHandler.ashx?source=10002").AbsoluteUri;
                    worker.ReportProgress(0, "正在上传文件...");
                    //构造需要上传的文件
                    UploadFile file = new UploadFile(clLotterySetting.BGMusic);

                    NameValueCollection nvc = new NameValueCollection();
                    nvc["eid"] = GlobalCache.CurrentEvent.EventId.ToString();
                    nvc["uid"] = GlobalCache.CurrentUser.UserId.ToString();
                    string resText = HttpUploadHelper.Upload(uploadUrl, new UploadFile[] { file }, nvc, worker);
                    JObject json = JObject.Parse(resText);
                    if ((bool)json["success"])
                    {
                        string oldFile = clLotterySetting.BGMusic;
                        clLotterySetting.BGMusic = (string)json["data"];

                        //本地也保存一份
                        string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                            System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(clLotterySetting.BGMusic, "md5") +
                            Path.GetExtension(clLotterySetting.BGMusic));
                        File.Copy(oldFile, filePath, true);
                    }
                }


                worker.ReportProgress(0, "正在保存信息...");
                // Colours are sent as decimal byte strings, and both enums as their integer
                // values. UsersType and UsersList are not set on this form; they carry whatever
                // clLotterySetting holds.
                KeyValuePair<string, string>[] param = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                    new KeyValuePair<string, string>("Title", clLotterySetting.Title),
                    new KeyValuePair<string, string>("FontSize", clLotterySetting.FontSize.ToString()),
                    new KeyValuePair<string, string>("FontColorR", clLotterySetting.FontColorR.ToString()),
                    new KeyValuePair<string, string>("FontColorG", clLotterySetting.FontColorG.ToString()),
                    new KeyValuePair<string, string>("FontColorB", clLotterySetting.FontColorB.ToString()),
                    new KeyValuePair<string, string>("BGImage", clLotterySetting.BGImage),
                    new KeyValuePair<string, string>("BGMusic", clLotterySetting.BGMusic),
                    new KeyValuePair<string, string>("LotteryType", ((int)clLotterySetting.LotteryType).ToString()),
                    new KeyValuePair<string, string>("UsersType", ((int)clLotterySetting.UsersType).ToString()),
                    new KeyValuePair<string, string>("UsersList", clLotterySetting.UsersList)
                };
                // The service URI is built from the same handler path, method and parameters that
                // the following POST sends.
                Uri uri = OAuthBase.BuildServiceCallUri(
                    OAuthBase.BuildUri("/event/lottery/UpdateEventLotterySettingHandler.ashx"),
                    HttpMethod.POST,
                    param
                    );
                string resHtml = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param);
                
                JObject reply = JObject.Parse(resHtml);
                // Failure is detected by the substring "failure" anywhere in the raw reply. In
                // that case the message under data.error is shown and SaveDone is not run, so the
                // form stays open.
                if (resHtml.Contains("failure"))
                {
                    ShowMessageBoxInThread((string)reply["data"]["error"]);
                    return;
                }
                else
                {
                    Invoke(new MethodInvoker(SaveDone));
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }
        /// <summary>
        /// Returns to the owner without sending anything. Values already copied into
        /// clLotterySetting by btnTest_Click stay there but are not saved.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            this.Close();
        }

        /// <summary>
        /// Only .jpg and .png files can be picked, and there is no size check. The path box is
        /// read-only, so it can change only through this dialog or the clear link.
        /// </summary>
        private void btnOpenImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "图片文件|*.jpg;*.png";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtImage.Text = openFileDialog1.FileName;
            }
        }

        private void btnOpenMusic_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "音乐文件|*.mp3;*.wav;*.wmv";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string filename = openFileDialog1.FileName;
                FileInfo fi = new FileInfo(filename);
                // 10 × 1024 × 1024 = 10,485,760 bytes. A larger file shows the message and leaves
                // the previous text in txtMusic.
                if (fi.Length > 10 * 1024 * 1024)
                {
                    MessageBox.Show(this, "文件大小超出限制（10M），请重新选择文件");
                    return;
                }
                txtMusic.Text = filename;
            }
        }

        /// <summary>
        /// The new item gets the current event's id before the editor opens, and this form hides
        /// until shown again.
        /// </summary>
        private void btnLotteryAdd_Click(object sender, EventArgs e)
        {
            FormLotteryItemEdit form = new FormLotteryItemEdit();
            form.LotteryItem = CLLotteryItem.New;//注意这里，不能用object初始化
            form.LotteryItem.EventId = GlobalCache.CurrentEvent.EventId;
            form.Show(this);
            Hide();
        }

        /// <summary>
        /// 外部控件，添加了新的item，往列表里面也添加一条
        /// </summary>
        /// <param name="item"></param>
        public void AddNewItemToTable(CLLotteryItem item)
        {
            // Appends to items and to the table in the same call, so row indexes keep matching
            // list indexes. The row is built exactly as in LoadDone.
            items.Add(item);

            Row row = new Row();
            row.Tag = item.Id;
            row.Cells.Add(new Cell(item.Title));
            row.Cells.Add(new Cell(item.MaxCount.ToString()));
            row.Cells.Add(new Cell(item.Prize));
            Cell cell = new Cell("修改", Color.Red, Color.Transparent, null);
            cell.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(cell);
            cell = new Cell("删除", Color.Red, Color.Transparent, null);
            cell.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(cell);
            tbl.TableModel.Rows.Add(row);
        }
        /// <summary>
        /// 外部控件改变了item，修改列表上的项
        /// </summary>
        /// <param name="item"></param>
        public void UpdateItemInTable(CLLotteryItem item)
        {
            // Scans the rows for a tag equal to item.Id. Each tag must be a boxed long for the
            // cast to succeed. Only the first three cells are refreshed, the items list is left as
            // it is, and nothing changes when no row matches.
            foreach (Row r in tbl.TableModel.Rows)
            {
                long itemId = (long)r.Tag;
                if (itemId == item.Id)
                {
                    r.Cells[0].Text = item.Title;
                    r.Cells[1].Text = item.MaxCount.ToString();
                    r.Cells[2].Text = item.Prize;
                    break;
                }
            }
        }

        private void btnLotteryUsers_Click(object sender, EventArgs e)
        {
            // The winner-list form is handed clLotterySetting, the object that worker_DoWork later
            // reads UsersType and UsersList from.
            FormLotteryUsersList form = new FormLotteryUsersList();
            form.ClLotterySetting = clLotterySetting;
            form.Show(this);
            Hide();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            //保存一下新输入的数据
            clLotterySetting.Title = txtTitle.Text;
            // Copies the same values as btnSave_Click but uploads and saves nothing. The test
            // window therefore sees local file paths and unsaved edits.
            clLotterySetting.BGImage = txtImage.Text;
            clLotterySetting.BGMusic = txtMusic.Text;
            clLotterySetting.FontSize = (int)txtFontSize.Value;
            clLotterySetting.FontColorR = panelColorPicker.BackColor.R;
            clLotterySetting.FontColorG = panelColorPicker.BackColor.G;
            clLotterySetting.FontColorB = panelColorPicker.BackColor.B;
            clLotterySetting.LotteryType = radioLotteryType0.Checked ? LotteryType.RANDOM : LotteryType.GROUP;
            //开启测试窗口
            FormLotteryMain form = new FormLotteryMain();
            form.clLotterySetting = clLotterySetting;       
            // Shown with this form as owner. Unlike the other child forms, this one leaves the
            // setup form visible.
            form.Show(this);
            //主窗口保持显示
        }

        private void linkLabelClearBGMusic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An empty path makes the next save skip the music upload and send an empty BGMusic.
            txtMusic.Text = "";
        }

        private void linkLabelClearBGImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An empty path makes the next save skip the image upload and send an empty BGImage.
            txtImage.Text = "";
        }

        /// <summary>
        /// 颜色点击事件
        /// </summary>
        private void panelColorPicker_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour. Cancelling leaves the picker unchanged, and
            // the picker is read only by the save and test handlers.
            colorDialog.Color = panelColorPicker.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                panelColorPicker.BackColor = colorDialog.Color;
            }
        }
    }
}
