// Stand-in for the vendor's web server (not the real service), written for this project:
// the records it keeps in memory for one run. Property names are the JSON names of the replies.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server
{
    public class Account
    {
        public long UserId { get; set; }
        public string NickName { get; set; }
        public string Email { get; set; }
        public decimal Charge { get; set; }
        public decimal Present { get; set; }
        public bool IsAgentClient { get; set; }
        [JsonIgnore] public string Salt;
        [JsonIgnore] public string Hash;
        [JsonIgnore] public bool ReplyPaid;
    }

    public class Event
    {
        public long EventId { get; set; }
        public long UserId { get; set; }
        public string Title { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Address { get; set; }
        public bool IsTestEvent { get; set; }
        public bool UseUserTracking { get; set; }
        [JsonIgnore] public string[] FieldNames = new string[10];
        [JsonIgnore] public HashSet<string> AnonymousCodes = new HashSet<string>();
    }

    public class Attendee
    {
        public long JoinId { get; set; }
        public long EventId { get; set; }
        public string RealName { get; set; }
        public int Sex { get; set; }
        public int Age { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Mobile { get; set; }
        public string QQ { get; set; }
        public string MSN { get; set; }
        public int Province { get; set; }
        public int City { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
        public string Zipcode { get; set; }
        public int Department { get; set; }
        public string DepartmentEx { get; set; }
        public int PosStatus { get; set; }
        public string PosStatusEx { get; set; }
        public int Industries { get; set; }
        public string IndustriesEx { get; set; }
        public string UserGroup { get; set; }
        public string Memo { get; set; }
        public string Field0 { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public bool IsSignIn { get; set; }
        public bool IsPaid { get; set; }
        public decimal PayMoney { get; set; }
        public DateTime PayTime { get; set; }
        public DateTime AddTime { get; set; }
        public int BuyCount { get; set; }
        public int SendCodeTimes { get; set; }
        public int FromSite { get; set; }
        public string SignInCode { get; set; }
        public string TrackingCode { get; set; }
    }

    public class Spot
    {
        public long SpotId { get; set; }
        public long EventId { get; set; }
        public int Position { get; set; }
        public string Title { get; set; }
        public string Names { get; set; }
        public string LoginId { get; set; }
        public string Password { get; set; }
        public int SpotType { get; set; }
        public bool HasFiles => Db.Files.Any(f => f.SpotId == SpotId);
        public int MaxScanCount { get; set; }
        public int ScanCount => Db.Logs.Count(l => l.SpotId == SpotId);
        public int UsersType { get; set; }
        public string UsersList { get; set; }
    }

    public class SpotFile
    {
        public long FileId { get; set; }
        public long SpotId { get; set; }
        public long EventId { get; set; }
        public string FileName { get; set; }
        public string FileFullPath { get; set; }
        public long FileSize { get; set; }
    }

    public class ScanLog
    {
        public long LogId { get; set; }
        public long EventId { get; set; }
        public long SpotId { get; set; }
        public string SignInCode { get; set; }
        public long JoinId { get; set; }
        public string RealName { get; set; }
        public bool SendFiles { get; set; }
        public DateTime AddTime { get; set; }
        [JsonIgnore] public int Counting;
    }

    public class Message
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

    public class Lottery
    {
        public long EventId { get; set; }
        public string Title { get; set; } = "抽奖";
        public int FontSize { get; set; } = 40;
        public int FontColorR { get; set; } = 255;
        public int FontColorG { get; set; } = 255;
        public int FontColorB { get; set; } = 255;
        public string BGImage { get; set; } = "";
        public string BGMusic { get; set; } = "";
        public int LotteryType { get; set; }
        public int UsersType { get; set; }
        public string UsersList { get; set; } = "";
        public List<LotteryItem> Items => Db.Items.Where(i => i.EventId == EventId).OrderBy(i => i.SortId).ThenBy(i => i.ItemId).ToList();
    }

    public class LotteryItem
    {
        public long ItemId { get; set; }
        public long EventId { get; set; }
        public string Title { get; set; }
        public string Prize { get; set; }
        public int MaxCount { get; set; }
        public int SortId { get; set; }
        public int UsersType { get; set; }
        public string UsersList { get; set; }
    }

    public class SmsCode
    {
        public long CodeId { get; set; }
        public string ReplyCode { get; set; }
        public string FullCode { get; set; }
        [JsonIgnore] public long UserId;
    }

    public class Reply
    {
        public long ReplyId { get; set; }
        public string ReplyCode { get; set; }
        public string Mobile { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
        public string ReplyContent { get; set; }
        public DateTime ReplyTime { get; set; }
        public bool UpWall { get; set; }
    }

    public class SendRecord
    {
        public long SendId { get; set; }
        public string Type { get; set; }
        public int Count { get; set; }
        public int Price { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
        [JsonIgnore] public long EventId;
    }

    // All state of the run. Every handler runs under Program.Lock, so plain lists suffice.
    public static class Db
    {
        public static List<Account> Accounts = new List<Account>();
        public static Dictionary<string, Account> Tokens = new Dictionary<string, Account>();
        public static List<Event> Events = new List<Event>();
        public static List<Attendee> Atts = new List<Attendee>();
        public static List<Spot> Spots = new List<Spot>();
        public static List<SpotFile> Files = new List<SpotFile>();
        public static List<ScanLog> Logs = new List<ScanLog>();
        public static List<Message> Messages = new List<Message>();
        public static List<Lottery> Lotteries = new List<Lottery>();
        public static List<LotteryItem> Items = new List<LotteryItem>();
        public static List<SmsCode> Codes = new List<SmsCode>();
        public static List<Reply> Replies = new List<Reply>();
        public static List<SendRecord> Sends = new List<SendRecord>();
        static readonly Dictionary<string, long> seq = new Dictionary<string, long>();

        public static long NewId(string kind)
        {
            seq.TryGetValue(kind, out long n);
            return seq[kind] = n + 1;
        }
    }
}
