/*
 * Lets the user choose who takes part in one lottery setting: all attendees, all except a list, or
 * only a list. Chosen people sit in the left table tbl, and the event's other imported users sit
 * in the right table tblUsers. Clicking a right row moves it left, and clicking the third cell of
 * a left row moves it back. Each move edits ClLotterySetting.UsersList, a comma-separated string
 * of JoinIds, at once, and ReloadUsers rebuilds both tables from that string. Save settles
 * UsersType and tidies the string; ClLotterySetting and Owner must be set before the form is
 * shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes;
using Lephone.Data.Definition;
using Lephone.Data;
using static _31AppsLib.Classes.Entity.HYEnum;

namespace talvoZo
{
    public partial class FormLotteryUsersList : FormBase
    {
        /// <summary>
        /// Must be assigned before Load runs, because Load reads its Id and UsersList. The form
        /// edits this object in place, and no code here saves it.
        /// </summary>
        public CLLotterySetting ClLotterySetting;
        public FormLotteryUsersList()
        {
            InitializeComponent();
        }

        private void FormLotteryUsersList_Load(object sender, EventArgs e)
        {
            var columnModel = new XPTable.Models.ColumnModel();
            var tableModel = new XPTable.Models.TableModel();
            this.tbl.ColumnModel = columnModel;
            this.tbl.TableModel = tableModel;
            this.tbl.AlternatingRowColor = Color.FromArgb(0xF0, 0xF0, 0xF0);
            this.tbl.GridLines = XPTable.Models.GridLines.Rows;
            this.tbl.GridLineStyle = XPTable.Models.GridLineStyle.Solid;
            this.tbl.GridColor = Color.FromArgb(0xC8, 0xC8, 0xC8);

            tableModel.RowHeight = 30;
            this.tbl.CellClick += new XPTable.Events.CellMouseEventHandler(tbl_CellClick);
            columnModel.Columns.Add(new XPTable.Models.TextColumn("姓名", 100));
            columnModel.Columns.Add(new XPTable.Models.TextColumn("手机", 100));
            // The third column has no header; its cells hold the delete label that tbl_CellClick
            // reacts to at column index 2.
            columnModel.Columns.Add(new XPTable.Models.TextColumn("", 90));

            columnModel = new XPTable.Models.ColumnModel();
            tableModel = new XPTable.Models.TableModel();
            tableModel.RowHeight = 30;
            this.tblUsers.ColumnModel = columnModel;
            this.tblUsers.TableModel = tableModel;
            this.tblUsers.AlternatingRowColor = Color.FromArgb(0xF0, 0xF0, 0xF0);
            this.tblUsers.GridLines = XPTable.Models.GridLines.Rows;
            this.tblUsers.GridLineStyle = XPTable.Models.GridLineStyle.Solid;
            this.tblUsers.GridColor = Color.FromArgb(0xC8, 0xC8, 0xC8);
            this.tblUsers.CellClick += new XPTable.Events.CellMouseEventHandler(tblUsers_CellClick);
            columnModel.Columns.Add(new XPTable.Models.TextColumn("姓名"));
            columnModel.Columns.Add(new XPTable.Models.TextColumn("手机", 100));
            columnModel.Columns.Add(new XPTable.Models.TextColumn("分组", 80));
            columnModel.Columns.Add(new XPTable.Models.TextColumn("公司", 120));
            columnModel.Columns.Add(new XPTable.Models.CheckBoxColumn("签到", 22));

            // Selection controls start hidden to match the designer's default, the all-attendees
            // radio button. Only a saved setting (Id above zero) with a non-empty list switches
            // the form to exclude or restrict mode.
            SetUserSelectVisible(false);
            if (ClLotterySetting.Id > 0 && !string.IsNullOrEmpty(ClLotterySetting.UsersList))
            {
                // RemoveEmptyEntries drops the blank entry left by the leading comma that
                // MoveUserToLeft writes, so ",5,7" gives 5 and 7. long.Parse throws on any entry
                // that is not a number.
                var joinIds = ClLotterySetting.UsersList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in joinIds)
                {
                    // Shown later calls ReloadUsers, which clears tbl and refills it the same way,
                    // so this fill only shows until then.
                    var user = CLImportUser.FindOne(CLImportUser.Column.JoinId == long.Parse(item));
                    // An id whose user is not found stays in UsersList but gets no row.
                    if (user != null)
                        AddNewRow(user);
                }
                if (ClLotterySetting.UsersType == LotteryUsersType.Restrict)
                    radioUserType1.Checked = true;
                else
                    radioUserType0.Checked = true;
                SetUserSelectVisible(true);
            }
        }
        /// <summary>
        /// Moves row line of tblUsers into the chosen list: it appends the JoinId to UsersList with
        /// a leading comma and adds a left row. An id already in the list is not added twice, but
        /// its right row is still removed.
        /// </summary>
        private void MoveUserToLeft(int line)
        {
            var row = tblUsers.TableModel.Rows[line];
            var user = CLImportUser.FindOne(CLImportUser.Column.JoinId == (long)row.Tag);
            //可以不做这个判断，应为不会存在重复，本意是为了清空tblUsers里的重复记录，因为依赖随机抽取数据，有时候本列表不会刷新。
            if (string.IsNullOrEmpty(ClLotterySetting.UsersList) || !ClLotterySetting.UsersList.Split(',').Contains(user.JoinId.ToString())) 
            {
                ClLotterySetting.UsersList += "," + user.JoinId;
                AddNewRow(user);
            }
            tblUsers.TableModel.Rows.RemoveAt(line);
            RefreshlblCount();
        }

        void tblUsers_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            MoveUserToLeft(e.Row);
        }

        /// <summary>
        /// Only the third column acts. The JoinId is filtered out of UsersList, and empty entries
        /// go with it, so ",5,7" minus 5 gives "7". The user then goes back to the right table and
        /// the left row is removed.
        /// </summary>
        void tbl_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            if (e.Column == 2)
            {
                var row = tbl.TableModel.Rows[e.Row];
                var user = CLImportUser.FindOne(CLImportUser.Column.JoinId == (long)row.Tag);
                var removedId = row.Tag.ToString();
                ClLotterySetting.UsersList = string.Join(",", ClLotterySetting.UsersList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Where(id => id != removedId).ToArray());
                AddNewRowUsers(user);
                tbl.TableModel.Rows.RemoveAt(e.Row);
                RefreshlblCount();
            }
        }

        void tblUsers_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            MoveUserToLeft(e.Row);
        }

        /// <summary>
        /// If the current event has no imported users yet, a remote sync runs first; otherwise the
        /// tables reload straight from local data. SyncUsersDone, below, reloads after a sync.
        /// </summary>
        private void FormLotteryUsersList_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            cmbSearchType.SelectedIndex = 0;
            if (CLImportUser.GetCount(CLImportUser.Column.EventId == GlobalCache.CurrentEvent.EventId) == 0)
                SyncRemoteUsers();
            else
                ReloadUsers();
        }

        protected override void SyncUsersDone()
        {
            ReloadUsers();
        }

        /// <summary>
        /// Adds a user to the right table with the JoinId in the row Tag, which the click handlers
        /// read back as a long. The sign-in checkbox is disabled so it only shows the flag.
        /// </summary>
        private void AddNewRowUsers(CLImportUser user)
        {
            var row = new XPTable.Models.Row();
            row.Tag = user.JoinId;
            row.Cells.Add(new XPTable.Models.Cell(user.RealName));
            row.Cells.Add(new XPTable.Models.Cell(user.Mobile));
            row.Cells.Add(new XPTable.Models.Cell(user.UserGroup));
            row.Cells.Add(new XPTable.Models.Cell(user.Company));
            var cell = new XPTable.Models.Cell("", user.IsSignIn);
            cell.Enabled = false;
            row.Cells.Add(cell);
            tblUsers.TableModel.Rows.Add(row);
        }
        public void ReloadUsers()
        {
            ReloadUsers(CLImportUser.Column.EventId == GlobalCache.CurrentEvent.EventId);
        }
        /// <summary>
        /// Rebuilds both tables. The right one gets the users matching ck, minus any whose JoinId
        /// is in UsersList. The left one comes from UsersList alone, so a search narrows only the
        /// right table. Ids are compared as strings, so UsersList entries must match how
        /// long.ToString writes them.
        /// </summary>
        public void ReloadUsers(Condition ck)
        {
            tblUsers.TableModel.Rows.Clear();
            this.users = CLImportUser.Find(ck);
            string[] joinIds = new string[0];
            //把已添加到列表中的用户排除
            if (!string.IsNullOrEmpty(ClLotterySetting.UsersList))
            {
                joinIds = ClLotterySetting.UsersList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            foreach (var user in users)
            {
                if (!joinIds.Contains(user.JoinId.ToString()))
                    AddNewRowUsers(user);
            }

            //排除和包含的列表
            tbl.TableModel.Rows.Clear();
            if (joinIds.Length > 0)
            {
                foreach (var item in joinIds)
                {
                    var user = CLImportUser.FindOne(CLImportUser.Column.JoinId == long.Parse(item));
                    if (user != null)
                        AddNewRow(user);
                }
            }
            RefreshlblCount();
        }

        /// <summary>
        /// Builds a left-table row; its red, centered third cell is what tbl_CellClick treats as
        /// the remove button.
        /// </summary>
        private void AddNewRow(CLImportUser user)
        {
            XPTable.Models.Row row = new XPTable.Models.Row();
            row.Tag = user.JoinId;
            row.Cells.Add(new XPTable.Models.Cell(user.RealName));
            row.Cells.Add(new XPTable.Models.Cell(user.Mobile));
            var cell = new XPTable.Models.Cell("删除", Color.Red, Color.Transparent, null);
            cell.CellStyle.Alignment = XPTable.Models.ColumnAlignment.Center;
            row.Cells.Add(cell);
            tbl.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// The all-attendees choice is stored as ExcludeUsers with an empty list, so nobody is
        /// excluded. Otherwise the radio picks the type and the list is rewritten without empty
        /// entries, so ",5,7" becomes "5,7". A Restrict type with an empty list shows a message and
        /// keeps the form open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (radioUserTypeAll.Checked)
            {
                ClLotterySetting.UsersType = LotteryUsersType.ExcludeUsers;
                ClLotterySetting.UsersList = "";
            }
            else
            {
                ClLotterySetting.UsersType = radioUserType0.Checked ? LotteryUsersType.ExcludeUsers : LotteryUsersType.Restrict;
                if (!string.IsNullOrEmpty(ClLotterySetting.UsersList))
                {
                    ClLotterySetting.UsersList = string.Join(",", ClLotterySetting.UsersList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            if (ClLotterySetting.UsersType == LotteryUsersType.Restrict && string.IsNullOrEmpty(ClLotterySetting.UsersList))
            {
                MessageBox.Show(this, "您选择了仅包含指定的用户列表，请至少添加一个参与抽奖的用户");
                return;
            }            
            Owner.Show();
            Owner.Refresh();
            Close();
            
        }

        /// <summary>
        /// Closes without touching UsersType; edits already made to UsersList by the moves stay in
        /// ClLotterySetting.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Owner.Show();
            Owner.Refresh();
            Close();            
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            SyncRemoteUsers();
        }

        /// <summary>
        /// The filter always keeps the current event. It adds signed-in users only when the second
        /// search type is picked. A non-blank key adds a substring match on name, group or company;
        /// mobile is not searched.
        /// </summary>
        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Condition ck = CLImportUser.Column.EventId == GlobalCache.CurrentEvent.EventId;
            if (cmbSearchType.SelectedIndex == 1)
                ck = ck && CLImportUser.Column.IsSignIn == true;
            if (!string.IsNullOrEmpty(txtSearchKey.Text.Trim()))
            {
                Condition keyCondition = CLImportUser.Column.RealName.MiddleLike(txtSearchKey.Text.Trim()) || CLImportUser.Column.UserGroup.MiddleLike(txtSearchKey.Text.Trim()) || CLImportUser.Column.Company.MiddleLike(txtSearchKey.Text.Trim());
                ck = ck && keyCondition;
            }
            this.ReloadUsers(ck);
        }

        private void txtSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The search box is multiline, so Enter is marked handled to keep a line break out of
            // it and runs the search instead.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                linkLabelSearch_LinkClicked(null, null);
            }
        }

        private void radioUserTypeAll_CheckedChanged(object sender, EventArgs e)
        {
            SetUserSelectVisible(false);
        }
        private void radioUserType0_CheckedChanged(object sender, EventArgs e)
        {
            SetUserSelectVisible(true);
        }

        private void radioUserType1_CheckedChanged(object sender, EventArgs e)
        {
            SetUserSelectVisible(true);
        }
        /// <summary>
        /// Shows or hides every list-picking control together. Hiding does not clear UsersList, but
        /// Save empties it when all attendees is chosen.
        /// </summary>
        private void SetUserSelectVisible(bool visible)
        {
            tbl.Visible = visible;
            lblTips.Visible = visible;
            btnAdd.Visible = visible;
            tblUsers.Visible = visible;
            txtSearchKey.Visible = visible;
            cmbSearchType.Visible = visible;
            linkLabelSearch.Visible = visible;
            btnReload.Visible = visible;
            lblCount.Visible = visible;
        }

        /// <summary>
        /// The total counts both tables, so with 3 chosen and 10 on the right it reads 3 selected
        /// of 13. Under a search filter the right count, and so the total, covers only matching
        /// users.
        /// </summary>
        private void RefreshlblCount()
        {
            lblCount.Text = string.Format("已选择{0}人，总共{1}人。", tbl.RowCount, tbl.RowCount + tblUsers.RowCount);
        }

        /// <summary>
        /// Keeps the count current whenever SetUserSelectVisible shows or hides the right table.
        /// </summary>
        private void tblUsers_VisibleChanged(object sender, EventArgs e)
        {
            RefreshlblCount();
        }

    }
}
