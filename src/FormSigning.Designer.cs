namespace talvoZo
{
    partial class FormSigning
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSiteTitle = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelBackupCode = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBackupSignCode = new System.Windows.Forms.TextBox();
            this.panelShow = new System.Windows.Forms.Panel();
            this.lblUserGroup = new System.Windows.Forms.Label();
            this.lblPosStatus = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblRealName = new System.Windows.Forms.Label();
            this.panelInput = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSignCode = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelCounting = new System.Windows.Forms.Panel();
            this.linkLabelShowUsers = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtScanCounting = new System.Windows.Forms.NumericUpDown();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblMyStatus = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tbl = new XPTable.Models.Table();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelBackupCode.SuspendLayout();
            this.panelShow.SuspendLayout();
            this.panelInput.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelCounting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanCounting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.lblResult);
            this.panelMain.Controls.Add(this.pictureBox2);
            this.panelMain.Controls.Add(this.panelShow);
            this.panelMain.Controls.Add(this.panelInput);
            this.panelMain.Controls.Add(this.panelBackupCode);
            this.panelMain.Controls.Add(this.lblSiteTitle);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.panel3);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(59, 32);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "扫描，签到，匹配";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(12, 36);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 18;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            this.linkLabelBack.Text = "<<返回";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(14, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 16;
            // 
            // lblSiteTitle
            // 
            this.lblSiteTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSiteTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lblSiteTitle.Location = new System.Drawing.Point(514, 36);
            this.lblSiteTitle.Name = "lblSiteTitle";
            this.lblSiteTitle.Size = new System.Drawing.Size(300, 12);
            this.lblSiteTitle.TabIndex = 19;
            this.lblSiteTitle.Text = "扫描点名称：xxxxxxxxxxxxxxxxx";
            this.lblSiteTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResult.Location = new System.Drawing.Point(278, 125);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(76, 16);
            this.lblResult.TabIndex = 38;
            this.lblResult.Text = "签到成功";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::talvoZo.Properties.Resources.pic9;
            this.pictureBox2.Location = new System.Drawing.Point(239, 114);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(33, 33);
            this.pictureBox2.TabIndex = 37;
            this.pictureBox2.TabStop = false;
            // 
            // panelBackupCode
            // 
            this.panelBackupCode.Controls.Add(this.panel2);
            this.panelBackupCode.Controls.Add(this.label3);
            this.panelBackupCode.Controls.Add(this.txtBackupSignCode);
            this.panelBackupCode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBackupCode.Location = new System.Drawing.Point(0, 337);
            this.panelBackupCode.Name = "panelBackupCode";
            this.panelBackupCode.Size = new System.Drawing.Size(840, 48);
            this.panelBackupCode.TabIndex = 32;
            this.panelBackupCode.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Location = new System.Drawing.Point(14, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 1);
            this.panel2.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(4, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 14);
            this.label3.TabIndex = 15;
            this.label3.Text = "胸牌电子码：";
            // 
            // txtBackupSignCode
            // 
            this.txtBackupSignCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBackupSignCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBackupSignCode.Location = new System.Drawing.Point(96, 10);
            this.txtBackupSignCode.Name = "txtBackupSignCode";
            this.txtBackupSignCode.Size = new System.Drawing.Size(437, 26);
            this.txtBackupSignCode.TabIndex = 14;
            this.txtBackupSignCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBackupSignCode_KeyPress);
            // 
            // panelShow
            // 
            this.panelShow.BackgroundImage = global::talvoZo.Properties.Resources.box;
            this.panelShow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelShow.Controls.Add(this.lblUserGroup);
            this.panelShow.Controls.Add(this.lblPosStatus);
            this.panelShow.Controls.Add(this.lblCompany);
            this.panelShow.Controls.Add(this.lblRealName);
            this.panelShow.Location = new System.Drawing.Point(93, 157);
            this.panelShow.Name = "panelShow";
            this.panelShow.Size = new System.Drawing.Size(444, 147);
            this.panelShow.TabIndex = 34;
            // 
            // lblUserGroup
            // 
            this.lblUserGroup.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserGroup.Location = new System.Drawing.Point(148, 102);
            this.lblUserGroup.Name = "lblUserGroup";
            this.lblUserGroup.Size = new System.Drawing.Size(264, 15);
            this.lblUserGroup.TabIndex = 38;
            this.lblUserGroup.Text = "分组";
            // 
            // lblPosStatus
            // 
            this.lblPosStatus.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPosStatus.Location = new System.Drawing.Point(148, 63);
            this.lblPosStatus.Name = "lblPosStatus";
            this.lblPosStatus.Size = new System.Drawing.Size(264, 15);
            this.lblPosStatus.TabIndex = 37;
            this.lblPosStatus.Text = "职位";
            // 
            // lblCompany
            // 
            this.lblCompany.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCompany.Location = new System.Drawing.Point(148, 22);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(264, 21);
            this.lblCompany.TabIndex = 36;
            this.lblCompany.Text = "公司";
            // 
            // lblRealName
            // 
            this.lblRealName.Font = new System.Drawing.Font("新宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRealName.Location = new System.Drawing.Point(14, 54);
            this.lblRealName.Name = "lblRealName";
            this.lblRealName.Size = new System.Drawing.Size(117, 26);
            this.lblRealName.TabIndex = 35;
            this.lblRealName.Text = "姓名";
            // 
            // panelInput
            // 
            this.panelInput.BackgroundImage = global::talvoZo.Properties.Resources.box;
            this.panelInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelInput.Controls.Add(this.label4);
            this.panelInput.Controls.Add(this.txtSignCode);
            this.panelInput.Location = new System.Drawing.Point(93, 157);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(444, 147);
            this.panelInput.TabIndex = 35;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(112, 125);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221, 12);
            this.label4.TabIndex = 34;
            this.label4.Text = "扫描用户电子码或手动输入数字码按回车";
            // 
            // txtSignCode
            // 
            this.txtSignCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSignCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSignCode.Font = new System.Drawing.Font("新宋体", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSignCode.Location = new System.Drawing.Point(12, 37);
            this.txtSignCode.Multiline = true;
            this.txtSignCode.Name = "txtSignCode";
            this.txtSignCode.Size = new System.Drawing.Size(423, 85);
            this.txtSignCode.TabIndex = 9;
            this.txtSignCode.Text = "12345678";
            this.txtSignCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSignCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSignCode_KeyPress);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Controls.Add(this.panelCounting);
            this.panel3.Controls.Add(this.lblTotal);
            this.panel3.Controls.Add(this.lblMyStatus);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 385);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(840, 141);
            this.panel3.TabIndex = 39;
            // 
            // panelCounting
            // 
            this.panelCounting.Controls.Add(this.linkLabelShowUsers);
            this.panelCounting.Controls.Add(this.label1);
            this.panelCounting.Controls.Add(this.label2);
            this.panelCounting.Controls.Add(this.txtScanCounting);
            this.panelCounting.Location = new System.Drawing.Point(459, 22);
            this.panelCounting.Name = "panelCounting";
            this.panelCounting.Size = new System.Drawing.Size(272, 72);
            this.panelCounting.TabIndex = 29;
            this.panelCounting.Visible = false;
            // 
            // linkLabelShowUsers
            // 
            this.linkLabelShowUsers.AutoSize = true;
            this.linkLabelShowUsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelShowUsers.Location = new System.Drawing.Point(17, 50);
            this.linkLabelShowUsers.Name = "linkLabelShowUsers";
            this.linkLabelShowUsers.Size = new System.Drawing.Size(137, 12);
            this.linkLabelShowUsers.TabIndex = 29;
            this.linkLabelShowUsers.TabStop = true;
            this.linkLabelShowUsers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelShowUsers_LinkClicked);
            this.linkLabelShowUsers.Text = "查看本次未扫描人员名单";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 26;
            this.label1.Text = "计数扫描点： 第";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "次扫描";
            // 
            // txtScanCounting
            // 
            this.txtScanCounting.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtScanCounting.Location = new System.Drawing.Point(114, 15);
            this.txtScanCounting.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtScanCounting.Name = "txtScanCounting";
            this.txtScanCounting.Size = new System.Drawing.Size(48, 23);
            this.txtScanCounting.TabIndex = 27;
            this.txtScanCounting.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtScanCounting.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtScanCounting.ValueChanged += new System.EventHandler(this.txtScanCounting_ValueChanged);
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(60, 69);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(447, 18);
            this.lblTotal.TabIndex = 25;
            this.lblTotal.Text = "总人数：1000人，累计签到：400人，总计未签到：600人";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTotal.Visible = false;
            // 
            // lblMyStatus
            // 
            this.lblMyStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMyStatus.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMyStatus.ForeColor = System.Drawing.Color.Black;
            this.lblMyStatus.Location = new System.Drawing.Point(60, 37);
            this.lblMyStatus.Name = "lblMyStatus";
            this.lblMyStatus.Size = new System.Drawing.Size(447, 18);
            this.lblMyStatus.TabIndex = 24;
            this.lblMyStatus.Text = "姓名：xxxx，扫描人数：100人";
            this.lblMyStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMyStatus.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = global::talvoZo.Properties.Resources.l;
            this.btnAdd.Location = new System.Drawing.Point(581, 63);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(191, 31);
            this.btnAdd.TabIndex = 23;
            this.btnAdd.TabStop = false;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tbl
            // 
            this.tbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.Location = new System.Drawing.Point(581, 63);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "本次没有扫描记录";
            this.tbl.Size = new System.Drawing.Size(233, 316);
            this.tbl.TabIndex = 40;
            this.tbl.Text = "table1";
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // FormSigning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormSigning";
            this.Text = "用户签到";
            this.Load += new System.EventHandler(this.FormSigning_Load);
            this.Shown += new System.EventHandler(this.FormSigning_Shown);
            this.VisibleChanged += new System.EventHandler(this.FormSigning_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSigning_FormClosing);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelBackupCode.ResumeLayout(false);
            this.panelBackupCode.PerformLayout();
            this.panelShow.ResumeLayout(false);
            this.panelInput.ResumeLayout(false);
            this.panelInput.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panelCounting.ResumeLayout(false);
            this.panelCounting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanCounting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSiteTitle;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panelBackupCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBackupSignCode;
        private System.Windows.Forms.Panel panelShow;
        private System.Windows.Forms.Panel panelInput;
        private System.Windows.Forms.TextBox txtSignCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblUserGroup;
        private System.Windows.Forms.Label lblPosStatus;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblRealName;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblMyStatus;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.NumericUpDown txtScanCounting;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelCounting;
        private System.Windows.Forms.LinkLabel linkLabelShowUsers;
        private XPTable.Models.Table tbl;
    }
}
