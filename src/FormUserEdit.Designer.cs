namespace talvoZo
{
    partial class FormUserEdit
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

        // The labelled fields are placed by the constructor (Place), in three columns.
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.chkPaid = new System.Windows.Forms.CheckBox();
            this.numPayMoney = new System.Windows.Forms.NumericUpDown();
            this.dtpPayTime = new System.Windows.Forms.DateTimePicker();
            this.numBuyCount = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPayMoney)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBuyCount)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnSave);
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
            this.lblTitle.Text = "修改参会人员";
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
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.Items.AddRange(new object[] { "未知", "男", "女" });
            this.cmbSex.Name = "cmbSex";
            // 
            // chkPaid
            // 
            this.chkPaid.Name = "chkPaid";
            this.chkPaid.Text = "是";
            // 
            // numPayMoney
            // 
            this.numPayMoney.DecimalPlaces = 2;
            this.numPayMoney.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numPayMoney.Name = "numPayMoney";
            // 
            // dtpPayTime
            // 
            this.dtpPayTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpPayTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPayTime.Name = "dtpPayTime";
            // 
            // numBuyCount
            // 
            this.numBuyCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numBuyCount.Name = "numBuyCount";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(591, 461);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(181, 43);
            this.btnSave.TabIndex = 50;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FormUserEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormUserEdit";
            this.Text = "修改参会人员";
            this.Shown += new System.EventHandler(this.FormUserEdit_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPayMoney)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBuyCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbSex;
        private System.Windows.Forms.CheckBox chkPaid;
        private System.Windows.Forms.NumericUpDown numPayMoney;
        private System.Windows.Forms.DateTimePicker dtpPayTime;
        private System.Windows.Forms.NumericUpDown numBuyCount;
        private System.Windows.Forms.Button btnSave;
    }
}
