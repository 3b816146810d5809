/*
 * Shows the current event's imported attendees in a checkbox table, lets the user filter them by
 * name, group or company, and sends an SMS to the ticked rows. On first show it either loads
 * attendees stored locally or, if none exist for the event, starts a remote sync whose completion
 * calls SyncUsersDone to fill the table. Each row's Tag carries the attendee's JoinId and cell 0
 * carries the tick. The select-all box and the row ticks are kept in step by two handlers. Sending
 * collects the ticked JoinIds and posts them with the message text to a server handler on a
 * background worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using Lephone.Data.Definition;
using XPTable.Models;
using Lephone.Data;
using TableColumn = XPTable.Models.Column;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;

namespace talvoZo
{
    public class FormReplySMSSend : FormBase
    {

        #region 声明控件
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkAll;
        private Button btnReload;
        private LinkLabel linkLabelSearch;
        private _31AppsLib.Classes.TipTextBox txtSearchKey;
        private Table tblUsers;
        private Label lblTitle;
        private LinkLabel linkLabelBack;
        private Panel panel1;
        private Label lblCount;
        private _31AppsLib.Classes.LineHeightLabel lineHeightLabel1;
        private TextBox txtContent;
        private Button btnSend;
        private Label label2;
        #endregion

        public FormReplySMSSend()
        {
            InitializeComponent();
            SetupRegion();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 初始化控件模式

        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnReload = new System.Windows.Forms.Button();
            this.linkLabelSearch = new System.Windows.Forms.LinkLabel();
            this.txtSearchKey = new _31AppsLib.Classes.TipTextBox();
            this.tblUsers = new XPTable.Models.Table();
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkLabelBack = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.lineHeightLabel1 = new _31AppsLib.Classes.LineHeightLabel();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblCount);
            this.panelMain.Controls.Add(this.lineHeightLabel1);
            this.panelMain.Controls.Add(this.txtContent);
            this.panelMain.Controls.Add(this.btnSend);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.chkAll);
            this.panelMain.Controls.Add(this.btnReload);
            this.panelMain.Controls.Add(this.linkLabelSearch);
            this.panelMain.Controls.Add(this.txtSearchKey);
            this.panelMain.Controls.Add(this.tblUsers);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // chkAll
            // 
            this.chkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(84, 71);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 94;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.Click += new System.EventHandler(this.chkAll_Click);
            // 
            // btnReload
            // 
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReload.Location = new System.Drawing.Point(675, 62);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(87, 24);
            this.btnReload.TabIndex = 91;
            this.btnReload.Text = "更新名单";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelSearch.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelSearch.Location = new System.Drawing.Point(636, 68);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new System.Drawing.Size(29, 12);
            this.linkLabelSearch.TabIndex = 90;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchKey.Font = new System.Drawing.Font("新宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.Location = new System.Drawing.Point(518, 62);
            this.txtSearchKey.Multiline = true;
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(113, 23);
            this.txtSearchKey.TabIndex = 89;
            this.txtSearchKey.TipColor = System.Drawing.Color.DarkGray;
            this.txtSearchKey.TipFont = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.TipText = "搜索姓名/分组/公司";
            this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchKey_KeyPress);
            // 
            // tblUsers
            // 
            this.tblUsers.BorderColor = System.Drawing.Color.Black;
            this.tblUsers.DataMember = null;
            this.tblUsers.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.tblUsers.DragDropRenderer = dragDropRenderer1;
            this.tblUsers.EnableHeaderContextMenu = false;
            this.tblUsers.GridLinesContrainedToData = false;
            this.tblUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.tblUsers.Location = new System.Drawing.Point(81, 90);
            this.tblUsers.Name = "tblUsers";
            this.tblUsers.NoItemsText = "本会议还没有添加参会者名单";
            this.tblUsers.Size = new System.Drawing.Size(681, 271);
            this.tblUsers.TabIndex = 88;
            this.tblUsers.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(66, 27);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(144, 16);
            this.lblTitle.TabIndex = 87;
            this.lblTitle.Text = "发送互动短信通知";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelBack.Location = new System.Drawing.Point(19, 31);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new System.Drawing.Size(41, 12);
            this.linkLabelBack.TabIndex = 86;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Location = new System.Drawing.Point(21, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 1);
            this.panel1.TabIndex = 85;
            // 
            // lblCount
            // 
            this.lblCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblCount.Location = new System.Drawing.Point(319, 371);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(56, 12);
            this.lblCount.TabIndex = 97;
            this.lblCount.Text = "(0/64)";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lineHeightLabel1
            // 
            this.lineHeightLabel1.ForeColor = System.Drawing.Color.DimGray;
            this.lineHeightLabel1.LineDistance = 5;
            this.lineHeightLabel1.Location = new System.Drawing.Point(387, 389);
            this.lineHeightLabel1.MaxLines = 0;
            this.lineHeightLabel1.Name = "lineHeightLabel1";
            this.lineHeightLabel1.Size = new System.Drawing.Size(375, 57);
            this.lineHeightLabel1.TabIndex = 99;
            this.lineHeightLabel1.Text = "您可以在内容中使用{name}标记，在发送时会自动替换为参会人姓名。如果多个分会场同时使用，请告知参会者回复时以某个特殊字符开头，以进行区分。";
            // 
            // txtContent
            // 
            this.txtContent.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtContent.Location = new System.Drawing.Point(81, 389);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(296, 114);
            this.txtContent.TabIndex = 96;
            this.txtContent.Text = "{name}你好，欢迎您参加我们的营销调查活动，您认为今年团队活力最强的是哪个分公司，请回复分公司的编号。多谢您的参与。";
            this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.Image = global::talvoZo.Properties.Resources.pic16;
            this.btnSend.Location = new System.Drawing.Point(389, 467);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(127, 36);
            this.btnSend.TabIndex = 98;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(79, 371);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 95;
            this.label2.Text = "内容";
            // 
            // FormReplySMSSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 644);
            this.Name = "FormReplySMSSend";
            this.Text = "FormReplySMSSend";
            this.Load += new System.EventHandler(this.FormReplySMSSend_Load);
            this.Shown += new System.EventHandler(this.FormReplySMSSend_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblUsers)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Table
        /// <summary>
        /// Cell 0 must stay the checkbox column, because chkAll_Click, tblUsers_CellCheckChanged
        /// and btnSend_Click all read Cells[0]. AddNewRowUsers must add cells in the same order as
        /// these columns.
        /// </summary>
        private void FormReplySMSSend_Load(object sender, EventArgs e)
        {
            ColumnModel model = new ColumnModel();
            TableModel tmodel = new TableModel();
            tmodel.RowHeight = 30;
            tblUsers.ColumnModel = model;
            tblUsers.TableModel = tmodel;
            tblUsers.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tblUsers.GridLines = GridLines.Rows;
            tblUsers.GridLineStyle = GridLineStyle.Solid;
            tblUsers.GridColor = Color.FromArgb(200, 200, 200);
            tblUsers.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(tblUsers_CellCheckChanged);

            model.Columns.Add(new XPTable.Models.CheckBoxColumn("选择", 22));
            model.Columns.Add(new TextColumn("姓名", 100));
            model.Columns.Add(new TextColumn("手机", 100));
            model.Columns.Add(new TextColumn("Email", 100));
            model.Columns.Add(new TextColumn("分组", 100));
            model.Columns.Add(new TextColumn("公司", 240));
            model.Columns.Add(new TextColumn("地址", 120));
        }
        #endregion

        #region override methods
        private void FormReplySMSSend_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // If no attendee rows are stored for the current event, a remote sync runs instead of
            // a local load, and its completion reloads the table through SyncUsersDone.
            if (CLImportUser.GetCount(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId) == 0)
            {
                SyncRemoteUsers();
            }
            else
            {
                ReloadUsers();
            }
        }

        /// <summary>
        /// Runs after a sync ends and reloads the full list for the event, not any search filter
        /// typed earlier.
        /// </summary>
        protected override void SyncUsersDone()
        {
            ReloadUsers();
        }

        private void AddNewRowUsers(CLImportUser user)
        {
            XPTable.Models.Row row = new XPTable.Models.Row();
            // The JoinId kept in Tag is what btnSend_Click sends. The checkbox cell starts
            // unticked.
            row.Tag = user.JoinId;
            row.Cells.Add(new XPTable.Models.Cell("", false));
            row.Cells.Add(new XPTable.Models.Cell(user.RealName));
            row.Cells.Add(new XPTable.Models.Cell(user.Mobile));
            row.Cells.Add(new XPTable.Models.Cell(user.Email));
            row.Cells.Add(new XPTable.Models.Cell(user.UserGroup));
            row.Cells.Add(new XPTable.Models.Cell(user.Company));
            row.Cells.Add(new XPTable.Models.Cell(user.Address));
            tblUsers.TableModel.Rows.Add(row);
        }
        #endregion

        public void ReloadUsers()
        {
            ReloadUsers(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
        }

        public void ReloadUsers(Condition ck)
        {
            // New rows start unticked, so select-all is cleared before the table is rebuilt.
            chkAll.Checked = false;
            tblUsers.TableModel.Rows.Clear();
            users = CLImportUser.Find(ck);
            foreach (CLImportUser user in users)
            {
                AddNewRowUsers(user);
            }
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            SyncRemoteUsers();
        }

        /// <summary>
        /// Click fires after the box has toggled, so its new state is copied to every row.
        /// </summary>
        private void chkAll_Click(object sender, EventArgs e)
        {
            bool check = chkAll.Checked;
            foreach (XPTable.Models.Row row in tblUsers.TableModel.Rows)
            {
                row.Cells[0].Checked = check;
            }
        }

        private void tblUsers_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            // Select-all ends up ticked only when no row is unticked. On an empty table the loop
            // never runs and the box becomes ticked.
            bool allChecked = true;
            foreach (XPTable.Models.Row row in tblUsers.TableModel.Rows)
            {
                if (!row.Cells[0].Checked)
                {
                    allChecked = false;
                    break;
                }
            }
            chkAll.Checked = allChecked;
        }

        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The event filter always applies. A non-empty trimmed key also requires a substring
            // match in RealName, UserGroup or Company, joined by OR. For example, the key "Sales"
            // matches a row whose group or company contains it.
            Condition ck = CK.K["EventId"] == GlobalCache.CurrentEvent.EventId;
            if (!string.IsNullOrEmpty(txtSearchKey.Text.Trim()))
            {
                ck &= (CK.K["RealName"].MiddleLike(txtSearchKey.Text.Trim())|CK.K["UserGroup"].MiddleLike(txtSearchKey.Text.Trim())|CK.K["Company"].MiddleLike(txtSearchKey.Text.Trim()));
            }
            ReloadUsers(ck);
        }

        private void txtSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled keeps the multiline search box from taking a line break.
            // The search handler is called with nulls because it does not read its arguments.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                linkLabelSearch_LinkClicked(null, null);
            }
        }

        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Relies on the form having been opened with an Owner, which is shown again before
            // this form closes.
            Owner.Show();
            Owner.Refresh();
            this.Close();
        }

        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            // The counter only displays the length against 64 and blocks nothing. For example, 70
            // characters show "(70/64)".
            lblCount.Text = string.Format("({0}/64)", txtContent.Text.Length);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Text made only of spaces is rejected, but the untrimmed text is what gets sent.
            if (string.IsNullOrEmpty(txtContent.Text.Trim()))
            {
                MessageBox.Show(this, "请输入要发送的内容", "错误");
                return;
            }
            IList<string> shouldSendUsers = new List<string>();
            foreach (XPTable.Models.Row row in tblUsers.TableModel.Rows)
            {
                if (row.Cells[0].Checked)
                {
                    shouldSendUsers.Add(row.Tag.ToString());
                }
            }
            if (shouldSendUsers.Count == 0)
            {
                MessageBox.Show(this, "请先选择要发送的用户", "错误");
                return;
            }
            // The worker receives a two-item array: index 0 holds the comma-joined JoinIds and
            // index 1 holds the message text. The loading indicator shows once the worker has
            // started.
            System.ComponentModel.BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWorkSend);
            // The JoinIds go as one comma-joined string.
            worker.RunWorkerAsync(new string[] { string.Join(",", shouldSendUsers.ToArray()), txtContent.Text });
            ShowLoading();
        }

        /// <summary>
        /// The message reports only that the server accepted the batch into its send queue, not
        /// that delivery happened.
        /// </summary>
        private void SendDone()
        {
            MessageBox.Show(this, "短信已经进入发送队列，正在发送");
        }

        void worker_DoWorkSend(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so every UI step goes through ShowMessageBoxInThread or
            // Invoke.
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0, "准备批量发送...");
            try
            {
                string[] arguments = (string[])e.Argument;
                KeyValuePair<string, string>[] parameters = new[] {
                    new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()), 
                    new KeyValuePair<string, string>("ids", arguments[0]),
                    new KeyValuePair<string, string>("content", arguments[1])
                };
                // The same parameters are used both to build the service call URI and as the POST
                // body. The response is parsed as JSON with a boolean "success" and, on failure, a
                // "data.error" string.
                Uri uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/SendReplySMSAlertHandler.ashx"), HttpMethod.POST, parameters);
                JObject jo = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.POST, parameters));
                // A refusal (such as too low a balance) shows the server's reason instead.
                if (!(bool)jo["success"])
                {
                    ShowMessageBoxInThread((string)jo["data"]["error"]);
                    return;
                }
                // SendDone opens a MessageBox owned by the form, so it is marshalled onto the UI
                // thread.
                this.Invoke(new MethodInvoker(SendDone));
            }
            catch (Exception ex)
            {
                // The exception is logged before the generic message is shown.
                LogHelper.SaveException(ex);
                // Every exception, including one raised by the server call, is shown as a network
                // error.
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }
    }
}
