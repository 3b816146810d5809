namespace talvoZo
{
    partial class FormLotteryItemEdit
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrize = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaxCount = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSortId = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.radioUserTypeAll = new System.Windows.Forms.RadioButton();
            this.radioUserType0 = new System.Windows.Forms.RadioButton();
            this.radioUserType1 = new System.Windows.Forms.RadioButton();
            this.chkUsers = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSortId)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.chkUsers);
            this.panelMain.Controls.Add(this.radioUserType1);
            this.panelMain.Controls.Add(this.radioUserType0);
            this.panelMain.Controls.Add(this.radioUserTypeAll);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.txtSortId);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.txtMaxCount);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.txtPrize);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.txtTitle);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.lblTitle);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 27);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(76, 16);
            this.lblTitle.Text = "添加奖项";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 31);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabStop = false;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(23, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(66, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.Text = "奖项名称";
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTitle.Location = new System.Drawing.Point(131, 70);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(250, 23);
            this.txtTitle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(430, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.Text = "奖品名称";
            // 
            // txtPrize
            // 
            this.txtPrize.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPrize.Location = new System.Drawing.Point(495, 70);
            this.txtPrize.Name = "txtPrize";
            this.txtPrize.Size = new System.Drawing.Size(250, 23);
            this.txtPrize.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(66, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.Text = "中奖人数";
            // 
            // txtMaxCount
            // 
            this.txtMaxCount.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMaxCount.Location = new System.Drawing.Point(131, 110);
            this.txtMaxCount.Name = "txtMaxCount";
            this.txtMaxCount.Size = new System.Drawing.Size(80, 23);
            this.txtMaxCount.TabIndex = 3;
            this.txtMaxCount.Minimum = 1;
            this.txtMaxCount.Maximum = 100000;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(430, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 14);
            this.label4.Text = "显示顺序";
            // 
            // txtSortId
            // 
            this.txtSortId.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSortId.Location = new System.Drawing.Point(495, 110);
            this.txtSortId.Name = "txtSortId";
            this.txtSortId.Size = new System.Drawing.Size(80, 23);
            this.txtSortId.TabIndex = 4;
            this.txtSortId.Minimum = 0;
            this.txtSortId.Maximum = 100000;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Location = new System.Drawing.Point(23, 150);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 1);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(66, 180);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(161, 14);
            this.label5.Text = "参加该奖项抽奖的人员：";
            // 
            // radioUserTypeAll
            // 
            this.radioUserTypeAll.AutoSize = true;
            this.radioUserTypeAll.Checked = true;
            this.radioUserTypeAll.Location = new System.Drawing.Point(240, 180);
            this.radioUserTypeAll.Name = "radioUserTypeAll";
            this.radioUserTypeAll.Size = new System.Drawing.Size(83, 16);
            this.radioUserTypeAll.TabIndex = 5;
            this.radioUserTypeAll.Text = "所有参会者";
            this.radioUserTypeAll.UseVisualStyleBackColor = true;
            this.radioUserTypeAll.CheckedChanged += new System.EventHandler(this.radioUserTypeAll_CheckedChanged);
            // 
            // radioUserType0
            // 
            this.radioUserType0.AutoSize = true;
            this.radioUserType0.Location = new System.Drawing.Point(340, 180);
            this.radioUserType0.Name = "radioUserType0";
            this.radioUserType0.Size = new System.Drawing.Size(95, 16);
            this.radioUserType0.TabIndex = 6;
            this.radioUserType0.Text = "排除以下人员";
            this.radioUserType0.UseVisualStyleBackColor = true;
            // 
            // radioUserType1
            // 
            this.radioUserType1.AutoSize = true;
            this.radioUserType1.Location = new System.Drawing.Point(450, 180);
            this.radioUserType1.Name = "radioUserType1";
            this.radioUserType1.Size = new System.Drawing.Size(107, 16);
            this.radioUserType1.TabIndex = 7;
            this.radioUserType1.Text = "仅包含以下人员";
            this.radioUserType1.UseVisualStyleBackColor = true;
            // 
            // chkUsers
            // 
            this.chkUsers.CheckOnClick = true;
            this.chkUsers.ColumnWidth = 170;
            this.chkUsers.Enabled = false;
            this.chkUsers.Location = new System.Drawing.Point(69, 208);
            this.chkUsers.MultiColumn = true;
            this.chkUsers.Name = "chkUsers";
            this.chkUsers.Size = new System.Drawing.Size(694, 228);
            this.chkUsers.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::talvoZo.Properties.Resources.pic19;
            this.btnSave.Location = new System.Drawing.Point(357, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(127, 36);
            this.btnSave.TabIndex = 9;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormLotteryItemEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormLotteryItemEdit";
            this.Text = "奖项设置";
            this.Load += new System.EventHandler(this.FormLotteryItemEdit_Load);
            this.Shown += new System.EventHandler(this.FormLotteryItemEdit_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSortId)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPrize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown txtMaxCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown txtSortId;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioUserTypeAll;
        private System.Windows.Forms.RadioButton radioUserType0;
        private System.Windows.Forms.RadioButton radioUserType1;
        private System.Windows.Forms.CheckedListBox chkUsers;
        private System.Windows.Forms.Button btnSave;
    }
}
