namespace talvoZo
{
    partial class FormSend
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSMSContent = new _31AppsLib.Classes.LineHeightLabel();
            this.linkLabelEdit = new System.Windows.Forms.LinkLabel();
            this.linkLabelRestore = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMMSContent = new _31AppsLib.Classes.LineHeightLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblMMSTitle = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblMailTitle = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblMailContent = new _31AppsLib.Classes.LineHeightLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMailSender = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSend = new System.Windows.Forms.Button();
            this.pnlSMSSendInfo = new System.Windows.Forms.Panel();
            this.lblResult = new System.Windows.Forms.Label();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnCharge = new System.Windows.Forms.Button();
            this.labelTestTips = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.pnlSMSSendInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnPreview);
            this.panelMain.Controls.Add(this.labelTestTips);
            this.panelMain.Controls.Add(this.pnlSMSSendInfo);
            this.panelMain.Controls.Add(this.btnSend);
            this.panelMain.Controls.Add(this.panel4);
            this.panelMain.Controls.Add(this.lblMailSender);
            this.panelMain.Controls.Add(this.label15);
            this.panelMain.Controls.Add(this.lblMailTitle);
            this.panelMain.Controls.Add(this.label10);
            this.panelMain.Controls.Add(this.lblMailContent);
            this.panelMain.Controls.Add(this.label12);
            this.panelMain.Controls.Add(this.label13);
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.lblMMSTitle);
            this.panelMain.Controls.Add(this.label8);
            this.panelMain.Controls.Add(this.lblMMSContent);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.linkLabelRestore);
            this.panelMain.Controls.Add(this.linkLabelEdit);
            this.panelMain.Controls.Add(this.lblSMSContent);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 23);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(93, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "发送电子码";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 27);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 4;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(23, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(34, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "短信";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(79, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "内容";
            // 
            // lblSMSContent
            // 
            this.lblSMSContent.LineDistance = 5;
            this.lblSMSContent.Location = new System.Drawing.Point(132, 61);
            this.lblSMSContent.MaxLines = 4;
            this.lblSMSContent.Name = "lblSMSContent";
            this.lblSMSContent.Size = new System.Drawing.Size(620, 19);
            this.lblSMSContent.TabIndex = 8;
            // 
            // linkLabelEdit
            // 
            this.linkLabelEdit.AutoSize = true;
            this.linkLabelEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelEdit.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelEdit.Location = new System.Drawing.Point(761, 27);
            this.linkLabelEdit.Name = "linkLabelEdit";
            this.linkLabelEdit.Size = new System.Drawing.Size(53, 12);
            this.linkLabelEdit.TabIndex = 9;
            this.linkLabelEdit.TabStop = true;
            this.linkLabelEdit.Text = "编辑内容";
            this.linkLabelEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEdit_LinkClicked);
            // 
            // linkLabelRestore
            // 
            this.linkLabelRestore.AutoSize = true;
            this.linkLabelRestore.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelRestore.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelRestore.Location = new System.Drawing.Point(657, 27);
            this.linkLabelRestore.Name = "linkLabelRestore";
            this.linkLabelRestore.Size = new System.Drawing.Size(77, 12);
            this.linkLabelRestore.TabIndex = 10;
            this.linkLabelRestore.TabStop = true;
            this.linkLabelRestore.Text = "还原为默认值";
            this.linkLabelRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRestore_LinkClicked);
            //
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Location = new System.Drawing.Point(23, 137);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 1);
            this.panel2.TabIndex = 11;
            // 
            // lblMMSContent
            // 
            this.lblMMSContent.LineDistance = 5;
            this.lblMMSContent.Location = new System.Drawing.Point(132, 181);
            this.lblMMSContent.MaxLines = 4;
            this.lblMMSContent.Name = "lblMMSContent";
            this.lblMMSContent.Size = new System.Drawing.Size(620, 19);
            this.lblMMSContent.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(79, 181);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "内容";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(34, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "彩信";
            //
            // lblMMSTitle
            // 
            this.lblMMSTitle.Location = new System.Drawing.Point(132, 149);
            this.lblMMSTitle.Name = "lblMMSTitle";
            this.lblMMSTitle.Size = new System.Drawing.Size(620, 12);
            this.lblMMSTitle.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(79, 149);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 17;
            this.label8.Text = "标题";
            // 
            // lblMailTitle
            // 
            this.lblMailTitle.Location = new System.Drawing.Point(132, 306);
            this.lblMailTitle.Name = "lblMailTitle";
            this.lblMailTitle.Size = new System.Drawing.Size(620, 12);
            this.lblMailTitle.TabIndex = 26;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(79, 306);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 25;
            this.label10.Text = "标题";
            // 
            // lblMailContent
            // 
            this.lblMailContent.LineDistance = 5;
            this.lblMailContent.Location = new System.Drawing.Point(132, 338);
            this.lblMailContent.MaxLines = 4;
            this.lblMailContent.Name = "lblMailContent";
            this.lblMailContent.Size = new System.Drawing.Size(620, 19);
            this.lblMailContent.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(79, 338);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 21;
            this.label12.Text = "内容";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(34, 276);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 12);
            this.label13.TabIndex = 20;
            this.label13.Text = "邮件";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel3.Location = new System.Drawing.Point(23, 260);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 1);
            this.panel3.TabIndex = 19;
            // 
            // lblMailSender
            // 
            this.lblMailSender.Location = new System.Drawing.Point(132, 276);
            this.lblMailSender.Name = "lblMailSender";
            this.lblMailSender.Size = new System.Drawing.Size(620, 12);
            this.lblMailSender.TabIndex = 28;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(67, 276);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 27;
            this.label15.Text = "发件人";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel4.Location = new System.Drawing.Point(23, 416);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(800, 1);
            this.panel4.TabIndex = 29;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblResult.Location = new System.Drawing.Point(41, 11);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(368, 16);
            this.lblResult.TabIndex = 35;
            this.lblResult.Text = "电子码发送服务需200元，您的账户余额为200元";
            //
            // picInfo
            // 
            this.picInfo.BackColor = System.Drawing.Color.Transparent;
            this.picInfo.Image = global::talvoZo.Properties.Resources.pic13;
            this.picInfo.Location = new System.Drawing.Point(12, 5);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(28, 28);
            this.picInfo.TabIndex = 34;
            this.picInfo.TabStop = false;
            //
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.DimGray;
            this.lblTips.Location = new System.Drawing.Point(42, 49);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(511, 14);
            this.lblTips.TabIndex = 37;
            this.lblTips.Text = "费用=发送签到人员数量x5元/人，包含给每人发送两次电子码和10次短信会议通知";
            //
            // btnCharge
            // 
            this.btnCharge.BackColor = System.Drawing.Color.Transparent;
            this.btnCharge.FlatAppearance.BorderSize = 0;
            this.btnCharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCharge.Image = global::talvoZo.Properties.Resources.pic14;
            this.btnCharge.Location = new System.Drawing.Point(431, 5);
            this.btnCharge.Name = "btnCharge";
            this.btnCharge.Size = new System.Drawing.Size(63, 28);
            this.btnCharge.TabIndex = 36;
            this.btnCharge.UseVisualStyleBackColor = false;
            this.btnCharge.Click += new System.EventHandler(this.btnCharge_Click);
            //
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.Image = global::talvoZo.Properties.Resources.pic16;
            this.btnSend.Location = new System.Drawing.Point(687, 466);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(127, 36);
            this.btnSend.TabIndex = 35;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // pnlSMSSendInfo
            // 
            this.pnlSMSSendInfo.Controls.Add(this.lblResult);
            this.pnlSMSSendInfo.Controls.Add(this.picInfo);
            this.pnlSMSSendInfo.Controls.Add(this.lblTips);
            this.pnlSMSSendInfo.Controls.Add(this.btnCharge);
            this.pnlSMSSendInfo.Location = new System.Drawing.Point(25, 420);
            this.pnlSMSSendInfo.Name = "pnlSMSSendInfo";
            this.pnlSMSSendInfo.Size = new System.Drawing.Size(571, 82);
            this.pnlSMSSendInfo.TabIndex = 36;
            this.pnlSMSSendInfo.Visible = false;
            // 
            // labelTestTips
            // 
            this.labelTestTips.AutoSize = true;
            this.labelTestTips.BackColor = System.Drawing.Color.Transparent;
            this.labelTestTips.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTestTips.ForeColor = System.Drawing.Color.Crimson;
            this.labelTestTips.Location = new System.Drawing.Point(292, 27);
            this.labelTestTips.Name = "labelTestTips";
            this.labelTestTips.Size = new System.Drawing.Size(304, 12);
            this.labelTestTips.TabIndex = 37;
            this.labelTestTips.Text = "当前会议为测试会议，发送电子码功能可以免费试用";
            this.labelTestTips.Visible = false;
            //
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.Transparent;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Image = global::talvoZo.Properties.Resources.preview;
            this.btnPreview.Location = new System.Drawing.Point(687, 425);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(127, 36);
            this.btnPreview.TabIndex = 38;
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // FormSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormSend";
            this.Text = "发送电子码";
            this.Load += new System.EventHandler(this.FormSend_Load);
            this.Shown += new System.EventHandler(this.FormSend_Shown);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FormSend_Layout);
            this.VisibleChanged += new System.EventHandler(this.FormSend_VisibleChanged);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.pnlSMSSendInfo.ResumeLayout(false);
            this.pnlSMSSendInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel linkLabelRestore;
        private System.Windows.Forms.LinkLabel linkLabelEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblMailTitle;
        private _31AppsLib.Classes.LineHeightLabel lblMailContent;
        private System.Windows.Forms.Label lblMMSTitle;
        private _31AppsLib.Classes.LineHeightLabel lblMMSContent;
        private _31AppsLib.Classes.LineHeightLabel lblSMSContent;
        private System.Windows.Forms.Label lblMailSender;
        private System.Windows.Forms.Panel pnlSMSSendInfo;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.PictureBox picInfo;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Button btnCharge;
        private System.Windows.Forms.Label labelTestTips;
        private System.Windows.Forms.Button btnPreview;
    }
}
