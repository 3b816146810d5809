namespace talvoZo
{
    partial class FormSendEdit
    {
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.txtSMSContent = new System.Windows.Forms.TextBox();
            this.txtMMSTitle = new System.Windows.Forms.TextBox();
            this.txtMMSContent = new System.Windows.Forms.TextBox();
            this.txtMailSender = new System.Windows.Forms.TextBox();
            this.txtMailTitle = new System.Windows.Forms.TextBox();
            this.txtMailContent = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.txtMailContent);
            this.panelMain.Controls.Add(this.txtMailTitle);
            this.panelMain.Controls.Add(this.txtMailSender);
            this.panelMain.Controls.Add(this.txtMMSContent);
            this.panelMain.Controls.Add(this.txtMMSTitle);
            this.panelMain.Controls.Add(this.txtSMSContent);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.label9);
            this.panelMain.Controls.Add(this.label8);
            this.panelMain.Controls.Add(this.label7);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.panel4);
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.lblTitle);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 23);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "编辑发送内容";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 27);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.TabIndex = 20;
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
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Location = new System.Drawing.Point(23, 124);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 1);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel3.Location = new System.Drawing.Point(23, 229);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 1);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel4.Location = new System.Drawing.Point(23, 392);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(800, 1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(34, 61);
            this.label1.Name = "label1";
            this.label1.Text = "短信";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(79, 61);
            this.label2.Name = "label2";
            this.label2.Text = "内容";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(34, 136);
            this.label3.Name = "label3";
            this.label3.Text = "彩信";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(79, 136);
            this.label4.Name = "label4";
            this.label4.Text = "标题";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(79, 166);
            this.label5.Name = "label5";
            this.label5.Text = "内容";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(34, 241);
            this.label6.Name = "label6";
            this.label6.Text = "邮件";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(67, 241);
            this.label7.Name = "label7";
            this.label7.Text = "发件人";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(79, 271);
            this.label8.Name = "label8";
            this.label8.Text = "标题";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(79, 301);
            this.label9.Name = "label9";
            this.label9.Text = "内容";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.DimGray;
            this.lblTips.Location = new System.Drawing.Point(34, 406);
            this.lblTips.Name = "lblTips";
            this.lblTips.Text = "您可以在内容中使用{name}和{code}标记，发送时会自动替换为参会人的姓名和签到码。";
            // 
            // txtSMSContent
            // 
            this.txtSMSContent.Location = new System.Drawing.Point(132, 58);
            this.txtSMSContent.Multiline = true;
            this.txtSMSContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSMSContent.Name = "txtSMSContent";
            this.txtSMSContent.Size = new System.Drawing.Size(620, 54);
            this.txtSMSContent.TabIndex = 1;
            // 
            // txtMMSTitle
            // 
            this.txtMMSTitle.Location = new System.Drawing.Point(132, 133);
            this.txtMMSTitle.Name = "txtMMSTitle";
            this.txtMMSTitle.Size = new System.Drawing.Size(620, 21);
            this.txtMMSTitle.TabIndex = 2;
            // 
            // txtMMSContent
            // 
            this.txtMMSContent.Location = new System.Drawing.Point(132, 163);
            this.txtMMSContent.Multiline = true;
            this.txtMMSContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMMSContent.Name = "txtMMSContent";
            this.txtMMSContent.Size = new System.Drawing.Size(620, 54);
            this.txtMMSContent.TabIndex = 3;
            // 
            // txtMailSender
            // 
            this.txtMailSender.Location = new System.Drawing.Point(132, 238);
            this.txtMailSender.Name = "txtMailSender";
            this.txtMailSender.Size = new System.Drawing.Size(620, 21);
            this.txtMailSender.TabIndex = 4;
            // 
            // txtMailTitle
            // 
            this.txtMailTitle.Location = new System.Drawing.Point(132, 268);
            this.txtMailTitle.Name = "txtMailTitle";
            this.txtMailTitle.Size = new System.Drawing.Size(620, 21);
            this.txtMailTitle.TabIndex = 5;
            // 
            // txtMailContent
            // 
            this.txtMailContent.Location = new System.Drawing.Point(132, 298);
            this.txtMailContent.Multiline = true;
            this.txtMailContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMailContent.Name = "txtMailContent";
            this.txtMailContent.Size = new System.Drawing.Size(620, 80);
            this.txtMailContent.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(687, 466);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(127, 36);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormSendEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormSendEdit";
            this.Text = "编辑发送内容";
            this.Load += new System.EventHandler(this.FormSendEdit_Load);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.TextBox txtSMSContent;
        private System.Windows.Forms.TextBox txtMMSTitle;
        private System.Windows.Forms.TextBox txtMMSContent;
        private System.Windows.Forms.TextBox txtMailSender;
        private System.Windows.Forms.TextBox txtMailTitle;
        private System.Windows.Forms.TextBox txtMailContent;
        private System.Windows.Forms.Button btnSave;
    }
}
