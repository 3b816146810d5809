namespace talvoZo
{
    partial class FormCharge
    {
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblBalance = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numAmount = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTips = new System.Windows.Forms.Label();
            this.btnCharge = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnCharge);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.numAmount);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.lblBalance);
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
            this.lblTitle.Text = "账户充值";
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
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBalance.Location = new System.Drawing.Point(132, 90);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Text = "当前账户余额";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(132, 133);
            this.label2.Name = "label2";
            this.label2.Text = "充值金额";
            // 
            // numAmount
            // 
            this.numAmount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numAmount.Location = new System.Drawing.Point(220, 130);
            this.numAmount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new System.Drawing.Size(120, 23);
            this.numAmount.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(346, 133);
            this.label3.Name = "label3";
            this.label3.Text = "元";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = System.Drawing.Color.DimGray;
            this.lblTips.Location = new System.Drawing.Point(132, 168);
            this.lblTips.Name = "lblTips";
            this.lblTips.Text = "最低充值金额";
            // 
            // btnCharge
            // 
            this.btnCharge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCharge.Location = new System.Drawing.Point(132, 210);
            this.btnCharge.Name = "btnCharge";
            this.btnCharge.Size = new System.Drawing.Size(127, 36);
            this.btnCharge.TabIndex = 2;
            this.btnCharge.Text = "立即充值";
            this.btnCharge.UseVisualStyleBackColor = true;
            this.btnCharge.Click += new System.EventHandler(this.btnCharge_Click);
            // 
            // FormCharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormCharge";
            this.Text = "账户充值";
            this.Load += new System.EventHandler(this.FormCharge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numAmount)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numAmount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Button btnCharge;
    }
}
