/*
 * Second step of a user import: the user maps each column of a chosen CSV or Excel file to a
 * system field, and the rows are then imported as attendees of the current event or used to update
 * existing ones. On Shown, the file's header row fills a table whose combo column offers the
 * titles built by SetupTitles; a title is preselected when a header equals it exactly.
 * btnNext_Click turns the table into 1-based column positions in a CLImportFields model, checks
 * the required fields and hands the model to a background worker. worker_DoWork builds a
 * CLImportUser per data row, posts it to the server, saves it locally when accepted and finally
 * calls LoadDone on the UI thread. FileName must be set before the form is shown, because both
 * Shown and the worker read it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using talvoZo.Properties;
using System.IO;
using _31AppsLib.Classes;
using Newtonsoft.Json;
using _31AppsLib.Classes.Entity;
using Lephone.Data.Definition;
using Lephone.Data;
using _31AppsLib.Classes._OAuth;
using Newtonsoft.Json.Linq;
using ExcelLibrary.SpreadSheet;
using System.Linq;
using System.Drawing;

namespace talvoZo
{
    public partial class FormImportFields : FormBase
    {
        /// <summary>
        /// Titles offered in the mapping combo: 23 fixed titles, starting with the ignore entry at
        /// index 0, followed by 10 custom-field titles. This gives 33 entries.
        /// </summary>
        string[] allFields;
        /// <summary>
        /// The fixed titles except the pay-time one. In Excel mode, a row mapped to one of these
        /// has its date checkbox disabled, so only pay time, custom fields and unmapped rows can be
        /// read as dates.
        /// </summary>
        string[] noneDateTitles;
        /// <summary>
        /// Rebuilds both title arrays from the current event's custom field names. It runs from the
        /// constructor and again on every visibility change, so names edited in the custom-names
        /// form appear once this form is shown again. Rows already in the table keep the text they
        /// had.
        /// </summary>
        private void SetupTitles()
        {
            // Each entry ends with ';' so the custom titles can be appended directly. The trailing
            // empty piece is dropped by RemoveEmptyEntries in the Split below.
            string titles = "忽略;姓名;Email;手机;性别;年龄;电话;传真;公司;部门;职位;行业;省;市;地址;邮编;MSN;QQ;是否付款;付款时间;付款金额;用户分组;备注;";
            // Without a saved names record, all ten custom fields fall back to their numbered
            // default titles (the else branch).
            CLEventCustomFieldNames names = CLEventCustomFieldNames.FindOne(CLEventCustomFieldNames._.EventId == GlobalCache.CurrentEvent.EventId);
            if(names != null)
            {
                // An empty custom name falls back to the numbered default title, so
                // btnNext_Click's switch can still recognise that field by its default title.
                titles += string.IsNullOrEmpty(names.Field0Name) ? "自定义字段0;" : names.Field0Name + ";";
                titles += string.IsNullOrEmpty(names.Field1Name) ? "自定义字段1;" : names.Field1Name + ";";
                titles += string.IsNullOrEmpty(names.Field2Name) ? "自定义字段2;" : names.Field2Name + ";";
                titles += string.IsNullOrEmpty(names.Field3Name) ? "自定义字段3;" : names.Field3Name + ";";
                titles += string.IsNullOrEmpty(names.Field4Name) ? "自定义字段4;" : names.Field4Name + ";";
                titles += string.IsNullOrEmpty(names.Field5Name) ? "自定义字段5;" : names.Field5Name + ";";
                titles += string.IsNullOrEmpty(names.Field6Name) ? "自定义字段6;" : names.Field6Name + ";";
                titles += string.IsNullOrEmpty(names.Field7Name) ? "自定义字段7;" : names.Field7Name + ";";
                titles += string.IsNullOrEmpty(names.Field8Name) ? "自定义字段8;" : names.Field8Name + ";";
                titles += string.IsNullOrEmpty(names.Field9Name) ? "自定义字段9;" : names.Field9Name + ";";
            }
            else
            {
                // The same ten default titles that the per-field fallbacks above produce when
                // every name is empty.
                titles += "自定义字段0;自定义字段1;自定义字段2;自定义字段3;自定义字段4;自定义字段5;自定义字段6;自定义字段7;自定义字段8;自定义字段9;";
            }
            // Order matters: allFields[0] is the ignore entry, which tbl_BeginEditing lets several
            // rows share.
            allFields = titles.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			// Split here keeps empty entries, but the literal has no trailing ';', so no empty
			// title ends up in the list. A blank (unmapped) row is therefore not in
			// noneDateTitles, and its date checkbox stays enabled.
			noneDateTitles =  "忽略;姓名;Email;手机;性别;年龄;电话;传真;公司;部门;职位;行业;省;市;地址;邮编;MSN;QQ;是否付款;付款金额;用户分组;备注".Split(new char[] { ';' } );
        }
        /// <summary>
        /// Path of the file chosen in the previous step. Its extension alone picks the CSV or .xls
        /// path; any other extension, including an empty one, makes Shown report a format error and
        /// close the form.
        /// </summary>
        public string FileName = "";
        /// <summary>
        /// The titles have to exist before Shown builds the table and preselects combo values from
        /// allFields.
        /// </summary>
        public FormImportFields()
        {
            InitializeComponent();
            SetupRegion();
            SetupTitles();
        }

        /// <summary>
        /// Goes back to the file-selection step under the same owner, then closes this form; the
        /// current mappings are discarded.
        /// </summary>
        private void linkLabelBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormImportUsers frm = new FormImportUsers();
            frm.Show(Owner);
            Close();
        }
        /// <summary>
        /// Copied from chkUpdate on the UI thread in btnNext_Click and then read by the worker. In
        /// update mode, an existing user is looked up by mobile, and unmapped fields keep their
        /// stored values instead of being reset to defaults.
        /// </summary>
        bool JustUpdate = false;
        /// <summary>
        /// Set in Shown when an .xls file is loaded. It tells tbl_EditingStopped that column 3 (the
        /// date checkbox) exists.
        /// </summary>
        bool IsExcelFile = false;
        /// <summary>
        /// Converts the mapping table into column positions. Table row i stands for the (i+1)th
        /// column of the file, so a title chosen in row 0 gives position 1. The checks below treat
        /// 0 as unmapped. Titles that match no case, such as blank or the ignore entry, set
        /// nothing.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            CLImportFields model = CLImportFields.New;
            CLEventCustomFieldNames names = CLEventCustomFieldNames.FindOne(CLEventCustomFieldNames._.EventId == GlobalCache.CurrentEvent.EventId);
            // If two rows carry the same title, the later row's position overwrites the earlier
            // one, because the loop runs in row order.
            for(int i = 0; i < tbl.TableModel.Rows.Count; i++)
            {
                XPTable.Models.Row r = tbl.TableModel.Rows[i];
                // Column 2 holds the chosen system title; both the switch and the custom-name
                // check below compare it as exact text.
                string title = r.Cells[2].Text;
                switch(title)
                {
                    case "姓名": model.RealNamePos = i + 1; break;
                    case "Email": model.EmailPos = i + 1; break;
                    case "手机": model.MobilePos = i + 1; break;
                    case "性别": model.SexPos = i + 1; break;
                    case "年龄": model.AgePos = i + 1; break;
                    case "电话": model.PhonePos = i + 1; break;
                    case "传真": model.FaxPos = i + 1; break;
                    case "公司": model.CompanyPos = i + 1; break;
                    case "部门": model.DepartmentPos = i + 1; break;
                    case "职位": model.PosStatusPos = i + 1; break;
                    case "行业": model.IndustriesPos = i + 1; break;
                    case "省": model.ProvincePos = i + 1; break;
                    case "市": model.CityPos = i + 1; break;
                    case "地址": model.AddressPos = i + 1; break;
                    case "邮编": model.ZipcodePos = i + 1; break;
                    case "MSN": model.MSNPos = i + 1; break;
                    case "QQ": model.QQPos = i + 1; break;
                    case "是否付款": model.IsPaidPos = i + 1; break;
                    case "付款时间": model.PayTimePos = i + 1; break;
                    case "付款金额": model.PayMoneyPos = i + 1; break;
                    // This position is stored in UserGroup rather than in a field ending in Pos;
                    // the worker reads it under that name.
                    case "用户分组": model.UserGroup = i + 1; break;
                    case "备注": model.MemoPos = i + 1; break;
                    case "自定义字段0": model.Field0Pos = i + 1; break;
                    case "自定义字段1": model.Field1Pos = i + 1; break;
                    case "自定义字段2": model.Field2Pos = i + 1; break;
                    case "自定义字段3": model.Field3Pos = i + 1; break;
                    case "自定义字段4": model.Field4Pos = i + 1; break;
                    case "自定义字段5": model.Field5Pos = i + 1; break;
                    case "自定义字段6": model.Field6Pos = i + 1; break;
                    case "自定义字段7": model.Field7Pos = i + 1; break;
                    case "自定义字段8": model.Field8Pos = i + 1; break;
                    case "自定义字段9": model.Field9Pos = i + 1; break;
                }
                if(names != null && title != "")
                {
                    // Custom fields can be picked under their custom names, which the switch above
                    // cannot know, so they are matched here in Field0 to Field9 order. If two
                    // custom names are equal, the lower-numbered field takes the column. An
                    // unmapped row (blank title) matches no name, not even one stored empty.
                    if (title == names.Field0Name) model.Field0Pos = i + 1;
                    else if (title == names.Field1Name) model.Field1Pos = i + 1;
                    else if (title == names.Field2Name) model.Field2Pos = i + 1;
                    else if (title == names.Field3Name) model.Field3Pos = i + 1;
                    else if (title == names.Field4Name) model.Field4Pos = i + 1;
                    else if (title == names.Field5Name) model.Field5Pos = i + 1;
                    else if (title == names.Field6Name) model.Field6Pos = i + 1;
                    else if (title == names.Field7Name) model.Field7Pos = i + 1;
                    else if (title == names.Field8Name) model.Field8Pos = i + 1;
                    else if (title == names.Field9Name) model.Field9Pos = i + 1;
                }
            }
            // Captured here, before the worker starts, so the worker reads a fixed value and does
            // not touch the checkbox from its thread.
            JustUpdate = chkUpdate.Checked;
            if (JustUpdate)
            {
                // Update mode finds users by mobile, so only the mobile column is required; the
                // name may stay unmapped and then keeps its stored value.
                if (model.MobilePos == 0)
                {
                    MessageBox.Show(this, "手机号必须进行匹配", "提示");
                    return;
                }
            }
            else if(model.RealNamePos == 0 || model.MobilePos == 0)
            {
                MessageBox.Show(this, "姓名和手机必须进行匹配", "提示");
                return;
            }

            // CreateBackgroundWorker comes from FormBase. The model travels as the DoWork
            // argument, while FileName and JustUpdate are read from fields.
            BackgroundWorker worker = CreateBackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync(model);
            
            // The loading indicator is shown after the worker has started; LoadDone hides it again
            // on the UI thread.
            ShowLoading();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke at the end of worker_DoWork. It passes the summary
        /// line and the per-row error lines to the result form, which gets this form's owner, then
        /// closes this form.
        /// </summary>
        private void LoadDone(string result, List<string> errors)
        {
            HideLoading();
            FormImportResult frm = new FormImportResult();
            frm.result = result;
            frm.errors = errors;
            frm.Show(Owner);
            Close();
        }
        /// <summary>
        /// Maps free text to a sex code by substring: 1 when it contains "男" or "先生", 2 when it
        /// contains "女" or "小姐", otherwise 0. The first pair is tested first, so text containing
        /// both gives 1.
        /// </summary>
        private int GetSex(string sex)
        {
            if (sex.IndexOf("男") >= 0 || sex.IndexOf("先生") >= 0)
            {
                return 1;
            }
            else if (sex.IndexOf("女") >= 0 || sex.IndexOf("小姐") >= 0)
            {
                return 2;
            }
            return 0;
        }
        /// <summary>
        /// Strips "岁" and surrounding spaces and then parses, so "25岁" gives 25. Anything that does
        /// not parse as an int gives 0.
        /// </summary>
        private int GetAge(string age)
        {
            // Trim runs after the removal, so a space before the removed unit is dropped as well.
            age = age.Replace("岁", "").Trim();
            int i = 0;
            if (int.TryParse(age, out i))
            {
                return i;
            }
            return 0;
        }
        /// <summary>
        /// Finds an industry code by substring in either direction, so "IT" matches a longer listed
        /// name that contains it, and a longer cell text matches a listed name it contains. The
        /// first entry in the dictionary's enumeration order wins. No match gives 0.
        /// </summary>
        private int GetIndustry(string str)
        {
            // This guard is needed because IndexOf with an empty string returns 0, which would
            // match the very first entry.
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            foreach (KeyValuePair<int, string> entry in HYEnum.Industries)
            {
                // Two-way containment: the listed name containing the cell text, or the cell text
                // containing the listed name.
                if (entry.Value.IndexOf(str) >= 0 || str.IndexOf(entry.Value) >= 0)
                {
                    return entry.Key;
                }
            }
            return 0;
        }
        /// <summary>
        /// Same two-way substring lookup as GetIndustry, over the department list. Empty text or no
        /// match gives 0.
        /// </summary>
        private int GetDepartment(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            foreach (KeyValuePair<int, string> entry in HYEnum.Departments)
            {
                if (entry.Value.IndexOf(str) >= 0 || str.IndexOf(entry.Value) >= 0)
                {
                    return entry.Key;
                }
            }
            return 0;
        }
        /// <summary>
        /// Position lookup: an exact match against a listed name comes first, then the same two-way
        /// substring scan used for industries. Empty text or no match gives 0.
        /// </summary>
        private int GetPosStatus(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            // A listed name itself wins: "经理" is also part of "副总经理", which comes first.
            if (HYEnum.PosStatuses.ContainsValue(str))
            {
                return HYEnum.PosStatuses.First(p => p.Value == str).Key;
            }
            // Reached only when no listed name equals the text exactly. From here the first entry
            // that contains the text, or is contained in it, wins.
            foreach (KeyValuePair<int, string> entry in HYEnum.PosStatuses)
            {
                if (entry.Value.IndexOf(str) >= 0 || str.IndexOf(entry.Value) >= 0)
                {
                    return entry.Key;
                }
            }
            return 0;
        }
        /// <summary>
        /// Province code by two-way substring match, so a short form of a name and a name with an
        /// added suffix both find the listed name. The first match wins; empty text or no match
        /// gives 0.
        /// </summary>
        private int GetProvince(string province)
        {
            if (string.IsNullOrEmpty(province))
            {
                return 0;
            }
            foreach (KeyValuePair<int, string> entry in HYEnum.Provinces)
            {
                if (entry.Value.IndexOf(province) >= 0 || province.IndexOf(entry.Value) >= 0)
                {
                    return entry.Key;
                }
            }
            return 0;
        }
        /// <summary>
        /// Searches the cities of every province in turn and returns the first two-way substring
        /// match. The province column plays no part, so a city name listed under several provinces
        /// resolves to the first province enumerated.
        /// </summary>
        private int GetCity(string city)
        {
            if (string.IsNullOrEmpty(city))
            {
                return 0;
            }
            // Each value of HYEnum.Cities is itself a collection of code-to-name entries for one
            // province.
            foreach (var provinceCities in HYEnum.Cities)
            {
                foreach(var entry in provinceCities.Value)
                {
                    if (entry.Value.IndexOf(city) >= 0 || city.IndexOf(entry.Value) >= 0)
                    {
                        return entry.Key;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Only "是" or any casing of "yes" counts as paid; any other text, including an empty cell,
        /// gives false.
        /// </summary>
        private bool GetIsPaid(string str)
        {
            if (str == "是" || str.ToUpper() == "YES")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Parses with DateTime.TryParse, so the accepted formats depend on the current culture.
        /// </summary>
        private DateTime GetPayTime(string str)
        {
            DateTime dt;
            if (DateTime.TryParse(str, out dt))
            {
                return dt;
            }
            // An unparseable pay time becomes the current time, not an empty value.
            return DateTime.Now;
        }
        /// <summary>
        /// Parses the pay amount; text that is not a plain decimal for the current culture gives 0.
        /// </summary>
        private decimal GetPayMoney(string str)
        {
            decimal dec;
            if (decimal.TryParse(str, out dec))
            {
                return dec;
            }
            return 0;
        }
        /// <summary>
        /// Strips the count units "人" and "位" before parsing, so "3人" gives 3. Anything unparseable
        /// gives 1, the same default used when the column is unmapped.
        /// </summary>
        private int GetBuyCount(string str)
        {
            str = str.Replace("人", "").Replace("位", "");
            int i = 0;
            if (int.TryParse(str, out i))
            {
                return i;
            }
            return 1;
        }

        /// <summary>
        /// Runs on the worker thread. Every data row is counted in total, even when it is skipped
        /// or fails. Each row is turned into a CLImportUser and posted to the server; the result
        /// only reaches the UI through the closing Invoke.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string action = JustUpdate ? "更新" : "导入";
            worker.ReportProgress(0, "正在" + action + "...");
            CLImportFields model = (CLImportFields)e.Argument;
            // The extension check is case-insensitive, so ".CSV" and ".XLS" work too. Any other
            // extension processes no rows and reports zero of each.
            string ext = Path.GetExtension(FileName).ToLower();
            int total = 0;
            int success = 0;
            var errors = new List<string>();
            if (ext == ".csv")
            {
                // CSV files are read as GBK text, matching the reader used in Shown.
                StreamReader sr = new StreamReader(FileName, System.Text.Encoding.GetEncoding("gbk"));
                CSVReader cr = new CSVReader(sr);
                // This first read consumes the header row that Shown used for the mapping table.
                var row = cr.ReadRow();

                while (true)
                {
                    row = cr.ReadRow();
                    // Reading stops at the end of the file, but also at the first row with one
                    // cell or none, such as a blank line. Rows after such a line are not imported.
                    if (row == null || row.Count <= 1)
                    {
                        break;
                    }
                    // total is incremented before any skip or failure, so it also serves as the
                    // 1-based data-row number in the error messages.
                    total++;
                    worker.ReportProgress(0, string.Format("正在" + action + "第{0}行...", total));
                    try
                    {
                        // A row shorter than the mapped position gives an empty mobile. In update
                        // mode that row is then skipped.
                        var mobile = (model.MobilePos > 0 && row.Count >= model.MobilePos) ? row[model.MobilePos - 1].ToString() : string.Empty;
                        CLImportUser user;
                        // In update mode the row must name a user that already exists for this
                        // event with the same mobile; otherwise the row is skipped with no error
                        // line. The continue inside try still goes on to the next row.
                        if (JustUpdate)
                        {
                            if (string.IsNullOrEmpty(mobile))
                            {
                                continue;
                            }
                            user = CLImportUser.FindOne(CLImportUser._.EventId == GlobalCache.CurrentEvent.EventId && CLImportUser._.Mobile == mobile);
                            if (user == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // In import mode, each row starts from a new record stamped with the
                            // current time and event.
                            user = CLImportUser.New;
                            user.AddTime = DateTime.Now;
                            user.EventId = GlobalCache.CurrentEvent.EventId;
                        }

                        // Every field follows one rule: a mapped column that exists in this row
                        // overwrites the field. Otherwise update mode keeps the stored value and
                        // import mode uses a default (empty, 0, false, now or 1). A row too short
                        // for a mapped column is therefore treated as unmapped for that field.
                        user.RealName = (model.RealNamePos > 0 && row.Count >= model.RealNamePos) ? row[model.RealNamePos - 1].ToString() : (JustUpdate ? user.RealName : string.Empty);
                        user.Sex = (model.SexPos > 0 && row.Count >= model.SexPos) ? GetSex(row[model.SexPos - 1].ToString()) : (JustUpdate ? user.Sex : 0);
                        user.Age = (model.AgePos > 0 && row.Count >= model.AgePos) ? GetAge(row[model.AgePos - 1].ToString()) : (JustUpdate ? user.Age : 0);
                        user.Email = (model.EmailPos > 0 && row.Count >= model.EmailPos) ? row[model.EmailPos - 1].ToString() : (JustUpdate ? user.Email : string.Empty);
                        user.Phone = (model.PhonePos > 0 && row.Count >= model.PhonePos) ? row[model.PhonePos - 1].ToString() : (JustUpdate ? user.Phone : string.Empty);
                        user.Fax = (model.FaxPos > 0 && row.Count >= model.FaxPos) ? row[model.FaxPos - 1].ToString() : (JustUpdate ? user.Fax : string.Empty);
                        user.Mobile = (model.MobilePos > 0 && row.Count >= model.MobilePos) ? row[model.MobilePos - 1].ToString() : (JustUpdate ? user.Mobile : string.Empty);
                        user.QQ = (model.QQPos > 0 && row.Count >= model.QQPos) ? row[model.QQPos - 1].ToString() : (JustUpdate ? user.QQ : string.Empty);
                        user.MSN = (model.MSNPos > 0 && row.Count >= model.MSNPos) ? row[model.MSNPos - 1].ToString() : (JustUpdate ? user.MSN : string.Empty);

                        user.Province = (model.ProvincePos > 0 && row.Count >= model.ProvincePos) ? GetProvince(row[model.ProvincePos - 1].ToString()) : (JustUpdate ? user.Province : 0);
                        user.City = (model.CityPos > 0 && row.Count >= model.CityPos) ? GetCity(row[model.CityPos - 1].ToString()) : (JustUpdate ? user.City : 0);
                        user.Company = (model.CompanyPos > 0 && row.Count >= model.CompanyPos) ? row[model.CompanyPos - 1].ToString() : (JustUpdate ? user.Company : string.Empty);
                        user.Address = (model.AddressPos > 0 && row.Count >= model.AddressPos) ? row[model.AddressPos - 1].ToString() : (JustUpdate ? user.Address : string.Empty);
                        user.Zipcode = (model.ZipcodePos > 0 && row.Count >= model.ZipcodePos) ? row[model.ZipcodePos - 1].ToString() : (JustUpdate ? user.Zipcode : string.Empty);
                        user.DepartmentEx = (model.DepartmentPos > 0 && row.Count >= model.DepartmentPos) ? row[model.DepartmentPos - 1].ToString() : (JustUpdate ? user.DepartmentEx : string.Empty);
                        user.PosStatusEx = (model.PosStatusPos > 0 && row.Count >= model.PosStatusPos) ? row[model.PosStatusPos - 1].ToString() : (JustUpdate ? user.PosStatusEx : string.Empty);
                        user.IndustriesEx = (model.IndustriesPos > 0 && row.Count >= model.IndustriesPos) ? row[model.IndustriesPos - 1].ToString() : (JustUpdate ? user.IndustriesEx : string.Empty);
                        // The coded industry, department and position are always derived from the
                        // text fields just set. In update mode with those columns unmapped, they
                        // are recomputed from the stored text.
                        user.Industries = GetIndustry(user.IndustriesEx);
                        user.Department = GetDepartment(user.DepartmentEx);
                        user.PosStatus = GetPosStatus(user.PosStatusEx);
                        user.UserGroup = (model.UserGroup > 0 && row.Count >= model.UserGroup) ? row[model.UserGroup - 1].ToString() : (JustUpdate ? user.UserGroup : string.Empty);
                        user.Memo = (model.MemoPos > 0 && row.Count >= model.MemoPos) ? row[model.MemoPos - 1].ToString() : (JustUpdate ? user.Memo : string.Empty);
                        user.Field0 = (model.Field0Pos > 0 && row.Count >= model.Field0Pos) ? row[model.Field0Pos - 1].ToString() : (JustUpdate ? user.Field0 : string.Empty);
                        user.Field1 = (model.Field1Pos > 0 && row.Count >= model.Field1Pos) ? row[model.Field1Pos - 1].ToString() : (JustUpdate ? user.Field1 : string.Empty);
                        user.Field2 = (model.Field2Pos > 0 && row.Count >= model.Field2Pos) ? row[model.Field2Pos - 1].ToString() : (JustUpdate ? user.Field2 : string.Empty);
                        user.Field3 = (model.Field3Pos > 0 && row.Count >= model.Field3Pos) ? row[model.Field3Pos - 1].ToString() : (JustUpdate ? user.Field3 : string.Empty);
                        user.Field4 = (model.Field4Pos > 0 && row.Count >= model.Field4Pos) ? row[model.Field4Pos - 1].ToString() : (JustUpdate ? user.Field4 : string.Empty);
                        user.Field5 = (model.Field5Pos > 0 && row.Count >= model.Field5Pos) ? row[model.Field5Pos - 1].ToString() : (JustUpdate ? user.Field5 : string.Empty);
                        user.Field6 = (model.Field6Pos > 0 && row.Count >= model.Field6Pos) ? row[model.Field6Pos - 1].ToString() : (JustUpdate ? user.Field6 : string.Empty);
                        user.Field7 = (model.Field7Pos > 0 && row.Count >= model.Field7Pos) ? row[model.Field7Pos - 1].ToString() : (JustUpdate ? user.Field7 : string.Empty);
                        user.Field8 = (model.Field8Pos > 0 && row.Count >= model.Field8Pos) ? row[model.Field8Pos - 1].ToString() : (JustUpdate ? user.Field8 : string.Empty);
                        user.Field9 = (model.Field9Pos > 0 && row.Count >= model.Field9Pos) ? row[model.Field9Pos - 1].ToString() : (JustUpdate ? user.Field9 : string.Empty);

                        user.IsPaid = (model.IsPaidPos > 0 && row.Count >= model.IsPaidPos) ? GetIsPaid(row[model.IsPaidPos - 1].ToString()) : (JustUpdate ? user.IsPaid : false);
                        // Import mode with no pay-time column stamps the current time.
                        user.PayTime = (model.PayTimePos > 0 && row.Count >= model.PayTimePos) ? GetPayTime(row[model.PayTimePos - 1].ToString()) : (JustUpdate ? user.PayTime : DateTime.Now);
                        user.PayMoney = (model.PayMoneyPos > 0 && row.Count >= model.PayMoneyPos) ? GetPayMoney(row[model.PayMoneyPos - 1].ToString()) : (JustUpdate ? user.PayMoney : 0);
                        // Falls back to 1 in import mode, the same value GetBuyCount returns for
                        // unparseable text.
                        user.BuyCount = (model.BuyCountPos > 0 && row.Count >= model.BuyCountPos) ? GetBuyCount(row[model.BuyCountPos - 1].ToString()) : (JustUpdate ? user.BuyCount : 1);

                        // Each row sent from here, in either mode, is marked as coming from an
                        // import.
                        user.FromSite = HYEnum.JoinUserFromSite.Import;

                        // The server receives the event id and the whole user object serialised as
                        // JSON.
                        KeyValuePair<string, string>[] para = new KeyValuePair<string,string>[] 
                        { 
                            new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()), 
                            new KeyValuePair<string, string>("JoinUser", JsonConvert.SerializeObject(user)) 
                        };
                        // A synchronous POST per row, so the import time grows with the number of
                        // rows. A network or parse failure throws and is caught below as a failed
                        // row.
                        var str = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/AddEventUserJoinsHandler.ashx"), HttpMethod.POST, para), HttpMethod.POST, para);
                        JObject jo = JObject.Parse(str);
                        // When success is false, the row is neither saved nor given an error line;
                        // it only shows up in the failed count.
                        if ((bool)jo["success"])
                        {
                            // The data value is compared as lower-cased text. "true" means the
                            // user already exists, "false" means the test event's limit on
                            // attendees has been reached, and anything else is expected to be an
                            // object carrying Id and SignInCode.
                            if (jo["data"].ToString().ToLower() == "true")
                            {
                                errors.Add(string.Format("第{0}行导入失败：{1}，用户已存在", total, row[0].ToString()));
                            }
                            else if (jo["data"].ToString().ToLower() == "false")
                            {
                                errors.Add(string.Format("第{0}行导入失败：{1}，测试会议只能添加5个参会用户", total, row[0].ToString()));
                            }
                            else
                            {
                                // The local record is saved only after the server has accepted it,
                                // and it keeps the server's join id and sign-in code.
                                user.JoinId = (long)jo["data"]["Id"];
                                user.SignInCode = (string)jo["data"]["SignInCode"];
                                user.Save();
                                success++;
                            }
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including a missing success or data key, is logged, and
                        // the row gets an error line quoting its first cell. Processing then
                        // continues with the next row.
                        LogHelper.SaveException(ex);
                        errors.Add(string.Format("第{0}行" + action + "失败：{1}", total, row[0].ToString()));
                    }
                }

                // The reader is closed only after the loop has finished.
                sr.Close();
            }
            else if (ext == ".xls")
            {
                // Only the first worksheet is imported.
                Workbook wb = Workbook.Load(FileName);
                Worksheet ws = wb.Worksheets[0];
                int firstCol = ws.Cells.FirstColIndex; // the first used column: positions count from it
                // The first used row is the header, so data starts one row below it, and
                // LastRowIndex is included. Unlike the CSV path, a blank row does not stop the
                // loop.
                for (int row = ws.Cells.FirstRowIndex + 1; row <= ws.Cells.LastRowIndex; row++)
                {
                    total++;
                    worker.ReportProgress(0, string.Format("正在" + action + "第{0}行...", total));
                    try
                    {
                        // Positions map to sheet columns by offset: with firstCol 2, position 1
                        // reads column 2, matching Shown, which built table rows from
                        // FirstColIndex onward. Unlike the CSV path, there is no row-length check.
                        var mobile = (model.MobilePos > 0) ? ws.Cells[row, model.MobilePos - 1 + firstCol].StringValue : string.Empty;
                        CLImportUser user;
                        if (JustUpdate)
                        {
                            if (string.IsNullOrEmpty(mobile))
                            {
                                continue;
                            }
                            user = CLImportUser.FindOne(CLImportUser._.EventId == GlobalCache.CurrentEvent.EventId && CLImportUser._.Mobile == mobile);
                            if (user == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            user = CLImportUser.New;
                            user.AddTime = DateTime.Now;
                            user.EventId = GlobalCache.CurrentEvent.EventId;
                        }
                        
                        user.RealName = (model.RealNamePos > 0) ? ws.Cells[row, model.RealNamePos - 1 + firstCol].StringValue : (JustUpdate ? user.RealName : string.Empty);
                        user.Sex = (model.SexPos > 0) ? GetSex(ws.Cells[row, model.SexPos - 1 + firstCol].StringValue) : (JustUpdate ? user.Sex : 0);
                        user.Age = (model.AgePos > 0) ? GetAge(ws.Cells[row, model.AgePos - 1 + firstCol].StringValue) : (JustUpdate ? user.Age : 0);
                        user.Email = (model.EmailPos > 0) ? ws.Cells[row, model.EmailPos - 1 + firstCol].StringValue : (JustUpdate ? user.Email : string.Empty);
                        user.Phone = (model.PhonePos > 0) ? ws.Cells[row, model.PhonePos - 1 + firstCol].StringValue : (JustUpdate ? user.Phone : string.Empty);
                        user.Fax = (model.FaxPos > 0) ? ws.Cells[row, model.FaxPos - 1 + firstCol].StringValue : (JustUpdate ? user.Fax : string.Empty);
                        user.Mobile = (model.MobilePos > 0) ? ws.Cells[row, model.MobilePos - 1 + firstCol].StringValue : (JustUpdate ? user.Mobile : string.Empty);
                        user.QQ = (model.QQPos > 0) ? ws.Cells[row, model.QQPos - 1 + firstCol].StringValue : (JustUpdate ? user.QQ : string.Empty);
                        user.MSN = (model.MSNPos > 0) ? ws.Cells[row, model.MSNPos - 1 + firstCol].StringValue : (JustUpdate ? user.MSN : string.Empty);

                        user.Province = (model.ProvincePos > 0) ? GetProvince(ws.Cells[row, model.ProvincePos - 1 + firstCol].StringValue) : (JustUpdate ? user.Province : 0);
                        user.City = (model.CityPos > 0) ? GetCity(ws.Cells[row, model.CityPos - 1 + firstCol].StringValue) : (JustUpdate ? user.City : 0);
                        user.Company = (model.CompanyPos > 0) ? ws.Cells[row, model.CompanyPos - 1 + firstCol].StringValue : (JustUpdate ? user.Company : string.Empty);
                        user.Address = (model.AddressPos > 0) ? ws.Cells[row, model.AddressPos - 1 + firstCol].StringValue : (JustUpdate ? user.Address : string.Empty);
                        user.Zipcode = (model.ZipcodePos > 0) ? ws.Cells[row, model.ZipcodePos - 1 + firstCol].StringValue : (JustUpdate ? user.Zipcode : string.Empty);
                        user.DepartmentEx = (model.DepartmentPos > 0) ? ws.Cells[row, model.DepartmentPos - 1 + firstCol].StringValue : (JustUpdate ? user.DepartmentEx : string.Empty);
                        user.PosStatusEx = (model.PosStatusPos > 0) ? ws.Cells[row, model.PosStatusPos - 1 + firstCol].StringValue : (JustUpdate ? user.PosStatusEx : string.Empty);
                        user.IndustriesEx = (model.IndustriesPos > 0) ? ws.Cells[row, model.IndustriesPos - 1 + firstCol].StringValue : (JustUpdate ? user.IndustriesEx : string.Empty);
                        user.Industries = GetIndustry(user.IndustriesEx);
                        user.Department = GetDepartment(user.DepartmentEx);
                        user.PosStatus = GetPosStatus(user.PosStatusEx);
                        // Group, memo, custom fields and pay time go through GetCellStringValue,
                        // so they honour the date checkbox of their mapping row; the other fields
                        // use the raw StringValue.
                        user.UserGroup = (model.UserGroup > 0) ? GetCellStringValue(ws.Cells[row, model.UserGroup - 1 + firstCol], model.UserGroup) : (JustUpdate ? user.UserGroup : string.Empty);
                        user.Memo = (model.MemoPos > 0) ? GetCellStringValue(ws.Cells[row, model.MemoPos - 1 + firstCol], model.MemoPos) : (JustUpdate ? user.Memo : string.Empty);
                        user.Field0 = (model.Field0Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field0Pos - 1 + firstCol], model.Field0Pos) : (JustUpdate ? user.Field0 : string.Empty);
                        user.Field1 = (model.Field1Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field1Pos - 1 + firstCol], model.Field1Pos) : (JustUpdate ? user.Field1 : string.Empty);
                        user.Field2 = (model.Field2Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field2Pos - 1 + firstCol], model.Field2Pos) : (JustUpdate ? user.Field2 : string.Empty);
                        user.Field3 = (model.Field3Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field3Pos - 1 + firstCol], model.Field3Pos) : (JustUpdate ? user.Field3 : string.Empty);
                        user.Field4 = (model.Field4Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field4Pos - 1 + firstCol], model.Field4Pos) : (JustUpdate ? user.Field4 : string.Empty);
                        user.Field5 = (model.Field5Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field5Pos - 1 + firstCol], model.Field5Pos) : (JustUpdate ? user.Field5 : string.Empty);
                        user.Field6 = (model.Field6Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field6Pos - 1 + firstCol], model.Field6Pos) : (JustUpdate ? user.Field6 : string.Empty);
                        user.Field7 = (model.Field7Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field7Pos - 1 + firstCol], model.Field7Pos) : (JustUpdate ? user.Field7 : string.Empty);
                        user.Field8 = (model.Field8Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field8Pos - 1 + firstCol], model.Field8Pos) : (JustUpdate ? user.Field8 : string.Empty);
                        user.Field9 = (model.Field9Pos > 0) ? GetCellStringValue(ws.Cells[row, model.Field9Pos - 1 + firstCol], model.Field9Pos) : (JustUpdate ? user.Field9 : string.Empty);

                        user.IsPaid = (model.IsPaidPos > 0) ? GetIsPaid(ws.Cells[row, model.IsPaidPos - 1 + firstCol].StringValue) : (JustUpdate ? user.IsPaid : false);
                        // Pay time can be read as a real Excel date when its date box is ticked.
                        // The formatted text is then parsed again by GetPayTime.
                        user.PayTime = (model.PayTimePos > 0) ? GetPayTime(GetCellStringValue(ws.Cells[row, model.PayTimePos - 1 + firstCol], model.PayTimePos)) : (JustUpdate ? user.PayTime : DateTime.Now);
                        user.PayMoney = (model.PayMoneyPos > 0) ? GetPayMoney(ws.Cells[row, model.PayMoneyPos - 1 + firstCol].StringValue) : (JustUpdate ? user.PayMoney : 0);
                        user.BuyCount = (model.BuyCountPos > 0) ? GetBuyCount(ws.Cells[row, model.BuyCountPos - 1 + firstCol].StringValue) : (JustUpdate ? user.BuyCount : 1);

                        user.FromSite = HYEnum.JoinUserFromSite.Import;

                        KeyValuePair<string, string>[] para = new KeyValuePair<string, string>[] 
                        { 
                            new KeyValuePair<string, string>("eid", GlobalCache.CurrentEvent.EventId.ToString()), 
                            new KeyValuePair<string, string>("JoinUser", JsonConvert.SerializeObject(user)) 
                        };
                        var str = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/AddEventUserJoinsHandler.ashx"), HttpMethod.POST, para), HttpMethod.POST, para);
                        JObject jo = JObject.Parse(str);
                        if((bool)jo["success"])
                        {
                            if (jo["data"].ToString().ToLower() == "true")
                            {
                                // Error lines quote the first used column of the row, the same
                                // cell firstCol points to.
                                errors.Add(string.Format("第{0}行导入失败：{1}，用户已存在", total, ws.Cells[row, ws.Cells.FirstColIndex].StringValue));
                            }
                            else if (jo["data"].ToString().ToLower() == "false")
                            {
                                errors.Add(string.Format("第{0}行导入失败：{1}，测试会议只能添加5个参会用户", total, ws.Cells[row, ws.Cells.FirstColIndex].StringValue));
                            }
                            else
                            {
                                user.JoinId = (long)jo["data"]["Id"];
                                user.SignInCode = (string)jo["data"]["SignInCode"];
                                user.Save();
                                success++;
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        LogHelper.SaveException(ex);
                        // Failed rows are identified by their first used column, as in the
                        // server-refusal messages above.
                        errors.Add(string.Format("第{0}行" + action + "失败：{1}", total, ws.Cells[row, firstCol].StringValue));
                    }
                }
            }
            // LoadDone touches controls and opens a form, so it is marshalled to the UI thread.
            // Invoke blocks the worker until it returns.
            this.Invoke(new MethodInvoker(delegate
            {
                // The failed count is total minus success, so it includes rows skipped in update
                // mode and rows the server refused (success false), which add no error line. For
                // example, 10 rows with 7 saved, 2 already existing and 1 skipped report 10 total,
                // 7 succeeded, 3 failed, with only 2 error lines.
                LoadDone(string.Format("文件共计{0}行，成功" + action + "{1}行记录，失败{2}行记录", total, success, total - success), errors);
            }));
        }

        /// <summary>
        /// Builds the mapping table from the file's header row: one table row per file column,
        /// holding its number, its header text and an editable system-title combo. Excel files add
        /// a fourth checkbox column. Empty files, unreadable Excel files and other extensions show
        /// a message, reveal the owner and close this form.
        /// </summary>
        private void FormImportFields_Shown(object sender, EventArgs e)
        {
            RefreshTopInfo();
            // Fresh column and table models are created each time Shown runs, and the edit
            // handlers that manage combo choices and date boxes are attached here.
            XPTable.Models.ColumnModel colModel = new XPTable.Models.ColumnModel();
            XPTable.Models.TableModel tblModel = new XPTable.Models.TableModel();
            tblModel.RowHeight = 30;
            tbl.ColumnModel = colModel;
            tbl.TableModel = tblModel;
            tbl.AlternatingRowColor = Color.FromArgb(240, 240, 240);
            tbl.GridLines = XPTable.Models.GridLines.Both;
            tbl.GridLineStyle = XPTable.Models.GridLineStyle.Solid;
            tbl.GridColor = Color.FromArgb(200, 200, 200);
            tbl.BeginEditing += new XPTable.Events.CellEditEventHandler(tbl_BeginEditing);
            tbl.EditingStopped += new XPTable.Events.CellEditEventHandler(tbl_EditingStopped);

            // The column order here fixes the cell indexes used everywhere else: 0 number, 1 file
            // header, 2 system title, 3 date checkbox (Excel only).
            XPTable.Models.Column col = new XPTable.Models.TextColumn("序号", 40);
            colModel.Columns.Add(col);
            col = new XPTable.Models.TextColumn("文件中的字段", 280);
            colModel.Columns.Add(col);
            col = new XPTable.Models.ComboBoxColumn("对应到系统字段", 275);
            colModel.Columns.Add(col);

            // The extension here decides the same CSV or .xls branch that worker_DoWork takes
            // later, so both read the file the same way.
            string ext = Path.GetExtension(FileName).ToLower();
            if (ext == ".csv")
            {
                StreamReader sr = new StreamReader(FileName, System.Text.Encoding.GetEncoding("gbk"));
                CSVReader cr = new CSVReader(sr);
                var row = cr.ReadRow();
                // A header with a single cell is rejected, matching the worker's rule that ends
                // reading at rows of one cell or fewer.
                if (row != null && row.Count > 1)
                {
                    int number = 1;
                    foreach (var o in row)
                    {
                        XPTable.Models.Row r = new XPTable.Models.Row();
                        // The visible number starts at 1, so it equals the position btnNext_Click
                        // will store for this row.
                        r.Cells.Add(new XPTable.Models.Cell((number++).ToString()));
                        r.Cells.Add(new XPTable.Models.Cell(o.ToString()));
                        bool matched = false;
                        // A header is preselected only when it equals a title exactly, including a
                        // custom name; otherwise the combo starts blank.
                        foreach(string s in allFields)
                        {
                            if(s == o.ToString())
                            {
                                r.Cells.Add(new XPTable.Models.Cell(s) { Editable = true });
                                matched = true;
                                break;
                            }
                        }
                        // A blank title leaves the column unmapped; btnNext_Click's switch ignores
                        // it.
                        if(!matched)
                        {
                            r.Cells.Add(new XPTable.Models.Cell("") { Editable = true });
                        }
                        
                        tbl.TableModel.Rows.Add(r);
                    }
                }
                else
                {
                    // The owner is shown again before this form closes, so the previous window
                    // comes back.
                    MessageBox.Show("文件中没有内容，或者第一行没有包含标题");
                    Owner.Show();
                    Owner.Refresh();
                    Close();
                }

                // The reader is closed on both the success and the empty-file paths.
                sr.Close();
            }
            else if (ext == ".xls")
            {
                // Only Excel files get the date column, because CSV cells are already plain text.
                col = new XPTable.Models.CheckBoxColumn("时间类型？", 80);
                colModel.Columns.Add(col);
                IsExcelFile = true;
                try
                {
                    // A failure anywhere in loading or reading the workbook ends in the catch
                    // below, which suggests resaving as CSV.
                    Workbook wb = Workbook.Load(FileName);
                    Worksheet ws = wb.Worksheets[0];
                    int firstRow = ws.Cells.FirstRowIndex;
                    // A negative first row index is treated as an empty sheet.
                    if (firstRow < 0)
                    {
                        MessageBox.Show("文件中没有内容，或者第一行没有包含标题");
                        Owner.Show();
                        Owner.Refresh();
                        Close();
                    }
                    else
                    {
                        int number = 1;
                        // Spreadsheet columns map to table rows by offset: column FirstColIndex +
                        // k becomes table row k. worker_DoWork and GetCellStringValue rely on this
                        // mapping.
                        for (int sheetCol = ws.Cells.FirstColIndex; sheetCol <= ws.Cells.LastColIndex; sheetCol++)
                        {
                            XPTable.Models.Row r = new XPTable.Models.Row();
                            r.Cells.Add(new XPTable.Models.Cell((number++).ToString()));
                            r.Cells.Add(new XPTable.Models.Cell(ws.Cells[firstRow, sheetCol].StringValue));
                            bool matched = false;
                            bool isNoneDateTitle = false;
                            // Stops at the first exact title match. A matched fixed title other
                            // than pay time disables the date box.
                            foreach (string s in allFields)
                            {
                                if (s == ws.Cells[firstRow, sheetCol].StringValue)
                                {
                                    r.Cells.Add(new XPTable.Models.Cell(s) { Editable = true });
                                    matched = true;
                                    // Both branches break; they differ only in whether the row's
                                    // date checkbox will be disabled.
                                    if (!noneDateTitles.Contains(s))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        isNoneDateTitle = true;
                                        break;
                                    }
                                }
                            }
                            if (!matched)
                            {
                                r.Cells.Add(new XPTable.Models.Cell("") { Editable = true });
                            }
                            // The checkbox starts unchecked. It is disabled for fixed non-date
                            // titles and enabled for pay time, custom fields and blank rows.
                            var dateCell = new XPTable.Models.Cell("", false) { Enabled = !isNoneDateTitle };
                            r.Cells.Add(dateCell);
                            tbl.TableModel.Rows.Add(r);
                        }
                    }
                }
                catch
                {
                    // Any exception while reading the workbook lands here, and the user is sent
                    // back to the previous window.
                    MessageBox.Show("文件读取错误，请另存为CSV文件再尝试导入");
                    Owner.Show();
                    Owner.Refresh();
                    Close();
                }
            }
            else
            {
                // Only the .csv and .xls extensions are handled.
                MessageBox.Show("文件格式错误，只支持CSV文件和Excel文件");
                Owner.Show();
                Owner.Refresh();
                Close();
            }
        }

        /// <summary>
        /// After a title change in an Excel mapping, the date checkbox follows the new title:
        /// enabled for pay time, custom fields and blank, otherwise disabled and also unticked. The
        /// untick keeps a stale tick from making GetCellStringValue read a non-date field as a
        /// date.
        /// </summary>
        private void tbl_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // Only the combo column triggers this, and only Excel tables have the date cell at
            // index 3.
            if(IsExcelFile && e.Column == 2)
            {
                var title = e.Cell.Text;
                var dateCell = tbl.TableModel.Rows[e.Row].Cells[3];
                // A custom name that happens to equal a fixed non-date title would also disable
                // the box here.
                if (!noneDateTitles.Contains(title))
                {
                    dateCell.Enabled = true;
                }
                else
                {
                    dateCell.Enabled = false;
                    dateCell.Checked = false;
                }
            }
        }

        /// <summary>
        /// Fills the combo each time editing starts with the titles not yet used by another row, so
        /// a title can normally be chosen only once. The ignore entry and blank stay available to
        /// every row.
        /// </summary>
        private void tbl_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
        {
            if (e.Editor is XPTable.Editors.ComboBoxCellEditor && e.Column == 2)
            {
                // Starts from the full title list, so a title freed by another row becomes
                // selectable again.
                var choices = allFields.ToList();
                foreach (XPTable.Models.Row r in tbl.TableModel.Rows)
                {
                    // The row being edited keeps its own current title as a choice; only other
                    // rows' titles are removed.
                    if (e.Row != r.Index && r.Cells[2].Text != "" && r.Cells[2].Text != allFields[0])
                    {
                        choices.Remove(r.Cells[2].Text);
                    }
                }
                var cbx = (XPTable.Editors.ComboBoxCellEditor)e.Editor;
                cbx.Items.Clear();
                // The leading blank entry lets a row be reset to unmapped.
                cbx.Items.Add("");
                cbx.Items.AddRange(choices.ToArray());
            }
        }
        /// <summary>
        /// Reads a spreadsheet cell as text, formatting it as a date when the date box of its
        /// mapping row is ticked. pos is the 1-based mapping position, so table row pos - 1 holds
        /// that box. Cell here is the spreadsheet library's cell, not the table's.
        /// </summary>
        private string GetCellStringValue(Cell cell, int pos)
        {
            // Column 3 exists only for Excel tables, and the worker calls this only on the .xls
            // path.
            if(tbl.TableModel.Rows[pos - 1].Cells[3].Checked)
            {
                try
                {
                    DateTime dt = cell.DateTimeValue;
                    string formatStr = "yyyy-MM-dd";
                    // A value at midnight is written as date only, for example "yyyy-MM-dd"; any
                    // hour, minute or second adds " HH:mm:ss".
                    if(dt.Hour > 0 || dt.Minute > 0 || dt.Second > 0)
                    {
                        formatStr += " HH:mm:ss";
                    }
                    return dt.ToString(formatStr);
                }
                catch
                {
                    // A ticked cell that cannot be read as a date falls back to its plain text
                    // instead of failing the row.
                    return cell.StringValue;
                }
            }
            else
            {
                return cell.StringValue;
            }
        }

        /// <summary>
        /// Opens the custom-names editor owned by this form and hides this form. Showing this form
        /// again fires VisibleChanged, which reloads the titles.
        /// </summary>
        private void linkLabelSetupFieldNames_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormCustomFieldNames frm = new FormCustomFieldNames();
            frm.Show(this);
            Hide();
        }

        /// <summary>
        /// Fires when the form is hidden as well as when it is shown, so the titles are rebuilt on
        /// both. The rows already in the table are not rebuilt.
        /// </summary>
        private void FormImportFields_VisibleChanged(object sender, EventArgs e)
        {
            RefreshTopInfo();
            SetupTitles();
        }

        /// <summary>
        /// Switches the tip to the rule of the chosen mode: matching by mobile with unneeded fields
        /// set to ignore in update mode, otherwise the requirement that name and mobile be mapped.
        /// The same rules are checked in btnNext_Click.
        /// </summary>
        private void chkUpdate_Click(object sender, EventArgs e)
        {
            if(chkUpdate.Checked)
            {
                labelTips.Text = "根据手机号匹配用户，不需要更新的字段请选择忽略";
            }
            else
            {
                labelTips.Text = "必须包含姓名和手机，其它字段可以为空或忽略";
            }
        }
    }
}
