/*
 * Local DbEntry entities for users, events, scan spots, files, scan logs, messages, lottery
 * settings and SMS replies, plus plain setting classes. The static GetRemote… methods call
 * Remote.Call with a server handler path and pass the JSON result to Remote.Sync. Remote.Sync also
 * gets the name of the record's id column, an optional condition and, in some calls, an action
 * applied to each record. Several of these methods read GlobalCache.CurrentUser or
 * GlobalCache.CurrentEvent, so a user must be logged in and an event selected before they run.
 * CLLotterySetting also downloads the background image and music it references into the program
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Lephone.Data;
using Lephone.Data.Definition;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes._OAuth;

namespace _31AppsLib.Classes.Entity
{
    /// <summary>
    /// The record that GlobalCache.CurrentUser holds. Its IsAgentClient flag decides whether
    /// AgentControl.ChangeControl hides controls.
    /// </summary>
    public class CLUser : DbObjectModel<CLUser>
    {
        public long UserId { get; set; }
        public string NickName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public decimal Charge { get; set; }
        public decimal Present { get; set; }
        public bool IsAgentClient { get; set; }
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    public class CLEvent : DbObjectModel<CLEvent>
    {
        public long EventId { get; set; }
        public long UserId { get; set; }
        public string Title { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Address { get; set; }
        public bool IsTestEvent { get; set; }
        public bool UseUserTracking { get; set; }

        public string DateString()
        {
            // The start is always shown with its full date and time. The end shows only the time
            // when it falls on the same calendar day as the start, and the full date otherwise.
            // EventSelectListBox draws this string as the second line of each entry.
            return StartTime.ToString("yyyy年MM月dd日 HH:mm") + " - "
                + EndTime.ToString(EndTime.Date == StartTime.Date ? "HH:mm" : "yyyy年MM月dd日 HH:mm");
        }

        public bool IsTest()
        {
            return IsTestEvent;
        }

        public override string ToString()
        {
            // Lists and combo boxes that display a CLEvent without a DisplayMember show this
            // Title.
            return Title;
        }

        public static void GetRemoteEventList()
        {
            // The user id is read once, before the call. The lambda then stamps that id onto each
            // event Remote.Sync handles, and the null condition passes no filter.
            long userId = GlobalCache.CurrentUser.UserId;
            Remote.Sync<CLEvent>(Remote.Call("/event/GetEventListHandler.ashx", HttpMethod.GET), "EventId", null, e => e.UserId = userId);
        }

        public static CLEvent GetCLEventFromToken(JToken token)
        {
            // Delegates to Remote.Upsert with EventId as the key column.
            return Remote.Upsert<CLEvent>(token, "EventId");
        }
    }

    public class CLSpot : DbObjectModel<CLSpot>
    {
        public long SpotId { get; set; }
        public long EventId { get; set; }
        public int Position { get; set; }
        public string Title { get; set; }
        public string Names { get; set; }
        public string LoginId { get; set; }
        public string Password { get; set; }
        public HYEnum.ScanSpotType SpotType { get; set; }
        public bool HasFiles { get; set; }
        public int MaxScanCount { get; set; }
        public int ScanCount { get; set; }
        public HYEnum.SpotUsersType UsersType { get; set; }
        public string UsersList { get; set; }

        public static IList<CLSpot> GetRemoteSpotList()
        {
            // The condition limits the sync to rows whose EventId matches the currently selected
            // event.
            return Remote.Sync<CLSpot>(Remote.Call("/event/signIn/GetScanSpotListHandler.ashx", HttpMethod.GET, Remote.Eid()),
                "SpotId", CK.K["EventId"] == GlobalCache.CurrentEvent.EventId);
        }
    }

    public class CLSpotFile : DbObjectModel<CLSpotFile>
    {
        public long FileId { get; set; }
        public long SpotId { get; set; }
        public long EventId { get; set; }
        public string FileName { get; set; }
        public string FileFullPath { get; set; }
        public string FileLocalPath { get; set; }
        public long FileSize { get; set; }

        public static void GetRemoteFileList()
        {
            // No condition is passed. The scan-log sync below follows the same pattern with LogId
            // as its key.
            Remote.Sync<CLSpotFile>(Remote.Call("/event/signIn/GetScanSpotFileListHandler.ashx", HttpMethod.GET, Remote.Eid()), "FileId", null);
        }
    }

    public class CLScanLog : DbObjectModel<CLScanLog>
    {
        public long LogId { get; set; }
        public long EventId { get; set; }
        public long SpotId { get; set; }
        public string SignInCode { get; set; }
        public long JoinId { get; set; }
        public string RealName { get; set; }
        public bool SendFiles { get; set; }
        public DateTime AddTime { get; set; }

        public static void GetRemoteScanLogs()
        {
            Remote.Sync<CLScanLog>(Remote.Call("/event/signIn/GetScanLogListHandler.ashx", HttpMethod.GET, Remote.Eid()), "LogId", null);
        }
    }

    public class CLMessage : DbObjectModel<CLMessage>
    {
        public long MsgId { get; set; }
        public long EventId { get; set; }
        public string SMSContent { get; set; }
        public string MMSTitle { get; set; }
        public string MMSContent { get; set; }
        public string MailTitle { get; set; }
        public string MailSender { get; set; }
        public string MailContent { get; set; }
    }

    /// <summary>
    /// Holds the display names of an attendee's ten custom fields, one row per EventId. The _ class
    /// gives the EventId key for looking that row up.
    /// </summary>
    public class CLEventCustomFieldNames : DbObjectModel<CLEventCustomFieldNames>
    {
        public static class _
        {
            public static CK EventId { get { return CK.K["EventId"]; } }
        }

        public long EventId { get; set; }
        public string Field0Name { get; set; }
        public string Field1Name { get; set; }
        public string Field2Name { get; set; }
        public string Field3Name { get; set; }
        public string Field4Name { get; set; }
        public string Field5Name { get; set; }
        public string Field6Name { get; set; }
        public string Field7Name { get; set; }
        public string Field8Name { get; set; }
        public string Field9Name { get; set; }
    }

    public class CLLotterySetting : DbObjectModel<CLLotterySetting>
    {
        public long EventId { get; set; }
        public string Title { get; set; }
        public int FontSize { get; set; }
        public int FontColorR { get; set; }
        public int FontColorG { get; set; }
        public int FontColorB { get; set; }
        public string BGImage { get; set; }
        public string BGMusic { get; set; }
        public HYEnum.LotteryType LotteryType { get; set; }
        public HYEnum.LotteryUsersType UsersType { get; set; }
        public string UsersList { get; set; }

        public static CLLotterySetting GetRemoteSetting()
        {
            // The event id is taken once, so every step below works on the same event even if
            // CurrentEvent changes during the call.
            long eid = GlobalCache.CurrentEvent.EventId;
            JToken data = Remote.Call("/event/lottery/GetEventLotterySettingHandler.ashx", HttpMethod.GET, Remote.Eid());
            // This reuses the saved setting row for the event, or starts a new one. Repeated calls
            // therefore update a single row instead of adding more.
            CLLotterySetting setting = FindOne(CK.K["EventId"] == eid) ?? New;
            Remote.Fill(setting, data);
            // EventId is set after Fill, so the row stays tied to the current event whatever the
            // JSON contains.
            setting.EventId = eid;
            setting.Save();
            // A response without an "Items" entry is treated as an empty array. The condition
            // covers only rows for this event whose ItemId is above zero, and each item gets its
            // EventId set to the current event.
            Remote.Sync<CLLotteryItem>(data["Items"] ?? new JArray(), "ItemId", CK.K["EventId"] == eid && CK.K["ItemId"] > 0L, i => i.EventId = eid);
            // Both files are downloaded after the setting is saved, so a failed download does not
            // undo the saved setting.
            Download(setting.BGImage);
            Download(setting.BGMusic);
            return setting;
        }

        private static void Download(string path)
        {
            // Only paths that start with "/" are downloaded. Null, empty and other paths are left
            // alone.
            if (string.IsNullOrEmpty(path) || !path.StartsWith("/"))
            {
                return;
            }
            // The local name is the MD5 hex of the path plus its original extension, in the
            // program folder. The same server path always maps to the same file.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(path, "md5") + Path.GetExtension(path));
            try
            {
                // A file that already exists is never downloaded again, even if the server copy
                // has changed.
                if (!File.Exists(file))
                {
                    using (var wc = new WebClient())
                    {
                        wc.DownloadFile(OAuthBase.BuildUri(path), file);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed download is logged and not rethrown, so GetRemoteSetting still returns
                // the setting.
                LogHelper.SaveException(ex);
            }
        }
    }

    public class CLLotteryItem : DbObjectModel<CLLotteryItem>
    {
        public long ItemId { get; set; }
        public long EventId { get; set; }
        public string Title { get; set; }
        public string Prize { get; set; }
        public int MaxCount { get; set; }
        public int SortId { get; set; }
        public HYEnum.LotteryUsersType UsersType { get; set; }
        public string UsersList { get; set; }
    }

    public class CLReplySMSCode : DbObjectModel<CLReplySMSCode>
    {
        public long CodeId { get; set; }
        public string ReplyCode { get; set; }
        public string FullCode { get; set; }

        public string GetReplyCode()
        {
            // FullCode wins when it is non-empty. Otherwise ReplyCode is used.
            return string.IsNullOrEmpty(FullCode) ? ReplyCode : FullCode;
        }
    }

    public class CLUserReplySMS : DbObjectModel<CLUserReplySMS>
    {
        public long ReplyId { get; set; }
        public string ReplyCode { get; set; }
        public string Mobile { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
        public string ReplyContent { get; set; }
        public DateTime ReplyTime { get; set; }
        public bool UpWall { get; set; }

        public static IList<CLUserReplySMS> GetRemoteSmss(CLReplySMSCode code)
        {
            // A null code returns an empty list without calling the server.
            if (code == null)
            {
                return new List<CLUserReplySMS>();
            }
            var p = new KeyValuePair<string, string>("code", code.ReplyCode);
            // The request sends the code's ReplyCode as "code". The synced list is returned sorted
            // by ascending ReplyId.
            return Remote.Sync<CLUserReplySMS>(Remote.Call("/event/msg/GetReplySMSListHandler.ashx", HttpMethod.GET, p), "ReplyId", null)
                .OrderBy(s => s.ReplyId).ToList();
        }
    }

    public class UserDisplayField : DbObjectModel<UserDisplayField>
    {
        public long UserId { get; set; }
        public string Fields { get; set; }

        public bool[] GetDisplayfieldArray()
        {
            // The result always has 17 entries. A shorter or null Fields is padded with '0', and
            // characters past the 17th are ignored. Example: "101" gives true, false, true, then
            // 14 false values.
            string f = (Fields ?? "").PadRight(17, '0');
            // Only '1' counts as true. Any other character reads as false.
            return Enumerable.Range(0, 17).Select(i => f[i] == '1').ToArray();
        }

        public void SetDisplayfieldArray(bool[] fields)
        {
            // Writes one character per array element with no padding to 17. Reading it back pads
            // any missing positions with false.
            Fields = new string(fields.Select(b => b ? '1' : '0').ToArray());
        }
    }

    /// <summary>
    /// A plain class, not a DbObjectModel, so it is never stored. New returns a fresh instance on
    /// every read.
    /// </summary>
    public class CLImportFields
    {
        public static CLImportFields New
        {
            get { return new CLImportFields(); }
        }

        public int RealNamePos { get; set; }
        public int EmailPos { get; set; }
        public int MobilePos { get; set; }
        public int SexPos { get; set; }
        public int AgePos { get; set; }
        public int PhonePos { get; set; }
        public int FaxPos { get; set; }
        public int CompanyPos { get; set; }
        public int DepartmentPos { get; set; }
        public int PosStatusPos { get; set; }
        public int IndustriesPos { get; set; }
        public int ProvincePos { get; set; }
        public int CityPos { get; set; }
        public int AddressPos { get; set; }
        public int ZipcodePos { get; set; }
        public int MSNPos { get; set; }
        public int QQPos { get; set; }
        public int IsPaidPos { get; set; }
        public int PayTimePos { get; set; }
        public int PayMoneyPos { get; set; }
        public int UserGroup { get; set; }
        public int MemoPos { get; set; }
        public int BuyCountPos { get; set; }
        public int Field0Pos { get; set; }
        public int Field1Pos { get; set; }
        public int Field2Pos { get; set; }
        public int Field3Pos { get; set; }
        public int Field4Pos { get; set; }
        public int Field5Pos { get; set; }
        public int Field6Pos { get; set; }
        public int Field7Pos { get; set; }
        public int Field8Pos { get; set; }
        public int Field9Pos { get; set; }
    }

    public class CLSMSVoteSetting
    {
        /// <summary>
        /// VoteItem starts as null. Nothing here creates the dictionary.
        /// </summary>
        public Dictionary<string, string> VoteItem { get; set; }
    }

    public class CLSMSWallSetting
    {
        public bool ShowReply { get; set; }
        public bool ShowMobile { get; set; }
        public bool ShowName { get; set; }
        public bool ShowSignCode { get; set; }
        public string SMSToken { get; set; }
    }
}
