/*
 * Edits one scan spot: Load copies the spot into the inputs and fills the file table, and Shown
 * fills two attendee tables from the local store, syncing remotely first if the event has no
 * imported users. The spot's UsersList, a comma-separated string of join ids, is shared state: the
 * right table (tblUsers) shows event attendees not in it, the left table (tbl) shows those in it,
 * and each move edits string and tables together. Save validates, then a background worker uploads
 * new files, posts the spot, stores the returned ids and hands the spot back to the owning
 * FormScanSpot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib;
using _31AppsLib.Classes;
using _31AppsLib.Classes.Entity;
using static _31AppsLib.Classes.Entity.HYEnum;
using _31AppsLib.Classes._OAuth;
using _31AppsLib.Classes.UploadHelper;
using Lephone.Data;
using Lephone.Data.Definition;
using Newtonsoft.Json.Linq;
using XPTable.Events;
using XPTable.Editors;
using XPTable.Models;
using XPTable.Renderers;

namespace talvoZo
{
    public class FormSpotEdit : FormBase
    {
        /// <summary>
        /// Must be set before the form loads, since Load reads every field from it; the form edits
        /// this instance in place, so the owner sees the changes.
        /// </summary>
        public CLSpot spot;
        /// <summary>
        /// True when the spot had Id 0 at load; decides whether SaveDone adds a new row to the
        /// owner's table or updates an existing one.
        /// </summary>
        private bool isCreate;
        private IContainer components;
        private Label lblTitle;
        private LinkLabel linkLabelBack;
        private Panel panel1;
        private TextBox txtTitle;
        private Label lblSTitle;
        private TextBox txtNames;
        private Label lblNames;
        private TipTextBox txtPassword;
        private Label lblPassword;
        private TextBox txtId;
        private Label lblId;
        private Panel panel2;
        private Label lblTips;
        private Button btnSave;
        private GroupedComboBox cmbSpotType;
        private Label lblSpotType;
        private Panel panelMore;
        private Label label7;
        private Label label6;
        private Button btnAddFile;
        private Table tblFiles;
        private NumericUpDown txtMaxScanCount;
        private OpenFileDialog openFileDialog;
        private Panel panelUsers;
        private Label label1;
        private RadioButton radioUserTypeAll;
        private Button btnAdd;
        private Button btnReload;
        private LinkLabel linkLabelSearch;
        private ComboBox cmbSearchType;
        private TipTextBox txtSearchKey;
        private Table tblUsers;
        private Label label3;
        private RadioButton radioUserType1;
        private Table tbl;
        private LinkLabel linkLabelClearUsers;
        private Label lblCount;
        /// <summary>
        /// Runs parallel to the rows of tblFiles: index i here is row i there, which
        /// tblFiles_CellClick relies on. Both are appended together in Load and AddFiles.
        /// </summary>
        IList<CLSpotFile> spotFiles = new List<CLSpotFile>();

        /// <summary>
        /// Combo box item whose Value and Display properties are found by name through ValueMember
        /// and DisplayMember in Load.
        /// </summary>
        private class ListItem<TValue, TDisplay>
        {
            public ListItem(TValue value, TDisplay display)
            {
                Value = value;
                Display = display;
            }

            public TValue Value { get; private set; }
            public TDisplay Display { get; private set; }
        }

        public FormSpotEdit()
        {
            InitializeComponent();
            SetupRegion();
        }

        /// <summary>
        /// Runs after Load, so the left table built in Load is cleared and rebuilt here by
        /// ReloadUsers. Selecting search type 0 makes the search default to all attendees.
        /// </summary>
        private void FormSpotEdit_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            cmbSearchType.SelectedIndex = 0;
            if (CLImportUser.GetCount(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId) == 0)
                SyncRemoteUsers();
            else
                ReloadUsers();
        }

        /// <summary>
        /// Override of the base form's hook; rebuilds both attendee tables from the local store.
        /// </summary>
        protected override void SyncUsersDone()
        {
            ReloadUsers();
        }

        /// <summary>
        /// Row.Tag holds the JoinId as a long, which every click handler casts back to find the
        /// user. The sign-in check cell is disabled, so it only displays the state.
        /// </summary>
        private void AddNewRowUsers(CLImportUser user)
        {
            Row row = new Row();
            row.Tag = user.JoinId;
            row.Cells.Add(new Cell(user.RealName));
            row.Cells.Add(new Cell(user.Mobile));
            row.Cells.Add(new Cell(user.UserGroup));
            row.Cells.Add(new Cell(user.Company));
            Cell c = new Cell(string.Empty, user.IsSignIn);
            c.Enabled = false;
            row.Cells.Add(c);
            tblUsers.TableModel.Rows.Add(row);
        }

        public void ReloadUsers()
        {
            ReloadUsers(CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
        }

        /// <summary>
        /// Rebuilds both tables: attendees matching the condition go to the right table unless
        /// their id is in UsersList, while the left table is filled from UsersList in list order,
        /// whatever the condition. Each entry is parsed with long.Parse, so UsersList must hold
        /// only numeric ids. Example: UsersList ",12,34" with matches 12, 34 and 56 puts 56 on the
        /// right and 12 then 34 on the left.
        /// </summary>
        public void ReloadUsers(Condition ck)
        {
            tblUsers.TableModel.Rows.Clear();
            this.users = CLImportUser.Find(ck);
            string[] usersList = new string[] { };
            if (!string.IsNullOrEmpty(spot.UsersList))
                usersList = spot.UsersList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (CLImportUser user in users)
            {
                if (!usersList.Contains(user.JoinId.ToString()))
                    AddNewRowUsers(user);
            }
            tbl.TableModel.Rows.Clear();
            if (usersList.Length > 0)
            {
                foreach (string uid in usersList)
                {
                    CLImportUser u = CLImportUser.FindOne(CK.K["JoinId"] == long.Parse(uid));
                    if (u != null)
                        AddNewRow(u);
                }
            }
            RefreshlblCount();
        }

        /// <summary>
        /// Left-table row; column 2 is the red remove cell that tbl_CellClick reacts to, and Tag
        /// holds the JoinId.
        /// </summary>
        private void AddNewRow(CLImportUser user)
        {
            Row row = new Row();
            row.Tag = user.JoinId;
            row.Cells.Add(new Cell(user.RealName));
            row.Cells.Add(new Cell(user.Mobile));
            Cell deleteCell = new Cell("删除", Color.Red, Color.Transparent, null);
            deleteCell.CellStyle.Alignment = ColumnAlignment.Center;
            row.Cells.Add(deleteCell);
            tbl.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Copies the spot into the inputs, fills the type combo with every ScanSpotType value
        /// using its enum name as text, and shows the files panel only for Event spots and the user
        /// panel only for Shuttle spots.
        /// </summary>
        private void FormSpotEdit_Load(object sender, EventArgs e)
        {
            this.isCreate = spot.Id == 0;
            this.txtTitle.Text = spot.Title;
            this.txtNames.Text = spot.Names;
            this.txtId.Text = spot.LoginId;
            this.txtPassword.Text = spot.Password;
            this.txtMaxScanCount.Value = spot.MaxScanCount;
            if (spot.UsersType == SpotUsersType.Custom)
                radioUserType1.Checked = true;            
            ArrayList list = new ArrayList();
            foreach (int key in Enum.GetValues(typeof(ScanSpotType)))
            {
                list.Add(new ListItem<int, string>(key, Enum.GetName(typeof(ScanSpotType), key)));
            }
            cmbSpotType.ValueMember = "Value";
            cmbSpotType.DisplayMember = "Display";
            cmbSpotType.DataSource = list;

            cmbSpotType.SelectedValue = (int)spot.SpotType;
            if (spot.SpotType != ScanSpotType.Event)
            {
                panelMore.Visible = false;
            }
            if (spot.SpotType != ScanSpotType.Shuttle)
            {
                panelUsers.Visible = false;
            }

            // Builds the column and table models for all three tables; each of cm and tm is
            // reassigned twice, so each table gets its own pair.
            ColumnModel cm = new ColumnModel();
            {
                TableModel tm = new TableModel();
                {
                    tm.RowHeight = 30;
                    this.tblFiles.ColumnModel = cm;
                    this.tblFiles.TableModel = tm;
                    this.tblFiles.CellClick += new CellMouseEventHandler(tblFiles_CellClick);
                    this.tblFiles.AlternatingRowColor = Color.FromArgb(240, 240, 240);
                    this.tblFiles.GridLines = GridLines.Rows;
                    this.tblFiles.GridLineStyle = GridLineStyle.Solid;
                    this.tblFiles.GridColor = Color.FromArgb(200, 200, 200);

                    cm.Columns.Add(new TextColumn("文件名", 470));
                    cm.Columns.Add(new TextColumn("", 60));
                    // Only an existing spot can have stored files; each one is added to spotFiles
                    // and to the table in the same order.
                    if (!isCreate)
                    {
                        IList<CLSpotFile> files = CLSpotFile.Find(CK.K["SpotId"] == spot.SpotId);
                        foreach (CLSpotFile file in files)
                        {
                            Row row = new Row();
                            row.Cells.Add(new Cell(file.FileName) { Editable = false });
                            Cell deleteCell = new Cell("删除", Color.Red, Color.Transparent, null) { Editable = false };
                            deleteCell.CellStyle.Alignment = ColumnAlignment.Center;
                            row.Cells.Add(deleteCell);
                            this.spotFiles.Add(file);
                            tblFiles.TableModel.Rows.Add(row);
                        }
                    }
                    cm = new ColumnModel();
                    tm = new TableModel();
                    tbl.ColumnModel = cm;
                    tbl.TableModel = tm;
                    tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
                    tbl.GridLines = GridLines.Rows;
                    tbl.GridLineStyle = GridLineStyle.Solid;
                    tbl.GridColor = Color.FromArgb(200, 200, 200);
                    tbl.TableModel.RowHeight = 30;
                    tbl.CellClick += tbl_CellClick;
                    cm.Columns.Add(new TextColumn("姓名", 100));
                    cm.Columns.Add(new TextColumn("手机", 100));
                    cm.Columns.Add(new TextColumn("", 90));

                    cm = new ColumnModel();
                    tm = new TableModel();
                    tm.RowHeight = 30;
                    tblUsers.ColumnModel = cm;
                    tblUsers.TableModel = tm; 
                    tblUsers.AlternatingRowColor = Color.FromArgb(240, 240, 240);
                    tblUsers.GridLines = GridLines.Rows;
                    tblUsers.GridLineStyle = GridLineStyle.Solid;
                    tblUsers.GridColor = Color.FromArgb(200, 200, 200);
                    // A double click also raises CellClick, so it moves one attendee only.
                    tblUsers.CellClick += tblUsers_CellClick;
                    cm.Columns.Add(new TextColumn("姓名"));
                    cm.Columns.Add(new TextColumn("手机", 100));
                    cm.Columns.Add(new TextColumn("分组", 80));
                    cm.Columns.Add(new TextColumn("公司", 120));
                    cm.Columns.Add(new CheckBoxColumn("签到", 22));

                    // The user picker starts hidden and is shown only for an existing spot that
                    // already has a UsersList; the radio buttons switch it later.
                    SetUserSelectVisible(false);
                    if (!isCreate && !string.IsNullOrEmpty(spot.UsersList))
                    {
                        string[] usersList = spot.UsersList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string uid in usersList)
                        {
                            CLImportUser u = CLImportUser.FindOne(CK.K["JoinId"] == long.Parse(uid));
                            if (u != null)
                                AddNewRow(u);
                        }
                        if (spot.UsersType == SpotUsersType.Custom)
                            radioUserType1.Checked = true;
                        else
                            radioUserTypeAll.Checked = true;
                        SetUserSelectVisible(true);
                    }
                }
            }
        }

        /// <summary>
        /// Appends ",id", so UsersList starts with a comma. For example "" becomes ",12", then
        /// ",12,34". Readers split with RemoveEmptyEntries, so the empty first entry is ignored.
        /// The row leaves the right table even when the id (a whole entry) was already listed.
        /// </summary>
        private void MoveUserToLeft(int line)
        {
            Row row = tblUsers.TableModel.Rows[line];
            var u = CLImportUser.FindOne(CK.K["JoinId"] == (long)row.Tag);
            if (string.IsNullOrEmpty(spot.UsersList) || !spot.UsersList.Split(',').Contains(u.JoinId.ToString()))
            {
                spot.UsersList += "," + u.JoinId;
                AddNewRow(u);
            }
            tblUsers.TableModel.Rows.RemoveAt(line);
            RefreshlblCount();
        }

        /// <summary>
        /// Column 2 is the remove cell. The id is taken out of UsersList as a whole entry: ",5,57"
        /// minus 5 gives ",57".
        /// </summary>
        void tbl_CellClick(object sender, CellMouseEventArgs e)
        {
            if (e.Column == 2)
            {
                Row row = tbl.TableModel.Rows[e.Row];
                var u = CLImportUser.FindOne(CK.K["JoinId"] == (long)row.Tag);
                spot.UsersList = string.Join(",", spot.UsersList.Split(',').Where(id => id != row.Tag.ToString()).ToArray());
                AddNewRowUsers(u);
                tbl.TableModel.Rows.RemoveAt(e.Row);
                RefreshlblCount();
            }
        }

        /// <summary>
        /// Any click on a right-table row, whatever the column, moves that attendee to the left
        /// table.
        /// </summary>
        void tblUsers_CellClick(object sender, CellMouseEventArgs e)
        {
            MoveUserToLeft(e.Row);
        }

        /// <summary>
        /// Column 1 is the delete cell. A file with FileId above 0 has already been uploaded, so
        /// the server copy is deleted on a worker while the local record is deleted at once.
        /// spotFiles loses the entry before the row is removed, keeping the two aligned by index.
        /// </summary>
        void tblFiles_CellClick(object sender, CellMouseEventArgs e)
        {
            if (e.Column == 1)
            {
                CLSpotFile sf = spotFiles[e.Row];
                if (sf.FileId > 0)
                {
                    BackgroundWorker worker = CreateBackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(worker_DoWorkDeleteFile);
                    worker.RunWorkerAsync(sf.FileId);
                }
                spotFiles.Remove(sf);
                sf.Delete();
                tblFiles.TableModel.Rows.RemoveAt(e.Row);
            }
        }

        /// <summary>
        /// Runs on a worker thread; sends the file id as the "sid" query value in a GET call and
        /// ignores the response.
        /// </summary>
        void worker_DoWorkDeleteFile(object sender, DoWorkEventArgs e)
        {
            KeyValuePair<string, string> param = new KeyValuePair<string, string>("sid", e.Argument.ToString());
            HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/DeleteScanSpotFileHandler.ashx"), HttpMethod.GET, new KeyValuePair<string, string>[] { param }), HttpMethod.GET, new KeyValuePair<string, string>[0]);
        }

        /// <summary>
        /// Title and password must be non-blank after trimming, although the untrimmed text is
        /// saved. More than 10 files are rejected before anything is sent. Choosing all attendees
        /// empties UsersList; choosing a custom list needs at least one id. The fields are copied
        /// into spot before that last check, so a rejected save leaves spot holding the edited
        /// values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtTitle.Text.Trim()) || string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                MessageBox.Show(this, "请输入扫描点的名称和登录密码", "错误");
                return;
            }
            if (spotFiles.Count > 10)
            {
                MessageBox.Show(this, "自动发送的文件数限制为10个，请移除部分文件或将小文件进行压缩合并", "错误");
                return;
            }
            spot.Title = txtTitle.Text;
            spot.Password = txtPassword.Text;
            spot.Names = txtNames.Text;
            spot.SpotType = (ScanSpotType)(int)cmbSpotType.SelectedValue;
            // Reads the NumericUpDown's text, which the designer limits to 0 to 100000 in steps of
            // 10.
            spot.MaxScanCount = int.Parse(txtMaxScanCount.Text);
            if (radioUserTypeAll.Checked)
            {
                spot.UsersType = SpotUsersType.All;
                spot.UsersList = "";
            }
            else
            {
                spot.UsersType = SpotUsersType.Custom;
            }
            if (spot.UsersType == SpotUsersType.Custom && string.IsNullOrEmpty(spot.UsersList))
            {
                MessageBox.Show(this, "使用了包含用户列表却没有选择被包含的用户，请重新选择", "错误");
                return;
            }
            // The worker does the network and database work; ShowLoading runs right after it
            // starts, and SaveDone hides the loading view again.
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
            ShowLoading();
        }

        /// <summary>
        /// Reached through Invoke from the worker, so it runs on the UI thread. The owner must be a
        /// FormScanSpot, because the cast would throw otherwise.
        /// </summary>
        private void SaveDone()
        {
            HideLoading();
            FormScanSpot parent = (FormScanSpot)this.Owner;
            if (this.isCreate)
                parent.AddNewSpotToTable(spot);
            else
                parent.UpdateSpotInTable(spot);
            parent.Show();
            parent.Refresh();
            this.Close();
        }

        /// <summary>
        /// Two phases: upload every file still at FileId 0, then post the spot with the list of
        /// file ids. Any exception in either phase is logged and shown as a network error, and
        /// SaveDone is not called.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                string s;
                JObject json;
                if (spotFiles.Count > 0)
                {
                    string url = OAuthBase.BuildUri("/event/signIn/SaveScanSpotFileHandler.ashx?source=YOUR_APP_ID").AbsoluteUri;
                    worker.ReportProgress(0, "正在上传文件...");
                    foreach (CLSpotFile sf in spotFiles)
                    {
                        // Only files not yet uploaded are sent, each in its own multipart request
                        // with the event and user ids. On success the server's FileId and
                        // FileFullPath are saved locally; on failure FileId stays 0.
                        if (sf.FileId == 0)
                        {
                            UploadFile fd = new UploadFile(sf.FileLocalPath);
                            var nc = new System.Collections.Specialized.NameValueCollection();
                            nc.Add("eid", GlobalCache.CurrentEvent.EventId.ToString());
                            nc.Add("uid", GlobalCache.CurrentUser.UserId.ToString());
                            
                            s = HttpUploadHelper.Upload(url, new UploadFile[] { fd }, nc, worker);
                            json = JObject.Parse(s);
                            if ((bool)json["success"])
                            {
                                sf.FileId = (long)json["data"]["FileId"];
                                sf.FileFullPath = (string)json["data"]["FileFullPath"];
                                sf.Save();
                            }
                        }
                    }
                }
                worker.ReportProgress(0, "正在保存信息...");
                {
                    // Joins the file ids with trailing commas, then drops the last one: ids 7 and
                    // 9 give "7,9," and then "7,9". No files give "", which the length check
                    // leaves as is.
                    var files = spotFiles.Aggregate("", (current, f) => current + (f.FileId + ","));
                    if (files.Length > 0)
                        files = files.Remove(files.Length - 1);
                    KeyValuePair<string, string>[] postData = new KeyValuePair<string, string>[]
                        {
                            new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()),
                            new KeyValuePair<string, string>("sid", spot.SpotId.ToString()),
                            new KeyValuePair<string, string>("Password", spot.Password),
                            new KeyValuePair<string, string>("Title", spot.Title),
                            new KeyValuePair<string, string>("Names", spot.Names),
                            new KeyValuePair<string, string>("SpotType", ((int)spot.SpotType).ToString()),
                            new KeyValuePair<string, string>("MaxScanCount", spot.MaxScanCount.ToString()),
                            new KeyValuePair<string, string>("UsersType", ((int)spot.UsersType).ToString()),
                            new KeyValuePair<string, string>("UsersList", spot.UsersList),
                            new KeyValuePair<string, string>("Files", files),
                        };
                    // The same post data is passed both to build the signed service URI and as the
                    // body of the POST.
                    s = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                                    OAuthBase.BuildUri("/event/signIn/SaveScanSpotHandler.ashx"),
                                    HttpMethod.POST, postData), HttpMethod.POST, postData);
                    json = JObject.Parse(s);
                    // Failure is detected by searching the raw response text for "failure"; the
                    // error message is then read from data.error.
                    if (s.Contains("failure"))
                        ShowMessageBoxInThread((string)json["data"]["error"]);
                    else
                    {
                        // The server's SpotId and LoginId are stored on the spot, and every file
                        // is pointed at that SpotId, which new spots only get here.
                        spot.SpotId = (long)json["data"]["SpotId"];
                        spot.LoginId = (string)json["data"]["LoginId"];
                        spot.Save();
                        if (spotFiles.Count > 0)
                        {
                            foreach (CLSpotFile sf in spotFiles)
                            {
                                sf.SpotId = spot.SpotId;
                                sf.Save();
                            }
                        }
                        this.Invoke(new MethodInvoker(SaveDone));
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.SaveException(ex);
                ShowMessageBoxInThread("网络连接错误，请检查您的网络并重试");
            }
        }

        /// <summary>
        /// Shows the owner again and closes, leaving any changes made to spot in place, since
        /// nothing is reverted.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Owner.Show();
            this.Owner.Refresh();
            this.Close();
        }

        /// <summary>
        /// Enter moves focus to the next control instead of being typed, by sending a Tab key.
        /// </summary>
        private void General_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Keeps the same visibility rule as Load: files panel only for Event, user panel only for
        /// Shuttle.
        /// </summary>
        private void cmbSpotType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int v = (int)cmbSpotType.SelectedValue;
            if (v == (int)ScanSpotType.Event)
                panelMore.Visible = true;
            else
                panelMore.Visible = false;
            if (v == (int)ScanSpotType.Shuttle)
                panelUsers.Visible = true;
            else
                panelUsers.Visible = false;
        }

        /// <summary>
        /// Paths that do not exist are skipped silently. Files above 5242880 bytes (5 × 1024 ×
        /// 1024) are collected and listed in one message at the end. Each accepted file is saved
        /// locally at once with an empty FileFullPath and the spot's current SpotId; the upload
        /// step sends it later because its FileId is still 0. The row shows the full path, while
        /// rows built in Load show only the file name.
        /// </summary>
        private void AddFiles(string[] files)
        {
            IList<string> refused = new List<string>();
            foreach (var file in files)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(file);
                if (fi.Exists)
                {
                    if (fi.Length > 5242880)
                        refused.Add(System.IO.Path.GetFileName(file));
                    else
                    {
                        var sf = CLSpotFile.New;
                        sf.EventId = GlobalCache.CurrentEvent.EventId;
                        sf.FileFullPath = ""; sf.FileLocalPath = file;
                        sf.FileName = System.IO.Path.GetFileName(file);
                        sf.FileSize = fi.Length;
                        sf.SpotId = spot.SpotId;
                        sf.Save();
                        spotFiles.Add(sf);
                        Row row = new Row();
                        row.Cells.Add(new Cell(file) { Editable = false });
                        Cell deleteCell = new Cell("删除", Color.Red, Color.Transparent, null) { Editable = false };
                        deleteCell.CellStyle.Alignment = ColumnAlignment.Center;
                        row.Cells.Add(deleteCell);
                        tblFiles.TableModel.Rows.Add(row);
                    }
                }
            }
            if (refused.Count > 0)
            {
                MessageBox.Show(this, "文件大小限制5M以内，以下文件已被忽略\n" + string.Join("\n", refused.ToArray()), "提示");
            }
        }

        private void tblFiles_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            AddFiles(files);
        }

        /// <summary>
        /// Accepts only file drops, as a copy; DragOver repeats the same test.
        /// </summary>
        private void tblFiles_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void tblFiles_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string[] files = openFileDialog.FileNames;
                AddFiles(files);
            }
        }

        /// <summary>
        /// Shows or hides every control of the custom attendee picker together.
        /// </summary>
        private void SetUserSelectVisible(bool visible)
        {
            this.tbl.Visible = visible;
            this.label1.Visible = visible;
            this.linkLabelClearUsers.Visible = visible;
            this.btnAdd.Visible = visible;
            this.tblUsers.Visible = visible;
            this.txtSearchKey.Visible = visible;
            this.cmbSearchType.Visible = visible;
            this.linkLabelSearch.Visible = visible;
            this.btnReload.Visible = visible;
            this.lblCount.Visible = visible;
        }

        private void radioUserTypeAll_Click(object sender, EventArgs e)
        {
            SetUserSelectVisible(false);
        }

        private void radioUserType1_Click(object sender, EventArgs e)
        {
            SetUserSelectVisible(true);
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            SyncRemoteUsers();
        }

        /// <summary>
        /// Always limited to the current event; search type 1 also requires IsSignIn. The key is
        /// matched with MiddleLike on name, group and company; the three are OR-ed first and then
        /// AND-ed in, because compound &amp;= takes the whole right side.
        /// </summary>
        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Condition ck = CK.K["EventId"] == GlobalCache.CurrentEvent.EventId;
            if (cmbSearchType.SelectedIndex == 1)
                ck &= CK.K["IsSignIn"] == true;
            if (!string.IsNullOrEmpty(txtSearchKey.Text.Trim()))
            {
                ck &= CK.K["RealName"].MiddleLike(txtSearchKey.Text.Trim())
                    | CK.K["UserGroup"].MiddleLike(txtSearchKey.Text.Trim())
                    | CK.K["Company"].MiddleLike(txtSearchKey.Text.Trim());
            }
            ReloadUsers(ck);
        }

        /// <summary>
        /// Moves every checked right-table row to the left table. Walking from the last index down
        /// keeps RemoveAt from shifting rows not yet visited.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            for (int i = tblUsers.TableModel.Rows.Count - 1; i >= 0; i--)
            {
                Row row = tblUsers.TableModel.Rows[i];
                if (row.Cells[0].Checked)
                {
                    var u = CLImportUser.FindOne(CK.K["JoinId"] == (long)row.Tag);
                    if (string.IsNullOrEmpty(spot.UsersList) || !spot.UsersList.Split(',').Contains(u.JoinId.ToString()))
                    {
                        spot.UsersList += "," + u.JoinId;
                        AddNewRow(u);
                    }
                    tblUsers.TableModel.Rows.RemoveAt(i);
                }
            }
        }

        private void txtSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                // Reuses the search handler, which ignores its sender and event arguments, so
                // passing null is enough.
                linkLabelSearch_LinkClicked(null, null);
            }
        }

        /// <summary>
        /// The cleared users are not put back in the right table; they reappear there on the next
        /// ReloadUsers.
        /// </summary>
        private void linkLabelClearUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.tbl.TableModel.Rows.Clear();
            spot.UsersList = "";
        }

        /// <summary>
        /// Selected means rows in the left table, and total adds the right table: 3 left and 17
        /// right show 3 selected out of 20.
        /// </summary>
        private void RefreshlblCount()
        {
            lblCount.Text = string.Format("已选择{0}人，总共{1}人。", this.tbl.RowCount, tbl.RowCount + tblUsers.RowCount);
        }

        private void tblUsers_VisibleChanged(object sender, EventArgs e)
        {
            RefreshlblCount();
        }

        /// <summary>
        /// Disposes the designer component container when disposing managed resources, then lets
        /// the base form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls, adds them to panelMain inherited from
        /// FormBase, and wires the event handlers used above, including Load and Shown.
        /// </summary>
        private void InitializeComponent()
        {
            DataSourceColumnBinder dataSourceColumnBinder1 = new DataSourceColumnBinder();
            DragDropRenderer dragDropRenderer1 = new DragDropRenderer();
            DataSourceColumnBinder dataSourceColumnBinder2 = new DataSourceColumnBinder();
            DragDropRenderer dragDropRenderer2 = new DragDropRenderer();
            DataSourceColumnBinder dataSourceColumnBinder3 = new DataSourceColumnBinder();
            DragDropRenderer dragDropRenderer3 = new DragDropRenderer();
            this.lblTitle = new Label();
            this.linkLabelBack = new LinkLabel();
            this.panel1 = new Panel();
            this.lblSTitle = new Label();
            this.txtTitle = new TextBox();
            this.txtId = new TextBox();
            this.lblId = new Label();
            this.txtPassword = new TipTextBox();
            this.lblPassword = new Label();
            this.txtNames = new TextBox();
            this.lblNames = new Label();
            this.panel2 = new Panel();
            this.lblTips = new Label();
            this.btnSave = new Button();
            this.lblSpotType = new Label();
            this.cmbSpotType = new GroupedComboBox();
            this.panelMore = new Panel();
            this.txtMaxScanCount = new NumericUpDown();
            this.tblFiles = new Table();
            this.btnAddFile = new Button();
            this.label7 = new Label();
            this.label6 = new Label();
            this.openFileDialog = new OpenFileDialog();
            this.panelUsers = new Panel();
            this.lblCount = new Label();
            this.linkLabelClearUsers = new LinkLabel();
            this.label1 = new Label();
            this.radioUserTypeAll = new RadioButton();
            this.btnAdd = new Button();
            this.btnReload = new Button();
            this.linkLabelSearch = new LinkLabel();
            this.cmbSearchType = new ComboBox();
            this.txtSearchKey = new TipTextBox();
            this.tblUsers = new Table();
            this.label3 = new Label();
            this.radioUserType1 = new RadioButton();
            this.tbl = new Table();
            this.panelMain.SuspendLayout();
            this.panelMore.SuspendLayout();
            ((ISupportInitialize)(this.txtMaxScanCount)).BeginInit();
            ((ISupportInitialize)(this.tblFiles)).BeginInit();
            this.panelUsers.SuspendLayout();
            ((ISupportInitialize)(this.tblUsers)).BeginInit();
            ((ISupportInitialize)(this.tbl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelUsers);
            this.panelMain.Controls.Add(this.panelMore);
            this.panelMain.Controls.Add(this.cmbSpotType);
            this.panelMain.Controls.Add(this.lblSpotType);
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.lblTips);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.txtNames);
            this.panelMain.Controls.Add(this.lblNames);
            this.panelMain.Controls.Add(this.txtPassword);
            this.panelMain.Controls.Add(this.lblPassword);
            this.panelMain.Controls.Add(this.txtId);
            this.panelMain.Controls.Add(this.lblId);
            this.panelMain.Controls.Add(this.txtTitle);
            this.panelMain.Controls.Add(this.lblSTitle);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.linkLabelBack);
            this.panelMain.Controls.Add(this.panel1);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("新宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new Point(65, 31);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(127, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "修改签到点信息";
            // 
            // linkLabelBack
            // 
            this.linkLabelBack.AutoSize = true;
            this.linkLabelBack.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelBack.LinkColor = Color.RoyalBlue;
            this.linkLabelBack.Location = new Point(18, 35);
            this.linkLabelBack.Name = "linkLabelBack";
            this.linkLabelBack.Size = new Size(41, 12);
            this.linkLabelBack.TabIndex = 5;
            this.linkLabelBack.TabStop = true;
            this.linkLabelBack.Text = "<<返回";
            this.linkLabelBack.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelBack_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ControlLight;
            this.panel1.Location = new Point(20, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 1);
            this.panel1.TabIndex = 3;
            // 
            // lblSTitle
            // 
            this.lblSTitle.AutoSize = true;
            this.lblSTitle.Location = new Point(107, 85);
            this.lblSTitle.Name = "lblSTitle";
            this.lblSTitle.Size = new Size(65, 12);
            this.lblSTitle.TabIndex = 6;
            this.lblSTitle.Text = "签到点名称";
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtTitle.Location = new Point(178, 80);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(538, 25);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.KeyPress += new KeyPressEventHandler(this.General_KeyPress);
            // 
            // txtId
            // 
            this.txtId.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtId.Location = new Point(178, 118);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new Size(217, 25);
            this.txtId.TabIndex = 9;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new Point(107, 123);
            this.lblId.Name = "lblId";
            this.lblId.Size = new Size(65, 12);
            this.lblId.TabIndex = 8;
            this.lblId.Text = "签到点编号";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new Font("微软雅黑", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.ImeMode = ImeMode.NoControl;
            this.txtPassword.Location = new Point(178, 156);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(217, 27);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.TipColor = Color.Gray;
            this.txtPassword.TipFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.TipText = "密码不能使用中文，6-10个字符";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.General_KeyPress);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(107, 161);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(65, 12);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "签到点密码";
            // 
            // txtNames
            // 
            this.txtNames.Font = new Font("宋体", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtNames.Location = new Point(492, 117);
            this.txtNames.Name = "txtNames";
            this.txtNames.Size = new Size(224, 25);
            this.txtNames.TabIndex = 1;
            this.txtNames.KeyPress += new KeyPressEventHandler(this.General_KeyPress);
            // 
            // lblNames
            // 
            this.lblNames.AutoSize = true;
            this.lblNames.Location = new Point(445, 123);
            this.lblNames.Name = "lblNames";
            this.lblNames.Size = new Size(41, 12);
            this.lblNames.TabIndex = 12;
            this.lblNames.Text = "负责人";
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.ControlLight;
            this.panel2.Location = new Point(78, 198);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(680, 1);
            this.panel2.TabIndex = 4;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.ForeColor = Color.DimGray;
            this.lblTips.Location = new Point(209, 204);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new Size(425, 12);
            this.lblTips.TabIndex = 14;
            this.lblTips.Text = "负责签到人员使用编号及密码登录，只有执行签到的权限，不能进行其他操作。";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.Transparent;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Image = global::talvoZo.Properties.Resources.pic19;
            this.btnSave.Location = new Point(359, 465);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(127, 36);
            this.btnSave.TabIndex = 3;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblSpotType
            // 
            this.lblSpotType.AutoSize = true;
            this.lblSpotType.Location = new Point(421, 160);
            this.lblSpotType.Name = "lblSpotType";
            this.lblSpotType.Size = new Size(65, 12);
            this.lblSpotType.TabIndex = 16;
            this.lblSpotType.Text = "签到点用途";
            // 
            // cmbSpotType
            // 
            this.cmbSpotType.DropDownHeight = 140;
            this.cmbSpotType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSpotType.Font = new Font("新宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cmbSpotType.FormattingEnabled = true;
            this.cmbSpotType.GroupMember = "";
            this.cmbSpotType.IntegralHeight = false;
            this.cmbSpotType.Location = new Point(492, 157);
            this.cmbSpotType.MaxDropDownItems = 12;
            this.cmbSpotType.Name = "cmbSpotType";
            this.cmbSpotType.Size = new Size(224, 24);
            this.cmbSpotType.TabIndex = 17;
            this.cmbSpotType.SelectionChangeCommitted += new EventHandler(this.cmbSpotType_SelectionChangeCommitted);
            // 
            // panelMore
            // 
            this.panelMore.Controls.Add(this.txtMaxScanCount);
            this.panelMore.Controls.Add(this.tblFiles);
            this.panelMore.Controls.Add(this.btnAddFile);
            this.panelMore.Controls.Add(this.label7);
            this.panelMore.Controls.Add(this.label6);
            this.panelMore.Location = new Point(78, 228);
            this.panelMore.Name = "panelMore";
            this.panelMore.Size = new Size(680, 218);
            this.panelMore.TabIndex = 18;
            // 
            // txtMaxScanCount
            // 
            this.txtMaxScanCount.Font = new Font("宋体", 11.25F);
            this.txtMaxScanCount.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtMaxScanCount.Location = new Point(100, 179);
            this.txtMaxScanCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtMaxScanCount.Name = "txtMaxScanCount";
            this.txtMaxScanCount.Size = new Size(120, 25);
            this.txtMaxScanCount.TabIndex = 17;
            // 
            // tblFiles
            // 
            this.tblFiles.AllowDrop = true;
            this.tblFiles.BorderColor = Color.Black;
            this.tblFiles.DataMember = null;
            this.tblFiles.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = Color.Red;
            this.tblFiles.DragDropRenderer = dragDropRenderer1;
            this.tblFiles.GridLinesContrainedToData = false;
            this.tblFiles.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.tblFiles.Location = new Point(100, 15);
            this.tblFiles.Name = "tblFiles";
            this.tblFiles.NoItemsText = "点击添加按钮或者直接拖放文件到此处";
            this.tblFiles.Size = new Size(538, 146);
            this.tblFiles.TabIndex = 16;
            this.tblFiles.UnfocusedBorderColor = Color.Black;
            this.tblFiles.DragEnter += new DragEventHandler(this.tblFiles_DragEnter);
            this.tblFiles.DragOver += new DragEventHandler(this.tblFiles_DragOver);
            this.tblFiles.DragDrop += new DragEventHandler(this.tblFiles_DragDrop);
            // 
            // btnAddFile
            // 
            this.btnAddFile.BackColor = Color.Transparent;
            this.btnAddFile.FlatAppearance.BorderSize = 0;
            this.btnAddFile.FlatStyle = FlatStyle.Flat;
            this.btnAddFile.Image = global::talvoZo.Properties.Resources.h;
            this.btnAddFile.Location = new Point(511, 167);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new Size(127, 36);
            this.btnAddFile.TabIndex = 15;
            this.btnAddFile.UseVisualStyleBackColor = false;
            this.btnAddFile.Click += new EventHandler(this.btnAddFile_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(17, 15);
            this.label7.Name = "label7";
            this.label7.Size = new Size(77, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "自动发送资料";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(17, 184);
            this.label6.Name = "label6";
            this.label6.Size = new Size(77, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "最多扫描人数";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "所有文件|*.*";
            this.openFileDialog.Multiselect = true;
            // 
            // panelUsers
            // 
            this.panelUsers.Controls.Add(this.lblCount);
            this.panelUsers.Controls.Add(this.linkLabelClearUsers);
            this.panelUsers.Controls.Add(this.label1);
            this.panelUsers.Controls.Add(this.radioUserTypeAll);
            this.panelUsers.Controls.Add(this.btnAdd);
            this.panelUsers.Controls.Add(this.btnReload);
            this.panelUsers.Controls.Add(this.linkLabelSearch);
            this.panelUsers.Controls.Add(this.cmbSearchType);
            this.panelUsers.Controls.Add(this.txtSearchKey);
            this.panelUsers.Controls.Add(this.tblUsers);
            this.panelUsers.Controls.Add(this.label3);
            this.panelUsers.Controls.Add(this.radioUserType1);
            this.panelUsers.Controls.Add(this.tbl);
            this.panelUsers.Location = new Point(68, 224);
            this.panelUsers.Name = "panelUsers";
            this.panelUsers.Size = new Size(701, 235);
            this.panelUsers.TabIndex = 19;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(345, 222);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(29, 12);
            this.lblCount.TabIndex = 70;
            this.lblCount.Text = "人数";
            // 
            // linkLabelClearUsers
            // 
            this.linkLabelClearUsers.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.linkLabelClearUsers.AutoSize = true;
            this.linkLabelClearUsers.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelClearUsers.LinkColor = Color.RoyalBlue;
            this.linkLabelClearUsers.Location = new Point(259, 222);
            this.linkLabelClearUsers.Name = "linkLabelClearUsers";
            this.linkLabelClearUsers.Size = new Size(53, 12);
            this.linkLabelClearUsers.TabIndex = 69;
            this.linkLabelClearUsers.TabStop = true;
            this.linkLabelClearUsers.Text = "清空列表";
            this.linkLabelClearUsers.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelClearUsers_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.DimGray;
            this.label1.Location = new Point(8, 222);
            this.label1.Name = "label1";
            this.label1.Size = new Size(245, 12);
            this.label1.TabIndex = 68;
            this.label1.Text = "请从右侧所有参会者名单中添加用户到该列表";
            // 
            // radioUserTypeAll
            // 
            this.radioUserTypeAll.AutoSize = true;
            this.radioUserTypeAll.Checked = true;
            this.radioUserTypeAll.Location = new Point(112, 13);
            this.radioUserTypeAll.Name = "radioUserTypeAll";
            this.radioUserTypeAll.Size = new Size(83, 16);
            this.radioUserTypeAll.TabIndex = 67;
            this.radioUserTypeAll.TabStop = true;
            this.radioUserTypeAll.Text = "所有参会者";
            this.radioUserTypeAll.UseVisualStyleBackColor = true;
            this.radioUserTypeAll.Click += new EventHandler(this.radioUserTypeAll_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new Point(314, 130);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(27, 23);
            this.btnAdd.TabIndex = 66;
            this.btnAdd.Text = "<<";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnReload
            // 
            this.btnReload.FlatStyle = FlatStyle.Flat;
            this.btnReload.Location = new Point(603, 6);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new Size(87, 24);
            this.btnReload.TabIndex = 65;
            this.btnReload.Text = "更新名单";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new EventHandler(this.btnReload_Click);
            // 
            // linkLabelSearch
            // 
            this.linkLabelSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.linkLabelSearch.AutoSize = true;
            this.linkLabelSearch.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabelSearch.LinkColor = Color.RoyalBlue;
            this.linkLabelSearch.Location = new Point(565, 12);
            this.linkLabelSearch.Name = "linkLabelSearch";
            this.linkLabelSearch.Size = new Size(29, 12);
            this.linkLabelSearch.TabIndex = 64;
            this.linkLabelSearch.TabStop = true;
            this.linkLabelSearch.Text = "搜索";
            this.linkLabelSearch.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelSearch_LinkClicked);
            // 
            // cmbSearchType
            // 
            this.cmbSearchType.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSearchType.Font = new Font("新宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cmbSearchType.FormattingEnabled = true;
            this.cmbSearchType.Items.AddRange(new object[] {
            "全部",
            "已签到用户"});
            this.cmbSearchType.Location = new Point(462, 6);
            this.cmbSearchType.Name = "cmbSearchType";
            this.cmbSearchType.Size = new Size(97, 24);
            this.cmbSearchType.TabIndex = 63;
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.txtSearchKey.Font = new Font("新宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.Location = new Point(347, 6);
            this.txtSearchKey.Multiline = true;
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new Size(113, 24);
            this.txtSearchKey.TabIndex = 62;
            this.txtSearchKey.TipColor = Color.DarkGray;
            this.txtSearchKey.TipFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.TipText = "搜索姓名/分组/公司";
            this.txtSearchKey.KeyPress += new KeyPressEventHandler(this.txtSearchKey_KeyPress);
            // 
            // tblUsers
            // 
            this.tblUsers.BorderColor = Color.Black;
            this.tblUsers.DataMember = null;
            this.tblUsers.DataSourceColumnBinder = dataSourceColumnBinder2;
            dragDropRenderer2.ForeColor = Color.Red;
            this.tblUsers.DragDropRenderer = dragDropRenderer2;
            this.tblUsers.EditStartAction = EditStartAction.DoubleClick | EditStartAction.CustomKey;
            this.tblUsers.EnableHeaderContextMenu = false;
            this.tblUsers.GridLinesContrainedToData = false;
            this.tblUsers.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.tblUsers.Location = new Point(347, 37);
            this.tblUsers.Name = "tblUsers";
            this.tblUsers.NoItemsText = "本会议还没有添加参会者名单";
            this.tblUsers.Size = new Size(343, 182);
            this.tblUsers.TabIndex = 61;
            this.tblUsers.UnfocusedBorderColor = Color.Black;
            this.tblUsers.VisibleChanged += new EventHandler(this.tblUsers_VisibleChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("新宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new Point(7, 12);
            this.label3.Name = "label3";
            this.label3.Size = new Size(97, 14);
            this.label3.TabIndex = 60;
            this.label3.Text = "计数人员包含";
            // 
            // radioUserType1
            // 
            this.radioUserType1.AutoSize = true;
            this.radioUserType1.Location = new Point(201, 13);
            this.radioUserType1.Name = "radioUserType1";
            this.radioUserType1.Size = new Size(107, 16);
            this.radioUserType1.TabIndex = 59;
            this.radioUserType1.Text = "仅包含以下人员";
            this.radioUserType1.UseVisualStyleBackColor = true;
            this.radioUserType1.Click += new EventHandler(this.radioUserType1_Click);
            // 
            // tbl
            // 
            this.tbl.BorderColor = Color.Black;
            this.tbl.DataMember = null;
            this.tbl.DataSourceColumnBinder = dataSourceColumnBinder3;
            dragDropRenderer3.ForeColor = Color.Red;
            this.tbl.DragDropRenderer = dragDropRenderer3;
            this.tbl.EditStartAction = EditStartAction.DoubleClick | EditStartAction.CustomKey;
            this.tbl.EnableHeaderContextMenu = false;
            this.tbl.GridLinesContrainedToData = false;
            this.tbl.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.tbl.Location = new Point(10, 37);
            this.tbl.Name = "tbl";
            this.tbl.NoItemsText = "请将需要排除或包含的参会者加入该列表";
            this.tbl.Size = new Size(298, 182);
            this.tbl.TabIndex = 57;
            this.tbl.UnfocusedBorderColor = Color.Black;
            // 
            // FormSpotEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(842, 644);
            this.Name = "FormSpotEdit";
            this.Text = "扫描点信息";
            this.Load += new EventHandler(this.FormSpotEdit_Load);
            this.Shown += new EventHandler(this.FormSpotEdit_Shown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelMore.ResumeLayout(false);
            this.panelMore.PerformLayout();
            ((ISupportInitialize)(this.txtMaxScanCount)).EndInit();
            ((ISupportInitialize)(this.tblFiles)).EndInit();
            this.panelUsers.ResumeLayout(false);
            this.panelUsers.PerformLayout();
            ((ISupportInitialize)(this.tblUsers)).EndInit();
            ((ISupportInitialize)(this.tbl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
