namespace talvoZo
{
    partial class FormLotteryUsersList
    {
        private System.ComponentModel.IContainer components = null;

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
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder2 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer2 = new XPTable.Renderers.DragDropRenderer();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.radioUserTypeAll = new System.Windows.Forms.RadioButton();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.cmbSearchType = new System.Windows.Forms.ComboBox();
            this.txtSearchKey = new _31AppsLib.Classes.TipTextBox();
            this.tblUsers = new XPTable.Models.Table();
            this.radioUserType1 = new System.Windows.Forms.RadioButton();
            this.radioUserType0 = new System.Windows.Forms.RadioButton();
            this.tbl = new XPTable.Models.Table();
            this.lblCount = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblCount);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.radioUserTypeAll);
            this.panelMain.Controls.Add(this.btnAdd);
            this.panelMain.Controls.Add(this.btnReload);
            this.panelMain.Controls.Add(this.linkLabelSearch);
            this.panelMain.Controls.Add(this.cmbSearchType);
            this.panelMain.Controls.Add(this.txtSearchKey);
            this.panelMain.Controls.Add(this.tblUsers);
            this.panelMain.Controls.Add(this.radioUserType1);
            this.panelMain.Controls.Add(this.radioUserType0);
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::talvoZo.Properties.Resources.pic19;
            this.btnSave.Location = new System.Drawing.Point(357, 469);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(127, 36);
            this.btnSave.TabIndex = 48;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(66, 28);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(212, 16);
            this.lblTitle.TabIndex = 50;
            this.lblTitle.Text = "参加该奖项抽奖的人员包含";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(19, 32);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 51;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(21, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(250, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(269, 12);
            this.label1.TabIndex = 60;
            this.label1.Text = "该设置仅在选择“不设置奖项，随机抽奖”时生效";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.DimGray;
            this.lblTips.Location = new System.Drawing.Point(78, 448);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(629, 12);
            this.lblTips.TabIndex = 71;
            this.lblTips.Text = "请从右侧所有参会者名单中添加用户到该列表。如果该名单中的人员全部抽中过，将自动从全部参会者中抽取下一个。";
            // 
            // radioUserTypeAll
            // 
            this.radioUserTypeAll.AutoSize = true;
            this.radioUserTypeAll.Checked = true;
            this.radioUserTypeAll.Location = new System.Drawing.Point(80, 86);
            this.radioUserTypeAll.Name = "radioUserTypeAll";
            this.radioUserTypeAll.Size = new System.Drawing.Size(83, 16);
            this.radioUserTypeAll.TabIndex = 70;
            this.radioUserTypeAll.TabStop = true;
            this.radioUserTypeAll.Text = "所有参会者";
            this.radioUserTypeAll.UseVisualStyleBackColor = true;
            this.radioUserTypeAll.CheckedChanged += new System.EventHandler(this.radioUserTypeAll_CheckedChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(384, 223);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(27, 23);
            this.btnAdd.TabIndex = 69;
            this.btnAdd.Text = "<<";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnReload
            // 
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReload.Location = new System.Drawing.Point(673, 83);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(87, 24);
            this.btnReload.TabIndex = 68;
            this.btnReload.Text = "更新名单";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelSearch.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelSearch.Location = new System.Drawing.Point(635, 89);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSearch.TabIndex = 67;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // cmbSearchType
            // 
            this.cmbSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchType.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSearchType.FormattingEnabled = true;
            this.cmbSearchType.Items.AddRange(new object[] {
            "全部",
            "已签到用户"});
            this.cmbSearchType.Location = new System.Drawing.Point(532, 83);
            this.cmbSearchType.Name = "cmbSearchType";
            this.cmbSearchType.Size = new System.Drawing.Size(97, 24);
            this.cmbSearchType.TabIndex = 66;
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchKey.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.Location = new System.Drawing.Point(417, 83);
            this.txtSearchKey.Multiline = true;
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(113, 24);
            this.txtSearchKey.TabIndex = 65;
            this.txtSearchKey.TipColor = System.Drawing.Color.DarkGray;
            this.txtSearchKey.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.TipText = "搜索姓名/分组/公司";
            this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchKey_KeyPress);
            // 
            // tblUsers
            // 
            this.tblUsers.BorderColor = System.Drawing.Color.Black;
            this.tblUsers.DataMember = null;
            this.tblUsers.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tblUsers.DragDropRenderer = dragDropRenderer1;
            this.tblUsers.EditStartAction = XPTable.Editors.EditStartAction.DoubleClick | XPTable.Editors.EditStartAction.CustomKey;
            this.tblUsers.EnableHeaderContextMenu = false;
            this.tblUsers.GridLinesContrainedToData = false;
            this.tblUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tblUsers.Location = new System.Drawing.Point(417, 114);
            this.tblUsers.Name = "tblUsers";
            this.tblUsers.NoItemsText = "本会议还没有添加参会者名单";
            this.tblUsers.Size = new System.Drawing.Size(343, 331);
            this.tblUsers.TabIndex = 64;
            this.tblUsers.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.tblUsers.VisibleChanged += new System.EventHandler(this.tblUsers_VisibleChanged);
            // 
            // radioUserType1
            // 
            this.radioUserType1.AutoSize = true;
            this.radioUserType1.Location = new System.Drawing.Point(270, 86);
            this.radioUserType1.Name = "radioUserType1";
            this.radioUserType1.Size = new System.Drawing.Size(107, 16);
            this.radioUserType1.TabIndex = 63;
            this.radioUserType1.Text = "仅包含以下人员";
            this.radioUserType1.UseVisualStyleBackColor = true;
            this.radioUserType1.CheckedChanged += new System.EventHandler(this.radioUserType1_CheckedChanged);
            // 
            // radioUserType0
            // 
            this.radioUserType0.AutoSize = true;
            this.radioUserType0.Location = new System.Drawing.Point(169, 86);
            this.radioUserType0.Name = "radioUserType0";
            this.radioUserType0.Size = new System.Drawing.Size(95, 16);
            this.radioUserType0.TabIndex = 62;
            this.radioUserType0.Text = "排除以下人员";
            this.radioUserType0.UseVisualStyleBackColor = true;
            this.radioUserType0.CheckedChanged += new System.EventHandler(this.radioUserType0_CheckedChanged);
            // 
            // tbl
            // 
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder2;
            dragDropRenderer2.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer2;
            this.tbl.EditStartAction = XPTable.Editors.EditStartAction.DoubleClick | XPTable.Editors.EditStartAction.CustomKey;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new System.Drawing.Point(80, 114);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "请将需要排除或包含的参会者加入该列表";
            this.tbl.Size = new System.Drawing.Size(298, 331);
            this.tbl.TabIndex = 61;
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(78, 469);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(29, 12);
            this.lblCount.TabIndex = 72;
            this.lblCount.Text = "人数";
            // 
            // FormLotteryUsersList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormLotteryUsersList";
            this.Text = "FormLotteryUsersList";
            this.Load += new System.EventHandler(this.FormLotteryUsersList_Load);
            this.Shown += new System.EventHandler(this.FormLotteryUsersList_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.RadioButton radioUserTypeAll;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.LinkLabel linkLabelSearch;
        private System.Windows.Forms.ComboBox cmbSearchType;
        private _31AppsLib.Classes.TipTextBox txtSearchKey;
        private XPTable.Models.Table tblUsers;
        private System.Windows.Forms.RadioButton radioUserType1;
        private System.Windows.Forms.RadioButton radioUserType0;
        private XPTable.Models.Table tbl;
        private System.Windows.Forms.Label lblCount;
    }
}
