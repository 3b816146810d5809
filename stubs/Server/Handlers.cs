// Stand-in for the vendor's web server (not the real service), written for this project:
// the handler of every path the program calls, computed from Db.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static partial class Program
    {
        // ScanSpotType values; SpotUsersType Custom = 1.
        const int SignIn = 1, SignCount = 2, EventSpot = 3, Custom = 1;
        static readonly Random random = new Random();

        static void MapAll()
        {
            // Update check (absolute HTTPS URL on port 443) and the zip it names.
            Map("/Json/GetClientLastVersionHandler.ashx", "Ub", r => new Raw(Json(new { version = UpdateVersion, url = "https://" + r.Host + "/update/update_file.zip" })));
            Map("/update/update_file.zip", "Ub", r => new Raw(File.ReadAllBytes(UpdateZip), "application/zip"));

            // Accounts and billing.
            Map("/user/RegisterHandler.ashx", "Ub", Register);
            Map("/user/LoginHandler.ashx", "Lb", Login);
            Map("/user/ChargeHandler.ashx", "Sb", r => throw new Refuse("在线充值暂不可用"));
            Map("/test/SetBalanceHandler.ashx", "Ub", SetBalance);
            Map("/test/SetEventPaidHandler.ashx", "Ub", r =>
            {
                (Db.Events.FirstOrDefault(e => e.EventId == r.L("eid")) ?? throw new Refuse("会议不存在")).IsTestEvent = false;
                return true;
            });

            // Events.
            Map("/event/GetEventListHandler.ashx", "Sb", r => Db.Events.Where(e => e.UserId == r.User.UserId).OrderBy(e => e.EventId).ToList());
            Map("/event/public/GetSingleEventHandler.ashx", "Ub", r => Db.Events.FirstOrDefault(e => e.EventId == r.L("eid")) ?? throw new Refuse("会议不存在"));
            Map("/event/SaveEventHandler.ashx", "Sb", SaveEvent);
            Map("/event/SaveEventCustomFieldNamesHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                for (int i = 0; i < 10; i++)
                {
                    ev.FieldNames[i] = r.P("Field" + i + "Name") ?? ev.FieldNames[i];
                }
                return true;
            });

            // Attendees.
            Map("/event/GetEventUserJoinsHandler.ashx", "Sb", r => AttsOf(Ev(r).EventId));
            Map("/event/AddEventUserJoinsHandler.ashx", "Db", AddJoin);
            Map("/event/DeleteEventUserJoinHandler.ashx", "Sb", r =>
            {
                var ids = Ids(r.P("sids") ?? r.P("sid"));
                return Db.Atts.RemoveAll(a => ids.Contains(a.JoinId) && Owns(r, a.EventId));
            });

            // E-code messages, SMS, history.
            Map("/event/msg/GetSignCodeMessageHandler.ashx", "Sb", r => Msg(Ev(r), false));
            Map("/event/msg/ResetSignCodeMessageHandler.ashx", "Sb", r => Msg(Ev(r), true));
            Map("/event/msg/UpdateSignCodeMessageHandler.ashx", "Sb", r =>
            {
                var m = Msg(Ev(r), false);
                Assign(m, r, "SMSContent", "MMSContent", "MMSTitle", "MailTitle", "MailSender", "MailContent");
                return m;
            });
            Map("/event/msg/GetSignCodeMessagePriceHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                var list = Chosen(ev, r.S("ids"));
                int price = r.S("type") == "sms" ? list.Count(HasMobile) * Parts(r.S("content")) : CodePrice(ev, list);
                return new { Price = price, r.User.Charge, r.User.Present };
            });
            Map("/event/msg/SendSignInClientCodeMsgHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                var list = Chosen(ev, r.S("ids"));
                if (list.Count == 0)
                {
                    throw new Refuse("没有选择参会者");
                }
                int price = CodePrice(ev, list);
                Pay(r.User, price);
                list.ForEach(a => a.SendCodeTimes++);
                return Record(ev, "code", list.Count, price, Msg(ev, false).SMSContent);
            });
            Map("/event/msg/SendSMSHandler.ashx", "Sb", SendSms);
            Map("/event/msg/SendReplySMSAlertHandler.ashx", "Sb", SendSms);
            Map("/event/msg/GetSendHistoryHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                return Db.Sends.Where(s => s.EventId == ev.EventId).OrderBy(s => s.SendId).ToList();
            });
            Map("/event/msg/PreviewSignCodeMessageHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                var m = Msg(ev, false);
                return Chosen(ev, r.S("ids")).Select(a => new
                {
                    a.JoinId, a.RealName, a.Mobile, a.Email,
                    SMSContent = Fill(m.SMSContent, a), MMSTitle = Fill(m.MMSTitle, a), MMSContent = Fill(m.MMSContent, a),
                    MailTitle = Fill(m.MailTitle, a), MailContent = Fill(m.MailContent, a),
                }).ToList();
            });

            // Scan spots and their files.
            Map("/user/spot/ScanSpotIdLoginHandler.ashx", "Ub", r =>
                Db.Spots.FirstOrDefault(s => s.LoginId == r.S("username").Trim() && s.Password == r.S("password")) ?? throw new Refuse("签到点编号或密码错误"));
            Map("/event/signIn/GetScanSpotListHandler.ashx", "Sb", r => SpotsOf(Ev(r)));
            Map("/event/signIn/SaveScanSpotHandler.ashx", "Ss", SaveSpot);
            Map("/event/signIn/DeleteScanSpotHandler.ashx", "Sb", r =>
            {
                long sid = r.L("sid");
                int n = Db.Spots.RemoveAll(s => s.SpotId == sid && Owns(r, s.EventId));
                Db.Files.RemoveAll(f => n > 0 && f.SpotId == sid);
                return n;
            });
            Map("/event/signIn/SaveScanSpotFileHandler.ashx", "Ub", r =>
            {
                var up = r.Files.FirstOrDefault() ?? throw new Refuse("没有收到文件");
                if (!Db.Events.Any(e => e.EventId == r.L("eid")))
                {
                    throw new Refuse("会议不存在");
                }
                var f = new SpotFile { FileId = Db.NewId("file"), EventId = r.L("eid"), FileName = up.FileName, FileFullPath = SaveUpload(up), FileSize = up.Data.Length };
                Db.Files.Add(f);
                return new { f.FileId, f.FileFullPath };
            });
            Map("/event/signIn/DeleteScanSpotFileHandler.ashx", "Sb", r => Db.Files.RemoveAll(f => f.FileId == r.L("sid") && Owns(r, f.EventId)));
            Map("/event/signIn/GetScanSpotFileListHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                return Db.Files.Where(f => f.EventId == ev.EventId && f.SpotId > 0).OrderBy(f => f.FileId).ToList();
            });

            // Sign-in and scans.
            Map("/event/signIn/GetEventUseUserTrackingHandler.ashx", "Sb", r => Ev(r).UseUserTracking);
            Map("/event/signIn/SaveEventUseUserTrackingHandler.ashx", "Sb", r =>
            {
                Ev(r).UseUserTracking = r.S("track").Equals("true", StringComparison.OrdinalIgnoreCase);
                return true;
            });
            Map("/event/signIn/GetSignInResultHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                var atts = AttsOf(ev.EventId);
                int signed = atts.Count(a => a.IsSignIn);
                return new Raw(Json(new { success = true, IsSignIn = signed, NotSignIn = atts.Count - signed, data = SpotsOf(ev) }));
            });
            Map("/event/signIn/GetScanLogListByJoinIdHandler.ashx", "Sb", r => Db.Logs.Where(l => l.JoinId == r.L("jid") && Owns(r, l.EventId)).OrderBy(l => l.LogId).ToList());
            Map("/event/signIn/GetScanLogListHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                return Db.Logs.Where(l => l.EventId == ev.EventId).OrderBy(l => l.LogId).ToList();
            });
            Map("/event/signIn/GetSignInStatusHandler.ashx", "Db", Status);
            Map("/event/signIn/SignInByCodeHandler.ashx", "Db", SignInByCode);
            Map("/event/signIn/SaveSignInBackupCodeHandler.ashx", "Db", r =>
            {
                var a = Db.Atts.FirstOrDefault(x => x.JoinId == r.L("jid") && Owns(r, x.EventId)) ?? throw new Refuse("参会者不存在");
                string code = r.S("code").Trim();
                if (code == "" || Db.Atts.Any(x => x != a && x.EventId == a.EventId && (x.SignInCode == code || x.TrackingCode == code)))
                {
                    throw new Refuse("该编码无效或已被其他参会者使用");
                }
                a.TrackingCode = code;
                return true;
            });
            Map("/event/signIn/GetUncountedUsersHandler.ashx", "Db", r =>
            {
                var ev = Ev(r);
                int round = r.I("counting");
                var done = new HashSet<long>(Db.Logs.Where(l => l.EventId == ev.EventId && l.Counting == round
                    && (r.Spot != null ? l.SpotId == r.Spot.SpotId : Db.Spots.Any(s => s.SpotId == l.SpotId && s.SpotType == SignCount))).Select(l => l.JoinId));
                return Expected(ev, r.Spot).Where(a => !done.Contains(a.JoinId)).ToList();
            });
            Map("/event/signIn/GetAnonymousCodesHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                var codes = new List<string>();
                for (int i = 0; i < Math.Min(r.I("count"), 10000); i++)
                {
                    string code = NewCode(ev);
                    ev.AnonymousCodes.Add(code);
                    codes.Add(code);
                }
                return codes;
            });

            // Lottery.
            Map("/event/lottery/GetEventLotterySettingHandler.ashx", "Sb", r => Lot(Ev(r)));
            Map("/event/lottery/UpdateEventLotterySettingHandler.ashx", "Ss", r =>
            {
                Assign(Lot(Ev(r)), r, "Title", "FontSize", "FontColorR", "FontColorG", "FontColorB", "BGImage", "BGMusic", "LotteryType", "UsersType", "UsersList");
                return true;
            });
            Map("/event/lottery/SaveLotteryItemHandler.ashx", "Sb", r =>
            {
                var ev = Ev(r);
                LotteryItem item;
                if (r.L("sid") > 0)
                {
                    item = Db.Items.FirstOrDefault(i => i.ItemId == r.L("sid") && i.EventId == ev.EventId) ?? throw new Refuse("奖项不存在");
                }
                else
                {
                    item = new LotteryItem { ItemId = Db.NewId("item"), EventId = ev.EventId, Title = "", Prize = "", UsersList = "" };
                    Db.Items.Add(item);
                }
                Assign(item, r, "Title", "Prize", "MaxCount", "SortId", "UsersType", "UsersList");
                return new { item.ItemId };
            });
            Map("/event/lottery/DeleteLotteryItemHandler.ashx", "Sb", r => Db.Items.RemoveAll(i => i.ItemId == r.L("sid") && Owns(r, i.EventId)));
            Map("/event/lottery/SaveLotteryFileHandler.ashx", "Ub", r =>
            {
                var up = r.Files.FirstOrDefault() ?? throw new Refuse("没有收到文件");
                return up.Data.Length > 10 * 1024 * 1024 ? throw new Refuse("文件大小超出限制（10M）") : SaveUpload(up);
            });

            // Reply number and replies.
            Map("/event/msg/GetReplySMSCodeHandler.ashx", "Sb", r => CodeOf(r.User));
            Map("/event/msg/CreateReplySMSCodeHandler.ashx", "Sb", r =>
            {
                if (Db.Codes.Any(c => c.UserId == r.User.UserId))
                {
                    return CodeOf(r.User);
                }
                if (!r.User.ReplyPaid && r.User.Charge < 200)
                {
                    throw new Refuse("余额不足");
                }
                long id = Db.NewId("code");
                Db.Codes.Add(new SmsCode { CodeId = id, UserId = r.User.UserId, ReplyCode = (1000 + id).ToString(), FullCode = "10690310" + (1000 + id) });
                return CodeOf(r.User);
            });
            Map("/event/msg/GetReplySMSListHandler.ashx", "Sb", r => RepliesOf(r).ToList());
            Map("/event/msg/GetReplySMSWallHandler.ashx", "Sb", r =>
            {
                string key = r.S("key");
                var mine = new HashSet<long>(Db.Events.Where(e => e.UserId == r.User.UserId).Select(e => e.EventId));
                return RepliesOf(r).Where(x => (x.Content ?? "").StartsWith(key, StringComparison.OrdinalIgnoreCase) && (r.S("wall") != "1" || x.UpWall)).Select(x =>
                {
                    var a = Db.Atts.Where(y => mine.Contains(y.EventId) && y.Mobile == x.Mobile).OrderByDescending(y => y.EventId).FirstOrDefault();
                    return new { x.ReplyId, x.Mobile, Content = x.Content.Substring(key.Length).Trim(), x.SendTime, x.UpWall, x.ReplyContent, RealName = a?.RealName ?? "", SignInCode = a?.SignInCode ?? "" };
                }).ToList();
            });
            Map("/event/msg/DeleteReplySMSHandler.ashx", "Sb", r => Db.Replies.Remove(OwnReply(r)));
            Map("/event/msg/UpWallReplySMSHandler.ashx", "Sb", r =>
            {
                var x = OwnReply(r);
                x.UpWall = !x.UpWall;
                return x;
            });
            Map("/event/msg/SendReplySMSReplyHandler.ashx", "Sb", r =>
            {
                var x = OwnReply(r);
                Pay(r.User, Parts(r.S("content")));
                x.ReplyContent = r.S("content");
                x.ReplyTime = DateTime.Now;
                return x;
            });
            Map("/test/ReceiveReplySMSHandler.ashx", "Ub", r =>
            {
                var c = Db.Codes.FirstOrDefault(x => x.ReplyCode == r.S("code")) ?? throw new Refuse("特服号不存在");
                var x = new Reply { ReplyId = Db.NewId("reply"), ReplyCode = c.ReplyCode, Mobile = r.S("mobile"), Content = r.S("content"), SendTime = DateTime.Now, ReplyContent = "" };
                Db.Replies.Add(x);
                return new { x.ReplyId };
            });
        }

        // ---- accounts ----

        static object Register(Req r)
        {
            string email = r.S("email").Trim(), password = r.S("password"), nick = r.S("nickname").Trim();
            if (email == "" || password == "")
            {
                throw new Refuse("请输入邮箱和密码");
            }
            nick = nick == "" ? email : nick;
            if (Db.Accounts.Any(a => Same(a.Email, email) || Same(a.NickName, nick) || Same(a.NickName, email) || Same(a.Email, nick)))
            {
                throw new Refuse("该邮箱或昵称已被注册");
            }
            var acc = new Account { UserId = Db.NewId("user"), Email = email, NickName = nick, Salt = RandomHex(8) };
            acc.Hash = HashPassword(acc.Salt, password);
            Db.Accounts.Add(acc);
            return new { acc.UserId };
        }

        static object Login(Req r)
        {
            string name = r.S("username").Trim();
            var acc = Db.Accounts.FirstOrDefault(a => (Same(a.NickName, name) || Same(a.Email, name)) && a.Hash == HashPassword(a.Salt, r.S("password")))
                ?? throw new Refuse("用户名或密码错误");
            string token = RandomHex(16);
            Db.Tokens[token] = acc;
            return new { acc.UserId, acc.NickName, acc.Email, acc.Charge, acc.Present, acc.IsAgentClient, Token = token, TokenSecret = RandomHex(16) };
        }

        // Test path: ?user=<nick or email>&charge=<n>[&present=<n>][&replycode=1]
        static object SetBalance(Req r)
        {
            var acc = Db.Accounts.FirstOrDefault(a => Same(a.NickName, r.S("user")) || Same(a.Email, r.S("user"))) ?? throw new Refuse("用户不存在");
            if (r.P("charge") != null)
            {
                acc.Charge = r.D("charge");
            }
            if (r.P("present") != null)
            {
                acc.Present = r.D("present");
            }
            if (r.S("replycode") == "1")
            {
                acc.ReplyPaid = true;
            }
            return true;
        }

        static void Pay(Account acc, int price)
        {
            if (acc.Charge + acc.Present < price)
            {
                throw new Refuse("余额不足，请先充值");
            }
            decimal fromCharge = Math.Min(Math.Max(acc.Charge, 0), price);
            acc.Charge -= fromCharge;
            acc.Present -= price - fromCharge;
        }

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        static string RandomHex(int bytes)
        {
            var b = new byte[bytes];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(b);
            }
            return BitConverter.ToString(b).Replace("-", "").ToLowerInvariant();
        }

        static string HashPassword(string salt, string password)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + ":" + password)));
            }
        }

        // ---- events and attendees ----

        static bool Owns(Req r, long eventId) => r.Spot != null ? r.Spot.EventId == eventId : Db.Events.Any(e => e.EventId == eventId && e.UserId == r.User.UserId);

        // The event of the request: the station's own event, or eid owned by the signed user.
        static Event Ev(Req r)
        {
            long eid = r.Spot != null ? r.Spot.EventId : r.L("eid");
            return Db.Events.FirstOrDefault(e => e.EventId == eid && Owns(r, eid)) ?? throw new Refuse("会议不存在");
        }

        static object SaveEvent(Req r)
        {
            Event ev;
            if (r.L("eid") > 0)
            {
                ev = Ev(r);
            }
            else
            {
                ev = new Event { EventId = Db.NewId("event"), UserId = r.User.UserId, IsTestEvent = true, Title = "", Address = "", StartTime = DateTime.Today, EndTime = DateTime.Today };
                Db.Events.Add(ev);
            }
            Assign(ev, r, "Title", "Address");
            ev.StartTime = DateTime.TryParse(r.P("StartTime"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime start) ? start : ev.StartTime;
            ev.EndTime = DateTime.TryParse(r.P("EndTime"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime end) ? end : ev.EndTime;
            return ev;
        }

        static List<Attendee> AttsOf(long eventId) => Db.Atts.Where(a => a.EventId == eventId).OrderBy(a => a.JoinId).ToList();

        static HashSet<long> Ids(string s) => new HashSet<long>((s ?? "").Split(',').Select(x => long.TryParse(x.Trim(), out long v) ? v : 0).Where(v => v > 0));

        static List<Attendee> Chosen(Event ev, string ids)
        {
            var set = Ids(ids);
            return AttsOf(ev.EventId).Where(a => set.Contains(a.JoinId)).ToList();
        }

        static bool HasMobile(Attendee a) => !string.IsNullOrWhiteSpace(a.Mobile);

        // Attendee save: new (JoinId 0 or unknown) or update (known JoinId) from the whole CLImportUser JSON.
        static object AddJoin(Req r)
        {
            var ev = Ev(r);
            JObject json;
            try
            {
                json = JObject.Parse(r.S("JoinUser"));
            }
            catch (JsonException)
            {
                throw new Refuse("参会者数据格式错误");
            }
            long joinId = json["JoinId"]?.Type == JTokenType.Integer ? (long)json["JoinId"] : 0;
            var a = Db.Atts.FirstOrDefault(x => joinId > 0 && x.JoinId == joinId && x.EventId == ev.EventId);
            if (a == null)
            {
                string mobile = (json["Mobile"]?.ToString() ?? "").Trim();
                if (mobile != "" && Db.Atts.Any(x => x.EventId == ev.EventId && x.Mobile == mobile))
                {
                    return true;
                }
                if (ev.IsTestEvent && Db.Atts.Count(x => x.EventId == ev.EventId) >= 5)
                {
                    return false;
                }
                a = new Attendee { JoinId = Db.NewId("join"), EventId = ev.EventId, SignInCode = NewCode(ev) };
                Db.Atts.Add(a);
            }
            // Fields the server owns survive the client's copy.
            var keep = new { a.JoinId, a.EventId, a.SignInCode, a.IsSignIn, a.TrackingCode, a.SendCodeTimes };
            JsonSerializer.CreateDefault().Populate(json.CreateReader(), a);
            a.JoinId = keep.JoinId;
            a.EventId = keep.EventId;
            a.SignInCode = keep.SignInCode;
            a.IsSignIn = keep.IsSignIn;
            a.TrackingCode = keep.TrackingCode;
            a.SendCodeTimes = keep.SendCodeTimes;
            a.AddTime = a.AddTime == default(DateTime) ? DateTime.Now : a.AddTime;
            return new { Id = a.JoinId, a.SignInCode };
        }

        // An 8-digit code unused in the event (sign-in, badge and anonymous codes).
        static string NewCode(Event ev)
        {
            string code;
            do
            {
                code = random.Next(10000000, 100000000).ToString();
            }
            while (ev.AnonymousCodes.Contains(code) || Db.Atts.Any(a => a.EventId == ev.EventId && (a.SignInCode == code || a.TrackingCode == code)));
            return code;
        }

        // ---- messages ----

        static Message Msg(Event ev, bool reset)
        {
            var m = Db.Messages.FirstOrDefault(x => x.EventId == ev.EventId);
            if (m == null)
            {
                m = new Message { MsgId = Db.NewId("msg"), EventId = ev.EventId };
                Db.Messages.Add(m);
                reset = true;
            }
            if (reset)
            {
                m.SMSContent = "{name}您好，您参加“" + ev.Title + "”的签到码是{code}，请凭此码到会场签到。";
                m.MMSTitle = ev.Title + " 签到码";
                m.MMSContent = "{name}您好，您参加“" + ev.Title + "”的签到码是{code}，请在签到处出示本彩信。";
                m.MailTitle = ev.Title + " 签到码";
                m.MailSender = Db.Accounts.FirstOrDefault(a => a.UserId == ev.UserId)?.NickName ?? "";
                m.MailContent = "{name}您好：\r\n您参加“" + ev.Title + "”的签到码是{code}，请凭此码到会场签到。";
            }
            return m;
        }

        static string Fill(string text, Attendee a) => (text ?? "").Replace("{name}", a.RealName ?? "").Replace("{code}", a.SignInCode ?? "");

        // E-codes as FormSend's texts say: 5元 per attendee, free for a test event.
        static int CodePrice(Event ev, List<Attendee> list) => ev.IsTestEvent ? 0 : list.Count * 5;

        static int Parts(string content) => Math.Max(1, ((content ?? "").Length + 69) / 70);

        // SMS and the reply-number alert: one SMS per attendee with a mobile, ceil(len/70) each, paid from the balance.
        static object SendSms(Req r)
        {
            var ev = Ev(r);
            var list = Chosen(ev, r.S("ids")).Where(HasMobile).ToList();
            if (list.Count == 0)
            {
                throw new Refuse("没有可以接收短信的参会者");
            }
            int price = list.Count * Parts(r.S("content"));
            Pay(r.User, price);
            return Record(ev, "sms", list.Count, price, r.S("content"));
        }

        static SendRecord Record(Event ev, string type, int count, int price, string content)
        {
            var s = new SendRecord { SendId = Db.NewId("send"), EventId = ev.EventId, Type = type, Count = count, Price = price, Content = content, SendTime = DateTime.Now };
            Db.Sends.Add(s);
            return s;
        }

        // Sets the named string/int properties that the request carries.
        static void Assign(object target, Req r, params string[] names)
        {
            foreach (string name in names)
            {
                string v = r.P(name);
                var prop = target.GetType().GetProperty(name);
                if (v != null)
                {
                    prop.SetValue(target, prop.PropertyType == typeof(int) ? (object)(int.TryParse(v.Trim(), out int i) ? i : 0) : v, null);
                }
            }
        }

        // ---- spots and sign-in ----

        static List<Spot> SpotsOf(Event ev) => Db.Spots.Where(s => s.EventId == ev.EventId).OrderBy(s => s.Position).ToList();

        static object SaveSpot(Req r)
        {
            var ev = Ev(r);
            Spot sp;
            if (r.L("sid") > 0)
            {
                sp = Db.Spots.FirstOrDefault(s => s.SpotId == r.L("sid") && s.EventId == ev.EventId) ?? throw new Refuse("扫描点不存在");
            }
            else
            {
                int n = Db.Spots.Where(s => s.EventId == ev.EventId).Select(s => s.Position).DefaultIfEmpty(0).Max() + 1;
                sp = new Spot { SpotId = Db.NewId("spot"), EventId = ev.EventId, Position = n, LoginId = ev.EventId + "-" + n, Title = "", Names = "", Password = "", UsersList = "" };
                Db.Spots.Add(sp);
            }
            Assign(sp, r, "Password", "Title", "Names", "SpotType", "MaxScanCount", "UsersType", "UsersList");
            var files = Ids(r.S("Files"));
            Db.Files.Where(f => f.EventId == ev.EventId && files.Contains(f.FileId)).ToList().ForEach(f => f.SpotId = sp.SpotId);
            Db.Files.RemoveAll(f => f.SpotId == sp.SpotId && !files.Contains(f.FileId));
            return new { sp.SpotId, sp.LoginId };
        }

        // Attendees a station is meant to scan (its custom list, or everyone).
        static List<Attendee> Expected(Event ev, Spot sp)
        {
            var list = sp != null && sp.UsersType == Custom ? Ids(sp.UsersList) : null;
            return AttsOf(ev.EventId).Where(a => list == null || list.Contains(a.JoinId)).ToList();
        }

        // Sign-in status: event totals, and the station's own counts (admin = spot 0; SignCount = this round).
        static object Status(Req r)
        {
            var ev = Ev(r);
            var atts = AttsOf(ev.EventId);
            long spotId = r.Spot?.SpotId ?? 0;
            bool counting = r.Spot != null && r.Spot.SpotType == SignCount;
            var logs = Db.Logs.Where(l => l.EventId == ev.EventId && l.SpotId == spotId && (!counting || l.Counting == r.I("counting"))).ToList();
            long mycount = logs.Select(l => l.SignInCode).Distinct().Count();
            long mytotal = counting ? Expected(ev, r.Spot).Count : logs.Count;
            return new { total = atts.Count, signIn = atts.Count(a => a.IsSignIn), mycount, mytotal };
        }

        // Sign-in by code: finds the attendee by sign-in, badge or anonymous code; marks sign-in at SignIn
        // stations and for the admin; logs the scan.
        static object SignInByCode(Req r)
        {
            var ev = Ev(r);
            var sp = r.Spot;
            string code = r.S("code").Trim();
            var a = Db.Atts.FirstOrDefault(x => x.EventId == ev.EventId && code != "" && (x.SignInCode == code || x.TrackingCode == code));
            if (a == null && ev.AnonymousCodes.Contains(code))
            {
                a = new Attendee { JoinId = 0, EventId = ev.EventId, SignInCode = code, AddTime = DateTime.Now };
                typeof(Attendee).GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetValue(a, null) == null).ToList().ForEach(p => p.SetValue(a, "", null));
                a.RealName = "匿名";
            }
            if (a == null)
            {
                throw new Refuse("签到码无效，未找到该参会者");
            }
            if (sp != null && a.JoinId > 0 && sp.UsersType == Custom && !Ids(sp.UsersList).Contains(a.JoinId))
            {
                throw new Refuse("该参会者不在本扫描点的名单中");
            }
            var here = Db.Logs.Where(l => l.SpotId == (sp?.SpotId ?? 0) && l.EventId == ev.EventId).Select(l => l.SignInCode).Distinct().ToList();
            if (sp != null && sp.SpotType == EventSpot && sp.MaxScanCount > 0 && !here.Contains(a.SignInCode) && here.Count >= sp.MaxScanCount)
            {
                throw new Refuse("本扫描点已达到最多扫描人数");
            }
            if (sp == null || sp.SpotType == SignIn)
            {
                a.IsSignIn = a.JoinId > 0 || a.IsSignIn;
            }
            Db.Logs.Add(new ScanLog
            {
                LogId = Db.NewId("log"), EventId = ev.EventId, SpotId = sp?.SpotId ?? 0, SignInCode = a.SignInCode, JoinId = a.JoinId, RealName = a.RealName,
                SendFiles = sp != null && sp.SpotType == EventSpot && sp.HasFiles, AddTime = DateTime.Now, Counting = r.I("counting"),
            });
            return a;
        }

        // ---- lottery, uploads ----

        static Lottery Lot(Event ev)
        {
            var l = Db.Lotteries.FirstOrDefault(x => x.EventId == ev.EventId);
            if (l == null)
            {
                l = new Lottery { EventId = ev.EventId };
                Db.Lotteries.Add(l);
            }
            return l;
        }

        // Saves an upload as <UploadDir>/<id><ext> and returns its server path "/upload/<id><ext>".
        static string SaveUpload(UploadPart up)
        {
            string name = Db.NewId("upload") + Path.GetExtension(up.FileName);
            File.WriteAllBytes(Path.Combine(UploadDir, name), up.Data);
            return "/upload/" + name;
        }

        // ---- reply numbers ----

        static object CodeOf(Account acc)
        {
            var c = Db.Codes.FirstOrDefault(x => x.UserId == acc.UserId);
            return c ?? new SmsCode { CodeId = 0, ReplyCode = "", FullCode = "" };
        }

        static IEnumerable<Reply> RepliesOf(Req r)
        {
            string code = r.S("code");
            bool mine = code != "" && Db.Codes.Any(c => c.UserId == r.User.UserId && c.ReplyCode == code);
            return Db.Replies.Where(x => mine && x.ReplyCode == code).OrderBy(x => x.ReplyId);
        }

        static Reply OwnReply(Req r) =>
            Db.Replies.FirstOrDefault(x => x.ReplyId == r.L("sid") && Db.Codes.Any(c => c.UserId == r.User.UserId && c.ReplyCode == x.ReplyCode)) ?? throw new Refuse("短信不存在");
    }
}
