namespace talvoZo
{
    public partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLeft = new System.Windows.Forms.Panel();
            this.listBoxEvents = new _31AppsLib.Classes.EventSelectListBox();
            this.panelHelpTopics = new System.Windows.Forms.Panel();
            this.llChargeHelp = new System.Windows.Forms.LinkLabel();
            this.llScannerHelp = new System.Windows.Forms.LinkLabel();
            this.llCheckpointHelp = new System.Windows.Forms.LinkLabel();
            this.llHelp = new System.Windows.Forms.LinkLabel();
            this.panelEvents = new System.Windows.Forms.Panel();
            this.panelEventSelect = new System.Windows.Forms.Panel();
            this.lblSelEventDate = new System.Windows.Forms.Label();
            this.lblSelEventTitle = new System.Windows.Forms.Label();
            this.btnSelectEvent = new _31AppsLib.Classes.NoFocusButton();
            this.btnCreateEvent = new _31AppsLib.Classes.NoFocusButton();
            this.panelVideoPic = new System.Windows.Forms.Panel();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.txtPassword = new ZBobb.AlphaBlendTextBox();
            this.txtUserName = new ZBobb.AlphaBlendTextBox();
            this.btnRegister = new _31AppsLib.Classes.NoFocusButton();
            this.btnLogin = new _31AppsLib.Classes.NoFocusButton();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelAction1 = new System.Windows.Forms.Panel();
            this.btnSendSMS = new _31AppsLib.Classes.NoFocusButton();
            this.btnSendCode = new _31AppsLib.Classes.NoFocusButton();
            this.btnUsers = new _31AppsLib.Classes.NoFocusButton();
            this.panelAction2 = new System.Windows.Forms.Panel();
            this.btnSign = new _31AppsLib.Classes.NoFocusButton();
            this.btnSetupSignSpot = new _31AppsLib.Classes.NoFocusButton();
            this.btnStatSign = new _31AppsLib.Classes.NoFocusButton();
            this.panelAction3 = new System.Windows.Forms.Panel();
            this.panelLottery = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLotteryNormal = new System.Windows.Forms.Button();
            this.btnLotteryTest = new System.Windows.Forms.Button();
            this.btnSMSVote = new _31AppsLib.Classes.NoFocusButton();
            this.btnSMSQA = new _31AppsLib.Classes.NoFocusButton();
            this.btnSMSReply = new _31AppsLib.Classes.NoFocusButton();
            this.btnLottery = new _31AppsLib.Classes.NoFocusButton();
            this.btnLotterySetup = new _31AppsLib.Classes.NoFocusButton();
            this.panelSplitLine = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMain.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelHelpTopics.SuspendLayout();
            this.panelEvents.SuspendLayout();
            this.panelEventSelect.SuspendLayout();
            this.panelLogin.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelAction1.SuspendLayout();
            this.panelAction2.SuspendLayout();
            this.panelAction3.SuspendLayout();
            this.panelLottery.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelRight);
            this.panelMain.Controls.Add(this.panelLeft);
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.SystemColors.Control;
            this.panelLeft.Controls.Add(this.listBoxEvents);
            this.panelLeft.Controls.Add(this.panelHelpTopics);
            this.panelLeft.Controls.Add(this.panelEvents);
            this.panelLeft.Controls.Add(this.panelVideoPic);
            this.panelLeft.Controls.Add(this.panelLogin);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(232, 526);
            this.panelLeft.TabIndex = 0;
            // 
            // listBoxEvents
            // 
            this.listBoxEvents.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxEvents.FormattingEnabled = true;
            this.listBoxEvents.Location = new System.Drawing.Point(7, 77);
            this.listBoxEvents.Name = "listBoxEvents";
            this.listBoxEvents.Size = new System.Drawing.Size(218, 68);
            this.listBoxEvents.TabIndex = 2;
            this.listBoxEvents.Visible = false;
            this.listBoxEvents.SelectedIndexChanged += new System.EventHandler(this.listBoxEvents_SelectedIndexChanged);
            // 
            // panelHelpTopics
            // 
            this.panelHelpTopics.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelHelpTopics.BackgroundImage = global::talvoZo.Properties.Resources.pic8;
            this.panelHelpTopics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelHelpTopics.Controls.Add(this.llChargeHelp);
            this.panelHelpTopics.Controls.Add(this.llScannerHelp);
            this.panelHelpTopics.Controls.Add(this.llCheckpointHelp);
            this.panelHelpTopics.Controls.Add(this.llHelp);
            this.panelHelpTopics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHelpTopics.Location = new System.Drawing.Point(0, 308);
            this.panelHelpTopics.Name = "panelHelpTopics";
            this.panelHelpTopics.Size = new System.Drawing.Size(232, 0);
            this.panelHelpTopics.TabIndex = 3;
            // 
            // llChargeHelp
            // 
            this.llChargeHelp.BackColor = System.Drawing.Color.Transparent;
            this.llChargeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llChargeHelp.LinkColor = System.Drawing.SystemColors.ControlText;
            this.llChargeHelp.Location = new System.Drawing.Point(16, 116);
            this.llChargeHelp.Name = "llChargeHelp";
            this.llChargeHelp.Size = new System.Drawing.Size(200, 14);
            this.llChargeHelp.TabIndex = 21;
            this.llChargeHelp.TabStop = true;
            this.llChargeHelp.Text = "◆ 31签到软件收费吗？";
            this.llChargeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink_LinkClicked);
            // 
            // llScannerHelp
            // 
            this.llScannerHelp.BackColor = System.Drawing.Color.Transparent;
            this.llScannerHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llScannerHelp.LinkColor = System.Drawing.SystemColors.ControlText;
            this.llScannerHelp.Location = new System.Drawing.Point(16, 55);
            this.llScannerHelp.Name = "llScannerHelp";
            this.llScannerHelp.Size = new System.Drawing.Size(200, 14);
            this.llScannerHelp.TabIndex = 23;
            this.llScannerHelp.TabStop = true;
            this.llScannerHelp.Text = "◆ 31签到扫描枪是必须的吗？";
            this.llScannerHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink_LinkClicked);
            // 
            // llCheckpointHelp
            // 
            this.llCheckpointHelp.BackColor = System.Drawing.Color.Transparent;
            this.llCheckpointHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llCheckpointHelp.LinkColor = System.Drawing.SystemColors.ControlText;
            this.llCheckpointHelp.Location = new System.Drawing.Point(16, 86);
            this.llCheckpointHelp.Name = "llCheckpointHelp";
            this.llCheckpointHelp.Size = new System.Drawing.Size(200, 14);
            this.llCheckpointHelp.TabIndex = 22;
            this.llCheckpointHelp.TabStop = true;
            this.llCheckpointHelp.Text = "◆ 签到点和扫描点有什么区别？";
            this.llCheckpointHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink_LinkClicked);
            // 
            // llHelp
            // 
            this.llHelp.BackColor = System.Drawing.Color.Transparent;
            this.llHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llHelp.LinkColor = System.Drawing.SystemColors.ControlText;
            this.llHelp.Location = new System.Drawing.Point(16, 22);
            this.llHelp.Name = "llHelp";
            this.llHelp.Size = new System.Drawing.Size(200, 14);
            this.llHelp.TabIndex = 20;
            this.llHelp.TabStop = true;
            this.llHelp.Text = "◆ 31签到能帮我做什么？";
            this.llHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink_LinkClicked);
            // 
            // panelEvents
            // 
            this.panelEvents.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelEvents.Controls.Add(this.panelEventSelect);
            this.panelEvents.Controls.Add(this.btnCreateEvent);
            this.panelEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEvents.Location = new System.Drawing.Point(0, 154);
            this.panelEvents.Name = "panelEvents";
            this.panelEvents.Size = new System.Drawing.Size(232, 154);
            this.panelEvents.TabIndex = 6;
            // 
            // panelEventSelect
            // 
            this.panelEventSelect.BackColor = System.Drawing.Color.Transparent;
            this.panelEventSelect.BackgroundImage = global::talvoZo.Properties.Resources.pic6;
            this.panelEventSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEventSelect.Controls.Add(this.lblSelEventDate);
            this.panelEventSelect.Controls.Add(this.lblSelEventTitle);
            this.panelEventSelect.Controls.Add(this.btnSelectEvent);
            this.panelEventSelect.Location = new System.Drawing.Point(7, 10);
            this.panelEventSelect.Name = "panelEventSelect";
            this.panelEventSelect.Size = new System.Drawing.Size(220, 68);
            this.panelEventSelect.TabIndex = 1;
            // 
            // lblSelEventDate
            // 
            this.lblSelEventDate.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelEventDate.ForeColor = System.Drawing.Color.DimGray;
            this.lblSelEventDate.Location = new System.Drawing.Point(7, 38);
            this.lblSelEventDate.Name = "lblSelEventDate";
            this.lblSelEventDate.Size = new System.Drawing.Size(185, 16);
            this.lblSelEventDate.TabIndex = 1;
            this.lblSelEventDate.Text = "2011年12月28日 13:30 - 17:00";
            this.lblSelEventDate.Click += new System.EventHandler(this.btnSelectEvent_Click);
            // 
            // lblSelEventTitle
            // 
            this.lblSelEventTitle.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelEventTitle.Location = new System.Drawing.Point(7, 12);
            this.lblSelEventTitle.Name = "lblSelEventTitle";
            this.lblSelEventTitle.Size = new System.Drawing.Size(185, 16);
            this.lblSelEventTitle.TabIndex = 0;
            this.lblSelEventTitle.Text = "示例公司年度项目路演大会";
            this.lblSelEventTitle.Click += new System.EventHandler(this.btnSelectEvent_Click);
            // 
            // btnSelectEvent
            // 
            this.btnSelectEvent.FlatAppearance.BorderSize = 0;
            this.btnSelectEvent.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectEvent.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectEvent.Location = new System.Drawing.Point(0, 0);
            this.btnSelectEvent.Name = "btnSelectEvent";
            this.btnSelectEvent.Selectable = false;
            this.btnSelectEvent.Size = new System.Drawing.Size(220, 68);
            this.btnSelectEvent.TabIndex = 2;
            this.btnSelectEvent.UseVisualStyleBackColor = true;
            this.btnSelectEvent.Click += new System.EventHandler(this.btnSelectEvent_Click);
            // 
            // btnCreateEvent
            // 
            this.btnCreateEvent.BackColor = System.Drawing.Color.Transparent;
            this.btnCreateEvent.FlatAppearance.BorderSize = 0;
            this.btnCreateEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateEvent.Image = global::talvoZo.Properties.Resources.createbtn;
            this.btnCreateEvent.Location = new System.Drawing.Point(6, 89);
            this.btnCreateEvent.Name = "btnCreateEvent";
            this.btnCreateEvent.Selectable = false;
            this.btnCreateEvent.Size = new System.Drawing.Size(219, 53);
            this.btnCreateEvent.TabIndex = 5;
            this.toolTipMain.SetToolTip(this.btnCreateEvent, "创建一场新会议");
            this.btnCreateEvent.UseVisualStyleBackColor = false;
            this.btnCreateEvent.Click += new System.EventHandler(this.btnCreateEvent_Click);
            // 
            // panelVideoPic
            // 
            this.panelVideoPic.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelVideoPic.BackgroundImage = global::talvoZo.Properties.Resources.home_help;
            this.panelVideoPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelVideoPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelVideoPic.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelVideoPic.Location = new System.Drawing.Point(0, 306);
            this.panelVideoPic.Name = "panelVideoPic";
            this.panelVideoPic.Size = new System.Drawing.Size(232, 220);
            this.panelVideoPic.TabIndex = 5;
            this.toolTipMain.SetToolTip(this.panelVideoPic, "查看视频使用指南");
            this.panelVideoPic.Click += new System.EventHandler(this.panelVideoPic_Click);
            // 
            // panelLogin
            // 
            this.panelLogin.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelLogin.BackgroundImage = global::talvoZo.Properties.Resources.loginbox;
            this.panelLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLogin.Controls.Add(this.txtPassword);
            this.panelLogin.Controls.Add(this.txtUserName);
            this.panelLogin.Controls.Add(this.btnRegister);
            this.panelLogin.Controls.Add(this.btnLogin);
            this.panelLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLogin.Location = new System.Drawing.Point(0, 0);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(232, 154);
            this.panelLogin.TabIndex = 4;
            this.toolTipMain.SetToolTip(this.panelLogin, "管理员请输入用户名或邮箱，签到人员请输入编号进行登录");
            // 
            // txtPassword
            // 
            this.txtPassword.BackAlpha = 0;
            this.txtPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.Location = new System.Drawing.Point(69, 70);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(126, 19);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // txtUserName
            // 
            this.txtUserName.BackAlpha = 0;
            this.txtUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserName.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserName.Location = new System.Drawing.Point(69, 31);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(126, 19);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.General_KeyPress);
            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.FlatAppearance.BorderSize = 0;
            this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegister.Image = global::talvoZo.Properties.Resources.register_l;
            this.btnRegister.Location = new System.Drawing.Point(126, 105);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Selectable = false;
            this.btnRegister.Size = new System.Drawing.Size(74, 29);
            this.btnRegister.TabIndex = 3;
            this.toolTipMain.SetToolTip(this.btnRegister, "新用户注册");
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Image = global::talvoZo.Properties.Resources.loginbtn;
            this.btnLogin.Location = new System.Drawing.Point(34, 105);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Selectable = false;
            this.btnLogin.Size = new System.Drawing.Size(74, 29);
            this.btnLogin.TabIndex = 2;
            this.toolTipMain.SetToolTip(this.btnLogin, "31签到用户登录");
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelRight.Controls.Add(this.panelAction1);
            this.panelRight.Controls.Add(this.panelAction2);
            this.panelRight.Controls.Add(this.panelAction3);
            this.panelRight.Controls.Add(this.panelSplitLine);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(232, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(608, 526);
            this.panelRight.TabIndex = 1;
            // 
            // panelAction1
            // 
            this.panelAction1.BackgroundImage = global::talvoZo.Properties.Resources.home_p1;
            this.panelAction1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelAction1.Controls.Add(this.btnSendSMS);
            this.panelAction1.Controls.Add(this.btnSendCode);
            this.panelAction1.Controls.Add(this.btnUsers);
            this.panelAction1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAction1.Location = new System.Drawing.Point(1, 0);
            this.panelAction1.Name = "panelAction1";
            this.panelAction1.Size = new System.Drawing.Size(607, 145);
            this.panelAction1.TabIndex = 3;
            // 
            // btnSendSMS
            // 
            this.btnSendSMS.BackColor = System.Drawing.Color.Transparent;
            this.btnSendSMS.FlatAppearance.BorderSize = 0;
            this.btnSendSMS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSendSMS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSendSMS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendSMS.Image = global::talvoZo.Properties.Resources.home_b3;
            this.btnSendSMS.Location = new System.Drawing.Point(426, 65);
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Selectable = false;
            this.btnSendSMS.Size = new System.Drawing.Size(153, 43);
            this.btnSendSMS.TabIndex = 9;
            this.toolTipMain.SetToolTip(this.btnSendSMS, "选择参会者发送短信通知");
            this.btnSendSMS.UseVisualStyleBackColor = false;
            this.btnSendSMS.Click += new System.EventHandler(this.btnSendSMS_Click);
            // 
            // btnSendCode
            // 
            this.btnSendCode.BackColor = System.Drawing.Color.Transparent;
            this.btnSendCode.FlatAppearance.BorderSize = 0;
            this.btnSendCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSendCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSendCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendCode.Image = global::talvoZo.Properties.Resources.home_b2;
            this.btnSendCode.Location = new System.Drawing.Point(227, 65);
            this.btnSendCode.Name = "btnSendCode";
            this.btnSendCode.Selectable = false;
            this.btnSendCode.Size = new System.Drawing.Size(153, 43);
            this.btnSendCode.TabIndex = 8;
            this.toolTipMain.SetToolTip(this.btnSendCode, "选择参会者发送电子码");
            this.btnSendCode.UseVisualStyleBackColor = false;
            this.btnSendCode.Click += new System.EventHandler(this.btnSendCode_Click);
            // 
            // btnUsers
            // 
            this.btnUsers.BackColor = System.Drawing.Color.Transparent;
            this.btnUsers.FlatAppearance.BorderSize = 0;
            this.btnUsers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUsers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsers.Image = global::talvoZo.Properties.Resources.home_b1;
            this.btnUsers.Location = new System.Drawing.Point(28, 65);
            this.btnUsers.Name = "btnUsers";
            this.btnUsers.Selectable = false;
            this.btnUsers.Size = new System.Drawing.Size(153, 43);
            this.btnUsers.TabIndex = 7;
            this.toolTipMain.SetToolTip(this.btnUsers, "参会者管理");
            this.btnUsers.UseVisualStyleBackColor = false;
            this.btnUsers.Click += new System.EventHandler(this.btnUsers_Click);
            // 
            // panelAction2
            // 
            this.panelAction2.BackgroundImage = global::talvoZo.Properties.Resources.home_p2;
            this.panelAction2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelAction2.Controls.Add(this.btnSign);
            this.panelAction2.Controls.Add(this.btnSetupSignSpot);
            this.panelAction2.Controls.Add(this.btnStatSign);
            this.panelAction2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAction2.Location = new System.Drawing.Point(1, 145);
            this.panelAction2.Name = "panelAction2";
            this.panelAction2.Size = new System.Drawing.Size(607, 156);
            this.panelAction2.TabIndex = 2;
            // 
            // btnSign
            // 
            this.btnSign.BackColor = System.Drawing.Color.Transparent;
            this.btnSign.FlatAppearance.BorderSize = 0;
            this.btnSign.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSign.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSign.Image = global::talvoZo.Properties.Resources.home_b5;
            this.btnSign.Location = new System.Drawing.Point(227, 69);
            this.btnSign.Name = "btnSign";
            this.btnSign.Selectable = false;
            this.btnSign.Size = new System.Drawing.Size(153, 43);
            this.btnSign.TabIndex = 11;
            this.toolTipMain.SetToolTip(this.btnSign, "会议现场执行签到任务");
            this.btnSign.UseVisualStyleBackColor = false;
            this.btnSign.Click += new System.EventHandler(this.btnSigning_Click);
            // 
            // btnSetupSignSpot
            // 
            this.btnSetupSignSpot.BackColor = System.Drawing.Color.Transparent;
            this.btnSetupSignSpot.FlatAppearance.BorderSize = 0;
            this.btnSetupSignSpot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSetupSignSpot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSetupSignSpot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetupSignSpot.Image = global::talvoZo.Properties.Resources.home_b4;
            this.btnSetupSignSpot.Location = new System.Drawing.Point(28, 69);
            this.btnSetupSignSpot.Name = "btnSetupSignSpot";
            this.btnSetupSignSpot.Selectable = false;
            this.btnSetupSignSpot.Size = new System.Drawing.Size(153, 43);
            this.btnSetupSignSpot.TabIndex = 6;
            this.toolTipMain.SetToolTip(this.btnSetupSignSpot, "签到点管理");
            this.btnSetupSignSpot.UseVisualStyleBackColor = false;
            this.btnSetupSignSpot.Click += new System.EventHandler(this.btnSetupSignSpot_Click);
            // 
            // btnStatSign
            // 
            this.btnStatSign.BackColor = System.Drawing.Color.Transparent;
            this.btnStatSign.FlatAppearance.BorderSize = 0;
            this.btnStatSign.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStatSign.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStatSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStatSign.Image = global::talvoZo.Properties.Resources.home_b6;
            this.btnStatSign.Location = new System.Drawing.Point(426, 69);
            this.btnStatSign.Name = "btnStatSign";
            this.btnStatSign.Selectable = false;
            this.btnStatSign.Size = new System.Drawing.Size(153, 43);
            this.btnStatSign.TabIndex = 12;
            this.toolTipMain.SetToolTip(this.btnStatSign, "参会人员签到汇总统计");
            this.btnStatSign.UseVisualStyleBackColor = false;
            this.btnStatSign.Click += new System.EventHandler(this.btnStatSign_Click);
            // 
            // panelAction3
            // 
            this.panelAction3.BackgroundImage = global::talvoZo.Properties.Resources.home_p3;
            this.panelAction3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelAction3.Controls.Add(this.panelLottery);
            this.panelAction3.Controls.Add(this.panel1);
            this.panelAction3.Controls.Add(this.btnSMSVote);
            this.panelAction3.Controls.Add(this.btnSMSQA);
            this.panelAction3.Controls.Add(this.btnSMSReply);
            this.panelAction3.Controls.Add(this.btnLottery);
            this.panelAction3.Controls.Add(this.btnLotterySetup);
            this.panelAction3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAction3.Location = new System.Drawing.Point(1, 301);
            this.panelAction3.Name = "panelAction3";
            this.panelAction3.Size = new System.Drawing.Size(607, 225);
            this.panelAction3.TabIndex = 1;
            // 
            // panelLottery
            // 
            this.panelLottery.BackgroundImage = global::talvoZo.Properties.Resources.brace;
            this.panelLottery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLottery.Controls.Add(this.label2);
            this.panelLottery.Controls.Add(this.label1);
            this.panelLottery.Controls.Add(this.btnLotteryNormal);
            this.panelLottery.Controls.Add(this.btnLotteryTest);
            this.panelLottery.Location = new System.Drawing.Point(386, 47);
            this.panelLottery.Name = "panelLottery";
            this.panelLottery.Size = new System.Drawing.Size(202, 74);
            this.panelLottery.TabIndex = 43;
            this.panelLottery.Visible = false;
            this.panelLottery.MouseLeave += new System.EventHandler(this.panelLottery_MouseLeave);
            this.panelLottery.MouseEnter += new System.EventHandler(this.panelLottery_MouseEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(103, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "测试规则与样式";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(103, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "勿按此按钮测试";
            // 
            // btnLotteryNormal
            // 
            this.btnLotteryNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLotteryNormal.Location = new System.Drawing.Point(26, 48);
            this.btnLotteryNormal.Name = "btnLotteryNormal";
            this.btnLotteryNormal.Size = new System.Drawing.Size(75, 23);
            this.btnLotteryNormal.TabIndex = 1;
            this.btnLotteryNormal.Text = "正式开始";
            this.btnLotteryNormal.UseVisualStyleBackColor = true;
            this.btnLotteryNormal.Click += new System.EventHandler(this.btnLotteryNormal_Click);
            this.btnLotteryNormal.MouseEnter += new System.EventHandler(this.btnLotteryNormal_MouseEnter);
            // 
            // btnLotteryTest
            // 
            this.btnLotteryTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLotteryTest.Location = new System.Drawing.Point(26, 3);
            this.btnLotteryTest.Name = "btnLotteryTest";
            this.btnLotteryTest.Size = new System.Drawing.Size(75, 23);
            this.btnLotteryTest.TabIndex = 0;
            this.btnLotteryTest.Text = "测试";
            this.btnLotteryTest.UseVisualStyleBackColor = true;
            this.btnLotteryTest.Click += new System.EventHandler(this.btnLotteryTest_Click);
            this.btnLotteryTest.MouseEnter += new System.EventHandler(this.btnLotteryTest_MouseEnter);
            // 
            // btnSMSVote
            // 
            this.btnSMSVote.BackColor = System.Drawing.Color.Transparent;
            this.btnSMSVote.FlatAppearance.BorderSize = 0;
            this.btnSMSVote.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSMSVote.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSMSVote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSMSVote.Image = global::talvoZo.Properties.Resources.home_b11;
            this.btnSMSVote.Location = new System.Drawing.Point(426, 145);
            this.btnSMSVote.Name = "btnSMSVote";
            this.btnSMSVote.Selectable = false;
            this.btnSMSVote.Size = new System.Drawing.Size(153, 43);
            this.btnSMSVote.TabIndex = 18;
            this.toolTipMain.SetToolTip(this.btnSMSVote, "抽奖界面与奖项设置");
            this.btnSMSVote.UseVisualStyleBackColor = false;
            this.btnSMSVote.Click += new System.EventHandler(this.btnSMSVote_Click);
            // 
            // btnSMSQA
            // 
            this.btnSMSQA.BackColor = System.Drawing.Color.Transparent;
            this.btnSMSQA.FlatAppearance.BorderSize = 0;
            this.btnSMSQA.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSMSQA.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSMSQA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSMSQA.Image = global::talvoZo.Properties.Resources.home_b10;
            this.btnSMSQA.Location = new System.Drawing.Point(227, 145);
            this.btnSMSQA.Name = "btnSMSQA";
            this.btnSMSQA.Selectable = false;
            this.btnSMSQA.Size = new System.Drawing.Size(153, 43);
            this.btnSMSQA.TabIndex = 17;
            this.toolTipMain.SetToolTip(this.btnSMSQA, "抽奖界面与奖项设置");
            this.btnSMSQA.UseVisualStyleBackColor = false;
            this.btnSMSQA.Click += new System.EventHandler(this.btnSMSQA_Click);
            // 
            // btnSMSReply
            // 
            this.btnSMSReply.BackColor = System.Drawing.Color.Transparent;
            this.btnSMSReply.FlatAppearance.BorderSize = 0;
            this.btnSMSReply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSMSReply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSMSReply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSMSReply.Image = global::talvoZo.Properties.Resources.home_b9;
            this.btnSMSReply.Location = new System.Drawing.Point(28, 145);
            this.btnSMSReply.Name = "btnSMSReply";
            this.btnSMSReply.Selectable = false;
            this.btnSMSReply.Size = new System.Drawing.Size(153, 43);
            this.btnSMSReply.TabIndex = 16;
            this.toolTipMain.SetToolTip(this.btnSMSReply, "抽奖界面与奖项设置");
            this.btnSMSReply.UseVisualStyleBackColor = false;
            this.btnSMSReply.Click += new System.EventHandler(this.btnSMSReply_Click);
            // 
            // btnLottery
            // 
            this.btnLottery.BackColor = System.Drawing.Color.Transparent;
            this.btnLottery.FlatAppearance.BorderSize = 0;
            this.btnLottery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLottery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLottery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLottery.Image = global::talvoZo.Properties.Resources.home_b8;
            this.btnLottery.Location = new System.Drawing.Point(227, 62);
            this.btnLottery.Name = "btnLottery";
            this.btnLottery.Selectable = false;
            this.btnLottery.Size = new System.Drawing.Size(153, 43);
            this.btnLottery.TabIndex = 12;
            this.toolTipMain.SetToolTip(this.btnLottery, "会议现场抽奖");
            this.btnLottery.UseVisualStyleBackColor = false;
            this.btnLottery.MouseLeave += new System.EventHandler(this.btnLottery_MouseLeave);
            this.btnLottery.Click += new System.EventHandler(this.btnLottery_Click);
            this.btnLottery.MouseEnter += new System.EventHandler(this.btnLottery_MouseEnter);
            // 
            // btnLotterySetup
            // 
            this.btnLotterySetup.BackColor = System.Drawing.Color.Transparent;
            this.btnLotterySetup.FlatAppearance.BorderSize = 0;
            this.btnLotterySetup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLotterySetup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLotterySetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLotterySetup.Image = global::talvoZo.Properties.Resources.home_b7;
            this.btnLotterySetup.Location = new System.Drawing.Point(28, 62);
            this.btnLotterySetup.Name = "btnLotterySetup";
            this.btnLotterySetup.Selectable = false;
            this.btnLotterySetup.Size = new System.Drawing.Size(153, 43);
            this.btnLotterySetup.TabIndex = 15;
            this.toolTipMain.SetToolTip(this.btnLotterySetup, "抽奖界面与奖项设置");
            this.btnLotterySetup.UseVisualStyleBackColor = false;
            this.btnLotterySetup.Click += new System.EventHandler(this.btnLotterySetup_Click);
            // 
            // panelSplitLine
            // 
            this.panelSplitLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelSplitLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSplitLine.Location = new System.Drawing.Point(0, 0);
            this.panelSplitLine.Name = "panelSplitLine";
            this.panelSplitLine.Size = new System.Drawing.Size(1, 526);
            this.panelSplitLine.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(28, 125);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 1);
            this.panel1.TabIndex = 42;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormMain";
            this.Text = "calrotia";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.VisibleChanged += new System.EventHandler(this.FormMain_VisibleChanged);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelHelpTopics.ResumeLayout(false);
            this.panelEvents.ResumeLayout(false);
            this.panelEventSelect.ResumeLayout(false);
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panelAction1.ResumeLayout(false);
            this.panelAction2.ResumeLayout(false);
            this.panelAction3.ResumeLayout(false);
            this.panelLottery.ResumeLayout(false);
            this.panelLottery.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelSplitLine;
        private System.Windows.Forms.Panel panelHelpTopics;
        private System.Windows.Forms.Panel panelLogin;
        private System.Windows.Forms.Panel panelVideoPic;
        private System.Windows.Forms.Panel panelAction1;
        private System.Windows.Forms.Panel panelAction2;
        private System.Windows.Forms.Panel panelAction3;
        private ZBobb.AlphaBlendTextBox txtPassword;
        private ZBobb.AlphaBlendTextBox txtUserName;
        private System.Windows.Forms.Panel panelEvents;
        private _31AppsLib.Classes.NoFocusButton btnRegister;
        private _31AppsLib.Classes.NoFocusButton btnLogin;
        private _31AppsLib.Classes.NoFocusButton btnSign;
        private _31AppsLib.Classes.NoFocusButton btnLotterySetup;
        private _31AppsLib.Classes.NoFocusButton btnStatSign;
        private System.Windows.Forms.Panel panelEventSelect;
        private _31AppsLib.Classes.NoFocusButton btnUsers;
        private _31AppsLib.Classes.NoFocusButton btnSetupSignSpot;
        private _31AppsLib.Classes.NoFocusButton btnSendCode;
        private _31AppsLib.Classes.NoFocusButton btnCreateEvent;
        private System.Windows.Forms.Label lblSelEventTitle;
        private System.Windows.Forms.Label lblSelEventDate;
        private System.Windows.Forms.LinkLabel llHelp;
        private _31AppsLib.Classes.NoFocusButton btnSelectEvent;
        private _31AppsLib.Classes.EventSelectListBox listBoxEvents;
        private _31AppsLib.Classes.NoFocusButton btnLottery;
        private System.Windows.Forms.LinkLabel llScannerHelp;
        private System.Windows.Forms.LinkLabel llCheckpointHelp;
        private System.Windows.Forms.LinkLabel llChargeHelp;
        private _31AppsLib.Classes.NoFocusButton btnSendSMS;
        private _31AppsLib.Classes.NoFocusButton btnSMSVote;
        private _31AppsLib.Classes.NoFocusButton btnSMSQA;
        private _31AppsLib.Classes.NoFocusButton btnSMSReply;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelLottery;
        private System.Windows.Forms.Button btnLotteryNormal;
        private System.Windows.Forms.Button btnLotteryTest;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
