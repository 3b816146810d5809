namespace talvoZo
{
    partial class FormSendHistory
    {
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.tbl = new XPTable.Models.Table();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tbl);
            this.panelMain.Controls.Add(this.lblCount);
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
            this.lblTitle.Text = "发送记录";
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
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblCount.Location = new System.Drawing.Point(34, 61);
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "";
            // 
            // tbl
            // 
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new System.Drawing.Point(34, 85);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "本会议还没有发送记录";
            this.tbl.Size = new System.Drawing.Size(780, 420);
            this.tbl.TabIndex = 1;
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // FormSendHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormSendHistory";
            this.Text = "发送记录";
            this.Load += new System.EventHandler(this.FormSendHistory_Load);
            this.Shown += new System.EventHandler(this.FormSendHistory_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblCount;
        private XPTable.Models.Table tbl;
    }
}
