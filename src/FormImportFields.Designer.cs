namespace talvoZo
{
    partial class FormImportFields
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
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbl = new XPTable.Models.Table();
            this.btnNext = new System.Windows.Forms.Button();
            this.labelTips = new System.Windows.Forms.Label();
            this.linkLabelSetupFieldNames = new System.Windows.Forms.LinkLabel();
            this.chkUpdate = new System.Windows.Forms.CheckBox();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.chkUpdate);
            this.panelMain.Controls.Add(this.linkLabelSetupFieldNames);
            this.panelMain.Controls.Add(this.labelTips);
            this.panelMain.Controls.Add(this.btnNext);
            this.panelMain.Controls.Add(this.tbl);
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
            this.lblTitle.Text = "导入字段匹配";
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
            // tbl
            // 
            this.tbl.BorderColor = System.Drawing.Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer1;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new System.Drawing.Point(71, 65);
            this.tbl.Name = "tbl";
            this.tbl.Size = new System.Drawing.Size(700, 376);
            this.tbl.TabIndex = 6;
            this.tbl.Text = "table1";
            this.tbl.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Image = global::talvoZo.Properties.Resources.next;
            this.btnNext.Location = new System.Drawing.Point(591, 461);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(181, 43);
            this.btnNext.TabIndex = 28;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // labelTips
            // 
            this.labelTips.AutoSize = true;
            this.labelTips.ForeColor = System.Drawing.Color.DimGray;
            this.labelTips.Location = new System.Drawing.Point(317, 448);
            this.labelTips.Name = "labelTips";
            this.labelTips.Size = new System.Drawing.Size(257, 12);
            this.labelTips.TabIndex = 29;
            this.labelTips.Text = "必须包含姓名和手机，其它字段可以为空或忽略";
            // 
            // linkLabelSetupFieldNames
            // 
            this.linkLabelSetupFieldNames.AutoSize = true;
            this.linkLabelSetupFieldNames.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelSetupFieldNames.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelSetupFieldNames.Location = new System.Drawing.Point(682, 29);
            this.linkLabelSetupFieldNames.Name = "linkLabelSetupFieldNames";
            this.linkLabelSetupFieldNames.Size = new System.Drawing.Size(89, 12);
            this.linkLabelSetupFieldNames.TabIndex = 83;
            this.linkLabelSetupFieldNames.TabStop = true;
            this.linkLabelSetupFieldNames.Text = "自定义字段名称";
            this.linkLabelSetupFieldNames.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSetupFieldNames_LinkClicked);
            // 
            // chkUpdate
            // 
            this.chkUpdate.AutoSize = true;
            this.chkUpdate.Location = new System.Drawing.Point(71, 447);
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.Size = new System.Drawing.Size(240, 16);
            this.chkUpdate.TabIndex = 84;
            this.chkUpdate.Text = "更新已有用户的信息（而不导入新用户）";
            this.chkUpdate.UseVisualStyleBackColor = true;
            this.chkUpdate.Click += new System.EventHandler(this.chkUpdate_Click);
            // 
            // FormImportFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormImportFields";
            this.Text = "导入字段匹配设置";
            this.Shown += new System.EventHandler(this.FormImportFields_Shown);
            this.VisibleChanged += new System.EventHandler(this.FormImportFields_VisibleChanged);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private XPTable.Models.Table tbl;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label labelTips;
        private System.Windows.Forms.LinkLabel linkLabelSetupFieldNames;
        private System.Windows.Forms.CheckBox chkUpdate;
    }
}
