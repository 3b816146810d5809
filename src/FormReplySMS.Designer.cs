namespace talvoZo
{
    partial class FormReplySMS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbl = new XPTable.Models.Table();
            this.dateFromPicker = new System.Windows.Forms.DateTimePicker();
            this.dateToPicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSearchKey = new System.Windows.Forms.TextBox();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.panelStart = new System.Windows.Forms.Panel();
            this.btnSign = new _31AppsLib.Classes.NoFocusButton();
            this.lblOpenTips = new _31AppsLib.Classes.LineHeightLabel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnSendMsg = new System.Windows.Forms.Button();
            this.chkSearchTime = new System.Windows.Forms.CheckBox();
            this.panelReply = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSendReply = new System.Windows.Forms.Button();
            this.txtReplyBox = new System.Windows.Forms.TextBox();
            this.lblReplyTitle = new System.Windows.Forms.Label();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.panelStart.SuspendLayout();
            this.panelReply.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Controls.Add(this.btnPrint);
            this.panelMain.Controls.Add(this.btnExport);
            this.panelMain.Controls.Add(this.btnReload);
            this.panelMain.Controls.Add(this.panelReply);
            this.panelMain.Controls.Add(this.btnSendMsg);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.linkLabelSearch);
            this.panelMain.Controls.Add(this.txtSearchKey);
            this.panelMain.Controls.Add(this.dateToPicker);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.dateFromPicker);
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.chkSearchTime);
            this.panelMain.Controls.Add(this.panelStart);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.None;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "用户回复短信管理";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 28);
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
            this.panel1.Location = new System.Drawing.Point(23, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 3;
            // 
            // tbl
            // 
            this.tbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbl.AutoCalculateRowHeights = true;
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.Location = new System.Drawing.Point(23, 96);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "没有用户短信内容";
            this.tbl.Size = new System.Drawing.Size(798, 407);
            this.tbl.TabIndex = 6;
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // dateFromPicker
            // 
            this.dateFromPicker.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dateFromPicker.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateFromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFromPicker.Location = new System.Drawing.Point(91, 69);
            this.dateFromPicker.Name = "dateFromPicker";
            this.dateFromPicker.ShowUpDown = true;
            this.dateFromPicker.Size = new System.Drawing.Size(156, 21);
            this.dateFromPicker.TabIndex = 31;
            this.dateFromPicker.ValueChanged += new System.EventHandler(this.dateFromPicker_ValueChanged);
            // 
            // dateToPicker
            // 
            this.dateToPicker.CustomFormat = "HH:mm";
            this.dateToPicker.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateToPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateToPicker.Location = new System.Drawing.Point(263, 69);
            this.dateToPicker.Name = "dateToPicker";
            this.dateToPicker.ShowUpDown = true;
            this.dateToPicker.Size = new System.Drawing.Size(67, 21);
            this.dateToPicker.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(251, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 34;
            this.label2.Text = "-";
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.Location = new System.Drawing.Point(336, 69);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(100, 21);
            this.txtSearchKey.TabIndex = 36;
            this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchKey_KeyPress);
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelSearch.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelSearch.Location = new System.Drawing.Point(441, 74);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSearch.TabIndex = 40;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // panelStart
            // 
            this.panelStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelStart.Controls.Add(this.btnSign);
            this.panelStart.Controls.Add(this.lblOpenTips);
            this.panelStart.Location = new System.Drawing.Point(13, 55);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(817, 464);
            this.panelStart.TabIndex = 41;
            this.panelStart.Visible = false;
            // 
            // btnSign
            // 
            this.btnSign.BackColor = System.Drawing.Color.Transparent;
            this.btnSign.FlatAppearance.BorderSize = 0;
            this.btnSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSign.Image = global::talvoZo.Properties.Resources.requestSMSCode;
            this.btnSign.Location = new System.Drawing.Point(336, 253);
            this.btnSign.Name = "btnSign";
            this.btnSign.Selectable = false;
            this.btnSign.Size = new System.Drawing.Size(153, 43);
            this.btnSign.TabIndex = 12;
            this.toolTipMain.SetToolTip(this.btnSign, "会议现场执行签到任务");
            this.btnSign.UseVisualStyleBackColor = false;
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // lblOpenTips
            // 
            this.lblOpenTips.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOpenTips.LineDistance = 10;
            this.lblOpenTips.Location = new System.Drawing.Point(179, 41);
            this.lblOpenTips.MaxLines = 0;
            this.lblOpenTips.Name = "lblOpenTips";
            this.lblOpenTips.Size = new System.Drawing.Size(560, 183);
            this.lblOpenTips.TabIndex = 13;
            this.lblOpenTips.Text = "您尚未开通可回复短信特服号码。\r\n开通后在此处发出去的短信通知统一使用该特服号码，用户可以直接回复。\r\n所有回复内容自动读取到此处列表中，可以用来做投票问卷或现场问答。\r\n申请开通不需要费用，但是要求账户中余额不低于200元。\r\n根据参与用户数每人收费2元，在首次发送给该用户或接收该用户的回复时扣费，此后不再重复收费。";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "扫描点列表.xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.IndianRed;
            this.lblTips.Location = new System.Drawing.Point(296, 24);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(144, 16);
            this.lblTips.TabIndex = 42;
            this.lblTips.Text = "您的特服号码是：";
            this.lblTips.Visible = false;
            // 
            // btnSendMsg
            // 
            this.btnSendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendMsg.BackColor = System.Drawing.Color.Transparent;
            this.btnSendMsg.FlatAppearance.BorderSize = 0;
            this.btnSendMsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendMsg.Image = global::talvoZo.Properties.Resources.pic33;
            this.btnSendMsg.Location = new System.Drawing.Point(721, 13);
            this.btnSendMsg.Name = "btnSendMsg";
            this.btnSendMsg.Size = new System.Drawing.Size(100, 31);
            this.btnSendMsg.TabIndex = 43;
            this.btnSendMsg.UseVisualStyleBackColor = false;
            this.btnSendMsg.Visible = false;
            this.btnSendMsg.Click += new System.EventHandler(this.btnSendMsg_Click);
            // 
            // chkSearchTime
            // 
            this.chkSearchTime.AutoSize = true;
            this.chkSearchTime.Location = new System.Drawing.Point(25, 71);
            this.chkSearchTime.Name = "chkSearchTime";
            this.chkSearchTime.Size = new System.Drawing.Size(72, 16);
            this.chkSearchTime.TabIndex = 44;
            this.chkSearchTime.Text = "时间段：";
            this.chkSearchTime.UseVisualStyleBackColor = true;
            // 
            // panelReply
            // 
            this.panelReply.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelReply.Controls.Add(this.lblCount);
            this.panelReply.Controls.Add(this.btnCancel);
            this.panelReply.Controls.Add(this.btnSendReply);
            this.panelReply.Controls.Add(this.txtReplyBox);
            this.panelReply.Controls.Add(this.lblReplyTitle);
            this.panelReply.Location = new System.Drawing.Point(220, 137);
            this.panelReply.Name = "panelReply";
            this.panelReply.Size = new System.Drawing.Size(415, 142);
            this.panelReply.TabIndex = 45;
            this.panelReply.Visible = false;
            // 
            // lblCount
            // 
            this.lblCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblCount.Location = new System.Drawing.Point(349, 4);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(56, 12);
            this.lblCount.TabIndex = 98;
            this.lblCount.Text = "(0/64)";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::talvoZo.Properties.Resources.pic20;
            this.btnCancel.Location = new System.Drawing.Point(32, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 36);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSendReply
            // 
            this.btnSendReply.BackColor = System.Drawing.Color.Transparent;
            this.btnSendReply.FlatAppearance.BorderSize = 0;
            this.btnSendReply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendReply.Image = global::talvoZo.Properties.Resources.pic16;
            this.btnSendReply.Location = new System.Drawing.Point(251, 100);
            this.btnSendReply.Name = "btnSendReply";
            this.btnSendReply.Size = new System.Drawing.Size(127, 36);
            this.btnSendReply.TabIndex = 36;
            this.btnSendReply.UseVisualStyleBackColor = false;
            this.btnSendReply.Click += new System.EventHandler(this.btnSendReply_Click);
            // 
            // txtReplyBox
            // 
            this.txtReplyBox.Location = new System.Drawing.Point(7, 19);
            this.txtReplyBox.Multiline = true;
            this.txtReplyBox.Name = "txtReplyBox";
            this.txtReplyBox.Size = new System.Drawing.Size(398, 76);
            this.txtReplyBox.TabIndex = 1;
            this.txtReplyBox.TextChanged += new System.EventHandler(this.txtReplyBox_TextChanged);
            // 
            // lblReplyTitle
            // 
            this.lblReplyTitle.AutoSize = true;
            this.lblReplyTitle.Location = new System.Drawing.Point(5, 4);
            this.lblReplyTitle.Name = "lblReplyTitle";
            this.lblReplyTitle.Size = new System.Drawing.Size(53, 12);
            this.lblReplyTitle.TabIndex = 0;
            this.lblReplyTitle.Text = "回复给：";
            // 
            // btnReload
            // 
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReload.Location = new System.Drawing.Point(476, 67);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(74, 23);
            this.btnReload.TabIndex = 81;
            this.btnReload.Text = "刷新";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Image = global::talvoZo.Properties.Resources.pic30;
            this.btnPrint.Location = new System.Drawing.Point(751, 59);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(70, 31);
            this.btnPrint.TabIndex = 83;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Image = global::talvoZo.Properties.Resources.pic29;
            this.btnExport.Location = new System.Drawing.Point(671, 59);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 31);
            this.btnExport.TabIndex = 82;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // FormReplySMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormReplySMS";
            this.Text = "FormReplySMS";
            this.Load += new System.EventHandler(this.FormReplySMS_Load);
            this.Shown += new System.EventHandler(this.FormReplySMS_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.panelStart.ResumeLayout(false);
            this.panelReply.ResumeLayout(false);
            this.panelReply.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private XPTable.Models.Table tbl;
        private System.Windows.Forms.DateTimePicker dateFromPicker;
        private System.Windows.Forms.DateTimePicker dateToPicker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSearchKey;
        private System.Windows.Forms.LinkLabel linkLabelSearch;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private _31AppsLib.Classes.NoFocusButton btnSign;
        private _31AppsLib.Classes.LineHeightLabel lblOpenTips;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Button btnSendMsg;
        private System.Windows.Forms.CheckBox chkSearchTime;
        private System.Windows.Forms.Panel panelReply;
        private System.Windows.Forms.TextBox txtReplyBox;
        private System.Windows.Forms.Label lblReplyTitle;
        private System.Windows.Forms.Button btnSendReply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnExport;
    }
}
