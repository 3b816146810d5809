/*
 * Collects settings for a full-screen SMS display and passes them to FormReplySMSWall. The public
 * IsVote flag chooses between two panels that occupy the same spot: one holds up to five
 * keyword-to-option vote pairs, the other a single keyword filter with reply and user-info
 * checkboxes. Six template buttons share one click handler that keeps a single button bordered and
 * records its tag in currentTemplateTag. The projection button validates the active mode, then
 * copies the title, tips, template and matching settings object into a new wall form owned by this
 * one, and hides this form; cancel and back instead reveal the owner and close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes.Logic;

namespace talvoZo
{
    public class FormReplySMSWallSetup : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLabelBack;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnTemplate1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnTemplate6;
        private System.Windows.Forms.Button btnTemplate5;
        private System.Windows.Forms.Button btnTemplate4;
        private System.Windows.Forms.Button btnTemplate3;
        private System.Windows.Forms.Button btnTemplate2;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTips;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelAsk;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAskKey;
        private System.Windows.Forms.CheckBox chkShowReply;
        private System.Windows.Forms.Button btnWall;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelVote;
        private System.Windows.Forms.TextBox txtVoteOption5;
        private System.Windows.Forms.TextBox txtVoteKey5;
        private System.Windows.Forms.TextBox txtVoteOption4;
        private System.Windows.Forms.TextBox txtVoteKey4;
        private System.Windows.Forms.TextBox txtVoteOption3;
        private System.Windows.Forms.TextBox txtVoteKey3;
        private System.Windows.Forms.TextBox txtVoteOption2;
        private System.Windows.Forms.TextBox txtVoteKey2;
        private System.Windows.Forms.TextBox txtVoteOption1;
        private System.Windows.Forms.TextBox txtVoteKey1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkShowSignCode;
        private System.Windows.Forms.CheckBox chkShowMobile;
        private System.Windows.Forms.CheckBox chkShowName;
        /// <summary>
        /// Read in Load, Validate and btnWall_Click, so it must be set before the form loads;
        /// changing it later would leave the visible panel out of step with what is validated and
        /// sent.
        /// </summary>
        public bool IsVote = false;
        /// <summary>
        /// Starts at 0 to match btnTemplate1, the only template button that InitializeComponent
        /// gives a border of 3; it is passed to the wall as WallTemplate.
        /// </summary>
        int currentTemplateTag = 0;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// panelAsk and panelVote are both placed at (130, 259), so they overlap and Load must hide
        /// one of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTemplate1 = new System.Windows.Forms.Button();
            this.btnTemplate2 = new System.Windows.Forms.Button();
            this.btnTemplate3 = new System.Windows.Forms.Button();
            this.btnTemplate4 = new System.Windows.Forms.Button();
            this.btnTemplate5 = new System.Windows.Forms.Button();
            this.btnTemplate6 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.txtTips = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelAsk = new System.Windows.Forms.Panel();
            this.chkShowSignCode = new System.Windows.Forms.CheckBox();
            this.chkShowMobile = new System.Windows.Forms.CheckBox();
            this.chkShowName = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkShowReply = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAskKey = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnWall = new System.Windows.Forms.Button();
            this.panelVote = new System.Windows.Forms.Panel();
            this.txtVoteOption5 = new System.Windows.Forms.TextBox();
            this.txtVoteKey5 = new System.Windows.Forms.TextBox();
            this.txtVoteOption4 = new System.Windows.Forms.TextBox();
            this.txtVoteKey4 = new System.Windows.Forms.TextBox();
            this.txtVoteOption3 = new System.Windows.Forms.TextBox();
            this.txtVoteKey3 = new System.Windows.Forms.TextBox();
            this.txtVoteOption2 = new System.Windows.Forms.TextBox();
            this.txtVoteKey2 = new System.Windows.Forms.TextBox();
            this.txtVoteOption1 = new System.Windows.Forms.TextBox();
            this.txtVoteKey1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panelAsk.SuspendLayout();
            this.panelVote.SuspendLayout();
            this.SuspendLayout();
            // panelMain
            this.panelMain.Controls.Add(this.panelAsk);
            this.panelMain.Controls.Add(this.btnWall);
            this.panelMain.Controls.Add(this.btnCancel);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.txtTips);
            this.panelMain.Controls.Add(this.txtTitle);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.btnTemplate6);
            this.panelMain.Controls.Add(this.btnTemplate5);
            this.panelMain.Controls.Add(this.btnTemplate4);
            this.panelMain.Controls.Add(this.btnTemplate3);
            this.panelMain.Controls.Add(this.btnTemplate2);
            this.panelMain.Controls.Add(this.btnTemplate1);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.panelVote);
            // lblTitle
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(67, 32);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTitle.TabIndex = 90;
            this.lblTitle.Text = "互动短信投影设置";
            // linkLabelBack
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(20, 36);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 89;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // panel1
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(22, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 88;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 91;
            this.label1.Text = "风格模板：";
            // btnTemplate1
            this.btnTemplate1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTemplate1.FlatAppearance.BorderSize = 3;
            this.btnTemplate1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate1.Image = global::talvoZo.Properties.Resources.style0_small;
            this.btnTemplate1.Location = new System.Drawing.Point(139, 83);
            this.btnTemplate1.Name = "btnTemplate1";
            this.btnTemplate1.Size = new System.Drawing.Size(80, 80);
            this.btnTemplate1.TabIndex = 92;
            this.btnTemplate1.Tag = "0";
            this.btnTemplate1.UseVisualStyleBackColor = true;
            this.btnTemplate1.Click += new System.EventHandler(this.btnTemplate_Click);
            // btnTemplate2
            this.btnTemplate2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTemplate2.FlatAppearance.BorderSize = 0;
            this.btnTemplate2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate2.Image = global::talvoZo.Properties.Resources.style1_small;
            this.btnTemplate2.Location = new System.Drawing.Point(243, 83);
            this.btnTemplate2.Name = "btnTemplate2";
            this.btnTemplate2.Size = new System.Drawing.Size(80, 80);
            this.btnTemplate2.TabIndex = 93;
            this.btnTemplate2.Tag = "1";
            this.btnTemplate2.UseVisualStyleBackColor = true;
            this.btnTemplate2.Click += new System.EventHandler(this.btnTemplate_Click);
            // btnTemplate3
            this.btnTemplate3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTemplate3.FlatAppearance.BorderSize = 0;
            this.btnTemplate3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate3.Image = global::talvoZo.Properties.Resources.style2_small;
            this.btnTemplate3.Location = new System.Drawing.Point(347, 83);
            this.btnTemplate3.Name = "btnTemplate3";
            this.btnTemplate3.Size = new System.Drawing.Size(80, 80);
            this.btnTemplate3.TabIndex = 94;
            this.btnTemplate3.Tag = "2";
            this.btnTemplate3.UseVisualStyleBackColor = true;
            this.btnTemplate3.Click += new System.EventHandler(this.btnTemplate_Click);
            // btnTemplate4
            this.btnTemplate4.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTemplate4.FlatAppearance.BorderSize = 0;
            this.btnTemplate4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate4.Image = global::talvoZo.Properties.Resources.style3_small;
            this.btnTemplate4.Location = new System.Drawing.Point(451, 83);
            this.btnTemplate4.Name = "btnTemplate4";
            this.btnTemplate4.Size = new System.Drawing.Size(80, 80);
            this.btnTemplate4.TabIndex = 95;
            this.btnTemplate4.Tag = "3";
            this.btnTemplate4.UseVisualStyleBackColor = true;
            this.btnTemplate4.Click += new System.EventHandler(this.btnTemplate_Click);
            // btnTemplate5
            this.btnTemplate5.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTemplate5.FlatAppearance.BorderSize = 0;
            this.btnTemplate5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate5.Image = global::talvoZo.Properties.Resources.style4_small;
            this.btnTemplate5.Location = new System.Drawing.Point(555, 83);
            this.btnTemplate5.Name = "btnTemplate5";
            this.btnTemplate5.Size = new System.Drawing.Size(80, 80);
            this.btnTemplate5.TabIndex = 96;
            this.btnTemplate5.Tag = "4";
            this.btnTemplate5.UseVisualStyleBackColor = true;
            this.btnTemplate5.Click += new System.EventHandler(this.btnTemplate_Click);
            // btnTemplate6
            this.btnTemplate6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTemplate6.FlatAppearance.BorderSize = 0;
            this.btnTemplate6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTemplate6.Image = global::talvoZo.Properties.Resources.style5_small;
            this.btnTemplate6.Location = new System.Drawing.Point(659, 83);
            this.btnTemplate6.Name = "btnTemplate6";
            this.btnTemplate6.Size = new System.Drawing.Size(80, 80);
            this.btnTemplate6.TabIndex = 97;
            this.btnTemplate6.Tag = "5";
            this.btnTemplate6.UseVisualStyleBackColor = true;
            this.btnTemplate6.Click += new System.EventHandler(this.btnTemplate_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(68, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 98;
            this.label2.Text = "大屏标题：";
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(68, 235);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 99;
            this.label3.Text = "文字提示：";
            // txtTitle
            this.txtTitle.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTitle.Location = new System.Drawing.Point(139, 190);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(392, 23);
            this.txtTitle.TabIndex = 100;
            // txtTips
            this.txtTips.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTips.Location = new System.Drawing.Point(139, 230);
            this.txtTips.Name = "txtTips";
            this.txtTips.Size = new System.Drawing.Size(600, 23);
            this.txtTips.TabIndex = 101;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(68, 275);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 102;
            this.label4.Text = "投影内容：";
            // panelAsk
            this.panelAsk.Controls.Add(this.chkShowSignCode);
            this.panelAsk.Controls.Add(this.chkShowMobile);
            this.panelAsk.Controls.Add(this.chkShowName);
            this.panelAsk.Controls.Add(this.label8);
            this.panelAsk.Controls.Add(this.chkShowReply);
            this.panelAsk.Controls.Add(this.label5);
            this.panelAsk.Controls.Add(this.txtAskKey);
            this.panelAsk.Location = new System.Drawing.Point(130, 259);
            this.panelAsk.Name = "panelAsk";
            this.panelAsk.Size = new System.Drawing.Size(657, 100);
            this.panelAsk.TabIndex = 103;
            // chkShowSignCode
            this.chkShowSignCode.AutoSize = true;
            this.chkShowSignCode.Location = new System.Drawing.Point(278, 54);
            this.chkShowSignCode.Name = "chkShowSignCode";
            this.chkShowSignCode.Size = new System.Drawing.Size(60, 16);
            this.chkShowSignCode.TabIndex = 109;
            this.chkShowSignCode.Text = "签到码";
            this.chkShowSignCode.UseVisualStyleBackColor = true;
            // chkShowMobile
            this.chkShowMobile.AutoSize = true;
            this.chkShowMobile.Location = new System.Drawing.Point(196, 54);
            this.chkShowMobile.Name = "chkShowMobile";
            this.chkShowMobile.Size = new System.Drawing.Size(60, 16);
            this.chkShowMobile.TabIndex = 108;
            this.chkShowMobile.Text = "手机号";
            this.chkShowMobile.UseVisualStyleBackColor = true;
            // chkShowName
            this.chkShowName.AutoSize = true;
            this.chkShowName.Location = new System.Drawing.Point(116, 54);
            this.chkShowName.Name = "chkShowName";
            this.chkShowName.Size = new System.Drawing.Size(48, 16);
            this.chkShowName.TabIndex = 107;
            this.chkShowName.Text = "姓名";
            this.chkShowName.UseVisualStyleBackColor = true;
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 106;
            this.label8.Text = "显示的用户信息：";
            // chkShowReply
            this.chkShowReply.AutoSize = true;
            this.chkShowReply.Location = new System.Drawing.Point(278, 14);
            this.chkShowReply.Name = "chkShowReply";
            this.chkShowReply.Size = new System.Drawing.Size(132, 16);
            this.chkShowReply.TabIndex = 105;
            this.chkShowReply.Text = "同时包含回复的内容";
            this.chkShowReply.UseVisualStyleBackColor = true;
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 104;
            this.label5.Text = "短信内容中包含";
            // txtAskKey
            this.txtAskKey.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAskKey.Location = new System.Drawing.Point(100, 11);
            this.txtAskKey.Name = "txtAskKey";
            this.txtAskKey.Size = new System.Drawing.Size(106, 23);
            this.txtAskKey.TabIndex = 101;
            // btnCancel
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::talvoZo.Properties.Resources.pic20;
            this.btnCancel.Location = new System.Drawing.Point(216, 465);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 41);
            this.btnCancel.TabIndex = 104;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnWall
            this.btnWall.FlatAppearance.BorderSize = 0;
            this.btnWall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWall.Image = global::talvoZo.Properties.Resources.projective;
            this.btnWall.Location = new System.Drawing.Point(441, 465);
            this.btnWall.Name = "btnWall";
            this.btnWall.Size = new System.Drawing.Size(172, 41);
            this.btnWall.TabIndex = 105;
            this.btnWall.UseVisualStyleBackColor = true;
            this.btnWall.Click += new System.EventHandler(this.btnWall_Click);
            // panelVote
            this.panelVote.Controls.Add(this.txtVoteOption5);
            this.panelVote.Controls.Add(this.txtVoteKey5);
            this.panelVote.Controls.Add(this.txtVoteOption4);
            this.panelVote.Controls.Add(this.txtVoteKey4);
            this.panelVote.Controls.Add(this.txtVoteOption3);
            this.panelVote.Controls.Add(this.txtVoteKey3);
            this.panelVote.Controls.Add(this.txtVoteOption2);
            this.panelVote.Controls.Add(this.txtVoteKey2);
            this.panelVote.Controls.Add(this.txtVoteOption1);
            this.panelVote.Controls.Add(this.txtVoteKey1);
            this.panelVote.Controls.Add(this.label7);
            this.panelVote.Controls.Add(this.label6);
            this.panelVote.Location = new System.Drawing.Point(130, 259);
            this.panelVote.Name = "panelVote";
            this.panelVote.Size = new System.Drawing.Size(624, 188);
            this.panelVote.TabIndex = 106;
            // txtVoteOption5
            this.txtVoteOption5.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteOption5.Location = new System.Drawing.Point(279, 159);
            this.txtVoteOption5.Name = "txtVoteOption5";
            this.txtVoteOption5.Size = new System.Drawing.Size(227, 23);
            this.txtVoteOption5.TabIndex = 110;
            // txtVoteKey5
            this.txtVoteKey5.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteKey5.Location = new System.Drawing.Point(9, 159);
            this.txtVoteKey5.Name = "txtVoteKey5";
            this.txtVoteKey5.Size = new System.Drawing.Size(227, 23);
            this.txtVoteKey5.TabIndex = 109;
            // txtVoteOption4
            this.txtVoteOption4.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteOption4.Location = new System.Drawing.Point(279, 127);
            this.txtVoteOption4.Name = "txtVoteOption4";
            this.txtVoteOption4.Size = new System.Drawing.Size(227, 23);
            this.txtVoteOption4.TabIndex = 108;
            // txtVoteKey4
            this.txtVoteKey4.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteKey4.Location = new System.Drawing.Point(9, 127);
            this.txtVoteKey4.Name = "txtVoteKey4";
            this.txtVoteKey4.Size = new System.Drawing.Size(227, 23);
            this.txtVoteKey4.TabIndex = 107;
            // txtVoteOption3
            this.txtVoteOption3.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteOption3.Location = new System.Drawing.Point(279, 95);
            this.txtVoteOption3.Name = "txtVoteOption3";
            this.txtVoteOption3.Size = new System.Drawing.Size(227, 23);
            this.txtVoteOption3.TabIndex = 106;
            // txtVoteKey3
            this.txtVoteKey3.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteKey3.Location = new System.Drawing.Point(9, 95);
            this.txtVoteKey3.Name = "txtVoteKey3";
            this.txtVoteKey3.Size = new System.Drawing.Size(227, 23);
            this.txtVoteKey3.TabIndex = 105;
            // txtVoteOption2
            this.txtVoteOption2.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteOption2.Location = new System.Drawing.Point(279, 63);
            this.txtVoteOption2.Name = "txtVoteOption2";
            this.txtVoteOption2.Size = new System.Drawing.Size(227, 23);
            this.txtVoteOption2.TabIndex = 104;
            // txtVoteKey2
            this.txtVoteKey2.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteKey2.Location = new System.Drawing.Point(9, 63);
            this.txtVoteKey2.Name = "txtVoteKey2";
            this.txtVoteKey2.Size = new System.Drawing.Size(227, 23);
            this.txtVoteKey2.TabIndex = 103;
            // txtVoteOption1
            this.txtVoteOption1.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteOption1.Location = new System.Drawing.Point(279, 31);
            this.txtVoteOption1.Name = "txtVoteOption1";
            this.txtVoteOption1.Size = new System.Drawing.Size(227, 23);
            this.txtVoteOption1.TabIndex = 102;
            // txtVoteKey1
            this.txtVoteKey1.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVoteKey1.Location = new System.Drawing.Point(9, 31);
            this.txtVoteKey1.Name = "txtVoteKey1";
            this.txtVoteKey1.Size = new System.Drawing.Size(227, 23);
            this.txtVoteKey1.TabIndex = 101;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(277, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "显示为投票项";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "内容中包含";
            // FormReplySMSWallSetup
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormReplySMSWallSetup";
            this.Text = "FormReplySMSWallSetup";
            this.Load += new System.EventHandler(this.FormReplySMSWallSetup_Load);
            this.Shown += new System.EventHandler(this.FormReplySMSWallSetup_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelAsk.ResumeLayout(false);
            this.panelAsk.PerformLayout();
            this.panelVote.ResumeLayout(false);
            this.panelVote.PerformLayout();
            this.ResumeLayout(false);

        }

        public FormReplySMSWallSetup()
            : base()
        {
            InitializeComponent();
            this.SetupRegion();
        }

        private void FormReplySMSWallSetup_Load(object sender, EventArgs e)
        {
            // Fetched on every load; only its reply code is used, to build the default tips text
            // below.
            CLReplySMSCode replySMSCode = CLReplySMSCodeLogic.Instance.GetRemoteSMSCode();
            // Hiding the unused panel leaves the other visible in the shared spot.
            if (IsVote)
            {
                this.panelAsk.Visible = false;
            }
            else
            {
                this.panelVote.Visible = false;
            }
            // These are only defaults; whatever the user edits is what btnWall_Click sends to the
            // wall.
            this.txtTitle.Text = GlobalCache.CurrentEvent.Title;
            this.txtTips.Text = string.Format("请发送短信到{0}参与问答", replySMSCode.GetReplyCode());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Requires the form to have been shown with an owner; Owner being null would throw
            // here and in the back link handler.
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }


        /// <summary>
        /// Private, so calls inside this class reach this method rather than Form.Validate. It
        /// collects at most one message and returns false only when a message was set.
        /// </summary>
        private bool Validate()
        {
            bool result = true;
            string msg = string.Empty;
            if (IsVote)
            {
                // Vote mode passes if any of the five key boxes has text; option boxes are not
                // checked here.
                if (string.IsNullOrEmpty(this.txtVoteKey1.Text)
                    && String.IsNullOrEmpty(this.txtVoteKey2.Text)
                    && String.IsNullOrEmpty(this.txtVoteKey3.Text)
                    && String.IsNullOrEmpty(this.txtVoteKey4.Text)
                    && String.IsNullOrEmpty(this.txtVoteKey5.Text))
                {
                    msg = "请确认已填写投票项";
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.txtAskKey.Text))
                {
                    msg = "请填写投影短信包含的内容";
                }
                // Name, mobile and sign code are the user info boxes.
                if (!this.chkShowMobile.Checked
                    && !this.chkShowName.Checked
                    && !this.chkShowSignCode.Checked)
                {
                    msg = "请至少选择一项用户信息来显示";
                }
            }

            if (!string.IsNullOrEmpty(msg))
            {
                ShowMessageBoxInThread(msg);
                result = false;
            }
            return result;
        }

        private void btnWall_Click(object sender, EventArgs e)
        {
            if (Validate())
            {
                // All properties are assigned before Show so the wall has its settings when it
                // first loads.
                FormReplySMSWall wall = new FormReplySMSWall();
                wall.IsVote = IsVote;
                wall.WallTitle = this.txtTitle.Text;
                wall.WallTips = this.txtTips.Text;
                wall.WallTemplate = currentTemplateTag;
                if (IsVote)
                {
                    CLSMSVoteSetting setting = new CLSMSVoteSetting();
                    setting.VoteItem = new Dictionary<string, string>();
                    // Pairs are added in box order, so a key repeated in two rows keeps the later
                    // option: key "A" in rows 1 and 3 maps to row 3's option.
                    AddVoteItem(this.txtVoteKey1.Text, this.txtVoteOption1.Text, setting.VoteItem);
                    AddVoteItem(this.txtVoteKey2.Text, this.txtVoteOption2.Text, setting.VoteItem);
                    AddVoteItem(this.txtVoteKey3.Text, this.txtVoteOption3.Text, setting.VoteItem);
                    AddVoteItem(this.txtVoteKey4.Text, this.txtVoteOption4.Text, setting.VoteItem);
                    AddVoteItem(this.txtVoteKey5.Text, this.txtVoteOption5.Text, setting.VoteItem);
                    wall.SMSVoteSetting = setting;
                }
                else
                {
                    CLSMSWallSetting setting = new CLSMSWallSetting();
                    setting.ShowReply = this.chkShowReply.Checked;
                    setting.ShowMobile = this.chkShowMobile.Checked;
                    setting.ShowName = this.chkShowName.Checked;
                    setting.ShowSignCode = this.chkShowSignCode.Checked;
                    setting.SMSToken = this.txtAskKey.Text;
                    wall.SMSWallSetting = setting;
                }
                // The wall gets this form as owner; hiding rather than closing keeps this form
                // alive while it is the owner.
                wall.Show(this);
                this.Hide();
            }
        }

        /// <summary>
        /// Skips any pair with an empty key or option and overwrites an existing key instead of
        /// throwing on a duplicate.
        /// </summary>
        private void AddVoteItem(string key,string option, Dictionary<string, string> items)
        {
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(option))
            {
                items[key] = option;
            }
        }

        /// <summary>
        /// Clears the border of every template button whose Tag equals tag; the tags "0" to "5" are
        /// distinct, so one button at most is affected.
        /// </summary>
        private void ReleaseButtonTemplate(string tag)
        {
            if (this.btnTemplate1.Tag.ToString() == tag)
            {
                this.btnTemplate1.FlatAppearance.BorderSize = 0;
            }
            if (this.btnTemplate2.Tag.ToString() == tag)
            {
                this.btnTemplate2.FlatAppearance.BorderSize = 0;
            }
            if (this.btnTemplate3.Tag.ToString() == tag)
            {
                this.btnTemplate3.FlatAppearance.BorderSize = 0;
            }
            if (this.btnTemplate4.Tag.ToString() == tag)
            {
                this.btnTemplate4.FlatAppearance.BorderSize = 0;
            }
            if (this.btnTemplate5.Tag.ToString() == tag)
            {
                this.btnTemplate5.FlatAppearance.BorderSize = 0;
            }
            if (this.btnTemplate6.Tag.ToString() == tag)
            {
                this.btnTemplate6.FlatAppearance.BorderSize = 0;
            }
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            // Throws if a Tag is not numeric; all six template buttons carry "0" to "5".
            int tag = int.Parse(btn.Tag.ToString());
            // Clicking the already-selected button changes nothing. Example: with 0 current,
            // clicking btnTemplate4 (tag "3") clears btnTemplate1's border, gives btnTemplate4 a
            // border of 3, and sets currentTemplateTag to 3.
            if (tag != currentTemplateTag)
            {
                ReleaseButtonTemplate(currentTemplateTag.ToString());
                btn.FlatAppearance.BorderSize = 3;
                currentTemplateTag = tag;
            }
        }

        private void FormReplySMSWallSetup_Shown(object sender, EventArgs e)
        {
            // Called on Shown, after the form is first displayed, rather than during Load.
            RefreshTopInfo();
        }
    }
}
