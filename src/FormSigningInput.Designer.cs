namespace talvoZo
{
    partial class FormSigningInput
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTips = new System.Windows.Forms.Label();
            this.lblRealName = new System.Windows.Forms.Label();
            this.txtRealName = new System.Windows.Forms.TextBox();
            this.lblMobile = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblPosStatus = new System.Windows.Forms.Label();
            this.txtPosStatus = new System.Windows.Forms.TextBox();
            this.lblUserGroup = new System.Windows.Forms.Label();
            this.txtUserGroup = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.lblRealName);
            this.panelMain.Controls.Add(this.txtRealName);
            this.panelMain.Controls.Add(this.lblMobile);
            this.panelMain.Controls.Add(this.txtMobile);
            this.panelMain.Controls.Add(this.lblCompany);
            this.panelMain.Controls.Add(this.txtCompany);
            this.panelMain.Controls.Add(this.lblPosStatus);
            this.panelMain.Controls.Add(this.txtPosStatus);
            this.panelMain.Controls.Add(this.lblUserGroup);
            this.panelMain.Controls.Add(this.txtUserGroup);
            this.panelMain.Controls.Add(this.btnSave);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "现场添加来宾";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 28);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.TabIndex = 10;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(23, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.DimGray;
            this.lblTips.Location = new System.Drawing.Point(250, 68);
            this.lblTips.Name = "lblTips";
            this.lblTips.Text = "为没有签到码的来宾添加参会信息，添加后立即签到";
            // 
            // lblRealName
            // 
            this.lblRealName.AutoSize = true;
            this.lblRealName.Location = new System.Drawing.Point(250, 106);
            this.lblRealName.Name = "lblRealName";
            this.lblRealName.Text = "姓名：";
            // 
            // txtRealName
            // 
            this.txtRealName.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtRealName.Location = new System.Drawing.Point(300, 100);
            this.txtRealName.Name = "txtRealName";
            this.txtRealName.Size = new System.Drawing.Size(260, 23);
            this.txtRealName.TabIndex = 0;

            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Location = new System.Drawing.Point(250, 146);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Text = "手机：";
            // 
            // txtMobile
            // 
            this.txtMobile.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtMobile.Location = new System.Drawing.Point(300, 140);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(260, 23);
            this.txtMobile.TabIndex = 1;

            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(250, 186);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Text = "公司：";
            // 
            // txtCompany
            // 
            this.txtCompany.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtCompany.Location = new System.Drawing.Point(300, 180);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(260, 23);
            this.txtCompany.TabIndex = 2;

            // 
            // lblPosStatus
            // 
            this.lblPosStatus.AutoSize = true;
            this.lblPosStatus.Location = new System.Drawing.Point(250, 226);
            this.lblPosStatus.Name = "lblPosStatus";
            this.lblPosStatus.Text = "职位：";
            // 
            // txtPosStatus
            // 
            this.txtPosStatus.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtPosStatus.Location = new System.Drawing.Point(300, 220);
            this.txtPosStatus.Name = "txtPosStatus";
            this.txtPosStatus.Size = new System.Drawing.Size(260, 23);
            this.txtPosStatus.TabIndex = 3;

            // 
            // lblUserGroup
            // 
            this.lblUserGroup.AutoSize = true;
            this.lblUserGroup.Location = new System.Drawing.Point(250, 266);
            this.lblUserGroup.Name = "lblUserGroup";
            this.lblUserGroup.Text = "分组：";
            // 
            // txtUserGroup
            // 
            this.txtUserGroup.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtUserGroup.Location = new System.Drawing.Point(300, 260);
            this.txtUserGroup.Name = "txtUserGroup";
            this.txtUserGroup.Size = new System.Drawing.Size(260, 23);
            this.txtUserGroup.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(300, 310);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 32);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "添加并签到";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormSigningInput
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormSigningInput";
            this.Text = "现场添加来宾";
            this.Shown += new System.EventHandler(this.FormSigningInput_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblRealName;
        private System.Windows.Forms.TextBox txtRealName;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblPosStatus;
        private System.Windows.Forms.TextBox txtPosStatus;
        private System.Windows.Forms.Label lblUserGroup;
        private System.Windows.Forms.TextBox txtUserGroup;
        private System.Windows.Forms.Button btnSave;
    }
}
