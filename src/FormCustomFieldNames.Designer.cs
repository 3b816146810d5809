namespace talvoZo
{
    partial class FormCustomFieldNames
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
            this.labelTips = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.labelTips);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(68, 25);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(110, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "自定义字段名称";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(21, 29);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 4;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Back);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(23, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 3;
            // 
            // labelTips
            // 
            this.labelTips.AutoSize = true;
            this.labelTips.ForeColor = System.Drawing.Color.DimGray;
            this.labelTips.Location = new System.Drawing.Point(71, 65);
            this.labelTips.Name = "labelTips";
            this.labelTips.Size = new System.Drawing.Size(400, 12);
            this.labelTips.TabIndex = 6;
            this.labelTips.Text = "为本会议的自定义字段起名（如：身份证号），留空则使用默认名称";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(591, 461);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(181, 43);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormCustomFieldNames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormCustomFieldNames";
            this.Text = "自定义字段名称";
            this.Shown += new System.EventHandler(this.FormCustomFieldNames_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTips;
        private System.Windows.Forms.Button btnSave;
    }
}
