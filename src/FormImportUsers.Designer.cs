namespace talvoZo
{
    partial class FormImportUsers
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
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnNext);
            this.panelMain.Controls.Add(this.btnBrowse);
            this.panelMain.Controls.Add(this.txtFile);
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
            this.lblTitle.Text = "导入参会人员";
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
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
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
            this.labelTips.ForeColor = System.Drawing.Color.DimGray;
            this.labelTips.Location = new System.Drawing.Point(71, 80);
            this.labelTips.Name = "labelTips";
            this.labelTips.Size = new System.Drawing.Size(700, 60);
            this.labelTips.TabIndex = 6;
            this.labelTips.Text = "请选择要导入的CSV文件或Excel文件（.xls）。文件的第一行必须是字段标题（如：姓名、手机、Email、公司），每位参会人员占一行；每行必须包含姓名和手机。\r\nCSV文件请用GBK（简体中文）编码保存。测试会议最多只能添加5个参会用户。";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(71, 160);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(580, 21);
            this.txtFile.TabIndex = 7;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(671, 158);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 25);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "选择文件...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(591, 461);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(181, 43);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "CSV文件或Excel文件(*.csv;*.xls)|*.csv;*.xls";
            this.openFileDialog.Title = "选择要导入的文件";
            // 
            // FormImportUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormImportUsers";
            this.Text = "导入参会人员";
            this.Shown += new System.EventHandler(this.FormImportUsers_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTips;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
